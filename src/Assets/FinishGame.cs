/*
 * Ends the level when this object's trigger touches an object tagged "finish". OnTriggerEnter
 * shows the win text, freezes game time, asks the scene's trophy component to spawn a trophy, and
 * starts a countdown coroutine. The countdown waits in real time because scaled time is stopped.
 * It then swaps the win text for a restart countdown, restores the time scale and reloads the
 * current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using System.Collections;

public class FinishGame : MonoBehaviour
{
    public TextMeshProUGUI winText;  
    public TextMeshProUGUI restartText;
    void Start()
    {

        if (winText != null)
        {
            winText.gameObject.SetActive(false);
        }
        if (restartText != null){
            restartText.gameObject.SetActive(false);
        }

    }
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("finish"))
        {
            Debug.Log(" Level Complete! ");
            ShowWinUI();
            // The first trophy component found in the scene spawns the reward.
            FindObjectOfType<trophy>().SpawnTrophy(); 
            StartCoroutine(RestartAfterDelay(3f));
        }
    }void ShowWinUI()
    {
        if (winText != null)
        {
            winText.gameObject.SetActive(true);
        }
        // Time.timeScale persists across scene loads, so the coroutine sets it back to 1 before
        // reloading.
        Time.timeScale = 0f; 
    }
    IEnumerator RestartAfterDelay(float delay)
{
    yield return new WaitForSecondsRealtime(1);
    if (restartText != null)
    {
        restartText.gameObject.SetActive(true);
    }
    if (winText != null)
    {
        winText.gameObject.SetActive(false);
    }
    // With delay 3 the text shows 2, then 1, so the total wait is 1 + 2 = 3 real seconds.
    for (int i = (int)delay-1; i > 0; i--)
    {
        if (restartText != null)
        {
            restartText.text = "Restarting in " + i + "...";
        }
        yield return new WaitForSecondsRealtime(1);
    }
    
    Time.timeScale = 1f;
    SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
}

}
