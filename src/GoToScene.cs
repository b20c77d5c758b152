/*
 * Button handlers for scene changes. Play and GoToTutorial send a first visit to the Intro or
 * Tutorial scene, setting the seen flag and saving first, and send later visits to the Loading
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoToScene : MonoBehaviour {
    public string SceneToGo;

    public void GoToSpecificScene() {
        PlayerStats._Instance.save();
        // Clears the pause state and restores normal time so the loaded scene does not start
        // frozen.
        PauseScript.GameIsPaused = false;
        Time.timeScale = 1f;
        SceneManager.LoadScene(SceneToGo);
    }

    public void Play() {
        if (!PlayerStats._Instance.IntroSeen) {
            PlayerStats._Instance.IntroSeen = true;
            PlayerStats._Instance.save();
            SceneManager.LoadScene("Intro");
        } else {
            SceneManager.LoadScene("Loading");
        }
        
    }

    public void QuitGame() {
        Application.Quit();
    }

    public void GoToTutorial() {
        if (!PlayerStats._Instance.TutorialSeen) {
            PlayerStats._Instance.TutorialSeen = true;
            PlayerStats._Instance.save();
            SceneManager.LoadScene("Tutorial");
        } else {
            SceneManager.LoadScene("Loading");
        }
        
    }
}
