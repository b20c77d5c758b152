using UnityEngine;

/// <summary>
/// Pausing sets the time scale to 0, which freezes physics and anything that waits for scaled time.
/// </summary>
public class PauseScript : MonoBehaviour
{
    public GameObject PausePanel;
    public static bool GameIsPaused = false;
    // Start is called before the first frame update
    void Start()
    {
        // The flag is static, so it is reset here so a new scene does not start paused.
        GameIsPaused = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }


   public void TriggerPause()
    {
        GameIsPaused = !GameIsPaused;
        if (GameIsPaused == false)
        {
            Time.timeScale = 1f;
            PausePanel.SetActive(false);
        }
        else
        {
            Time.timeScale = 0f;
            PausePanel.SetActive(true);
        }
    }
}
