using UnityEngine;

/// <summary>
/// Clears pause and restores normal time, because a scene loaded from the pause menu would
/// otherwise stay frozen.
/// </summary>
public class ReturnNormalTimeScale : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        PauseScript.GameIsPaused = false;
        Time.timeScale = 1;
    }

}
