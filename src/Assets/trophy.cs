/*
 * Spawns a trophy prefab in front of and above the player, then bobs it each frame through a
 * coroutine.
 */
using UnityEngine;

public class trophy : MonoBehaviour
{
    public GameObject trophyPrefab;
    public Transform player;
    public float hoverHeight = 2f; 
    public float hoverDistance = 2f;  
    public float hoverSpeed = 1.5f;  

    private GameObject spawnedTrophy;

    public void SpawnTrophy()
    {
        if (trophyPrefab != null && player != null)
        {
            // With the defaults the spawn point is 2 units ahead of the player and 2 units up.
            Vector3 spawnPosition = player.position + player.forward * hoverDistance + Vector3.up * hoverHeight;

            spawnedTrophy = Instantiate(trophyPrefab, spawnPosition, Quaternion.identity);

            StartCoroutine(HoverEffect());
        }
    }

    System.Collections.IEnumerator HoverEffect()
    {
        // The loop ends once the spawned trophy is destroyed, for example when the scene reloads.
        while (spawnedTrophy != null)
        {
            // The per-frame step is 0.005 times the sine of Time.time * hoverSpeed. Its sign flips
            // over time, so the trophy drifts up and down.
            spawnedTrophy.transform.position += Vector3.up * Mathf.Sin(Time.time * hoverSpeed) * 0.005f;
            yield return null;
        }
    }
}
