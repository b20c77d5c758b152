/*
 * Completes the swipe step: a Player-tagged collider entering flags the check on the
 * TutorialController found in Start, advances its counter, shows prompt 8 and turns on shooting.
 */
using UnityEngine;

public class CheckSwipe : MonoBehaviour {

    public TutorialController _TutorialInstance;
    // Use this for initialization
    void Start () {
        _TutorialInstance = GameObject.Find("TutorialMessageCanvas").GetComponent<TutorialController>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("Player"))
        {
            _TutorialInstance.CheckSwipe = true;
            _TutorialInstance.tutorialCounter++;
            _TutorialInstance.tutorialTexts[7].SetActive(false);
            _TutorialInstance.tutorialTexts[8].SetActive(true);
            _TutorialInstance.shootScript.enabled = true;
            // Hiding the parent also disables this trigger, so it fires only once.
            transform.parent.gameObject.SetActive(false);
        }
    }
}
