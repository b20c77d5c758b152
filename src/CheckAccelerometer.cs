/*
 * Completes the accelerometer step: a Player-tagged collider entering flags the check on the
 * TutorialController found in Start, advances its counter and moves to prompt 7.
 */
using UnityEngine;

public class CheckAccelerometer : MonoBehaviour {

    public TutorialController _TutorialInstance;
	// Use this for initialization
	void Start () {
        _TutorialInstance = GameObject.Find("TutorialMessageCanvas").GetComponent<TutorialController>();
	}

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("Player"))
        {
            _TutorialInstance.chekAccelerometer = true;
            _TutorialInstance.tutorialCounter++;
            _TutorialInstance.tutorialTexts[6].SetActive(false);
            _TutorialInstance.tutorialTexts[7].SetActive(true);
            _TutorialInstance.SwipeCheck.SetActive(true);
            // Hiding the parent also disables this trigger, so it fires only once.
            transform.parent.gameObject.SetActive(false);
        }
    }
}
