/*
 * Reloads the active scene as soon as this object's height drops below a threshold, checked every
 * frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class fall_detection : MonoBehaviour
{
    public float fallThreshold = -5f; 

    void Update()
    {
        
        // The default -5 is in world units.
        if (transform.position.y < fallThreshold)
        {
            Debug.Log(" Player fell! Restarting...");
            RestartLevel();
        }
    }

    void RestartLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex); 
    }
}
