/*
 * Keeps the camera at a fixed world-space offset from the player each frame, without changing its
 * rotation.
 */
using UnityEngine;

public class cam_follow : MonoBehaviour
{
    public Transform player;
    public Vector3 offset = new Vector3(0, 2, -5);

    void Update()
    {
        transform.position = player.position + offset; 
    }
}
