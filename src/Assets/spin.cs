/*
 * Spins this object about its up axis and pushes a player who overlaps its trigger away from its
 * center.
 */
using UnityEngine;

public class spin : MonoBehaviour
{
    public float spinSpeed = 100f;
    public float pushForce = 10f;

    void Update()
    {
        
        // spinSpeed is in degrees per second.
        transform.Rotate(Vector3.up * spinSpeed * Time.deltaTime);
    }

    void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            Debug.Log("Player hit by spinning block!");
            Rigidbody playerRb = other.GetComponent<Rigidbody>();
            
            if (playerRb != null)
            {
               
                Vector3 pushDirection = (other.transform.position - transform.position).normalized;
                // The direction is not renormalized after flattening, so height difference weakens
                // the push. For example, (0.6, 0.8, 0) becomes (0.6, 0, 0), which gives an impulse
                // of 6 with pushForce 10.
                pushDirection.y = 0; 
                playerRb.AddForce(pushDirection * pushForce, ForceMode.Impulse);
            }
        }
    }
}
