/*
 * Knocks this object's rigidbody back with an impulse when it collides with an object tagged
 * "Obstacle".
 */
using UnityEngine;

public class player_health : MonoBehaviour
{
    public float pushForce = 5f;

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Obstacle"))
        {
            Debug.Log("Hit an obstacle! You got pushed back.");
            // The impulse follows the negated normal of the first contact point.
            Vector3 knockback = -collision.contacts[0].normal;
            GetComponent<Rigidbody>().AddForce(knockback * pushForce, ForceMode.Impulse);
        }
    }
}
