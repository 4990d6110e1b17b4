/*
 * Slides this object back and forth along world X and pushes the player sideways while they
 * overlap its trigger.
 */
using UnityEngine;

public class moving_obs : MonoBehaviour
{
    public float speed = 3f;
    public float moveDistance = 5f;
    private Vector3 startPos;
    private int direction = 1;

    void Start()
    {
        startPos = transform.position;
    }

    void Update()
    {
        transform.position += Vector3.right * direction * speed * Time.deltaTime;

        
        // Distance is measured from the start point in either direction, so with moveDistance 5
        // the object swings between start-5 and start+5.
        if (Vector3.Distance(startPos, transform.position) >= moveDistance)
        {
            direction *= -1;
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            Debug.Log("Pushing Player!");
            Rigidbody playerRb = other.GetComponent<Rigidbody>();
            if (playerRb != null)
            {
                // The impulse of 10 points the way the object is currently moving and is applied
                // on every physics step of the overlap.
                playerRb.AddForce(Vector3.right * direction * 10, ForceMode.Impulse);
            }
        }
    }
}
