/*
 * Once the static GameIsOver flag turns true, shows the game-over panel with the best score and
 * freezes scaled time. After enough defeats, it opens a reward video. Start resets the static
 * flags and the time scale, because statics outlive a scene reload.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOverScript : MonoBehaviour
{
    public GameObject gameOverPanel;
    public UnityEngine.UI.Text BestScoreText;
    public static int NumberOfDefeats;
    public static ShowAddVideo _MyAdd;
    public delegate void ShowAddVideo();
    public static bool GameIsOver = false;
    public bool AddDefeat;
    public int DefeatsUntilAdd;
    public GameObject RewardVideo;

    // Start is called before the first frame update
    void Start()
    {

       
        
            GameIsOver = false;


        AddDefeat = false;

         

            PauseScript.GameIsPaused = false;
            DestroyWithChilds.IncreaseSpeed = 0f;
            Time.timeScale = 1f;
        
    }


    void OnGUI()
    {
       
    }
    // Update is called once per frame
    void Update()
    {
        
      
        
        if (GameIsOver)
        {         
            
            // Pads the best score to three digits after casting it to int: 7 shows as 'Best: 007',
            // 42 as 'Best: 042' and 1234 as 'Best: 1234'.
            if (PlayerStats._Instance.MaxScore < 10)
            {
                BestScoreText.text = "Best: 00" + (int)PlayerStats._Instance.MaxScore;
            }
           else if (PlayerStats._Instance.MaxScore >= 10 && PlayerStats._Instance.MaxScore < 100)
            {
                BestScoreText.text = "Best: 0" + (int)PlayerStats._Instance.MaxScore;
            }
            else if (PlayerStats._Instance.MaxScore >= 100)
            {
                BestScoreText.text = "Best: " + (int)PlayerStats._Instance.MaxScore;
            }

            Time.timeScale = 0;
            

            gameOverPanel.SetActive(true);
        }
       

        // NumberOfDefeats is a static counter. When it reaches DefeatsUntilAdd, the video object
        // is shown and the count restarts.
        if (NumberOfDefeats >= DefeatsUntilAdd)
        {

            RewardVideo.SetActive(true);
           
                
            NumberOfDefeats = 0;
        }
        
        
       

    }

  
  

}
