/*
 * Shows the story button only if PlayerStats records the intro as seen, checked once at Start.
 */
using UnityEngine.UI;
using UnityEngine;

public class GoToStory : MonoBehaviour {

    public GameObject StoryBtn;
    
    void Start() {
        if (PlayerStats._Instance.IntroSeen)
            StoryBtn.SetActive(true);
        else
            StoryBtn.SetActive(false);
    }

    // Update is called once per frame
    void Update() {
        
    }
}
