using UnityEngine;

public class StopTutorialPlayerAnimation : MonoBehaviour {

    public Animator tutorialPlayerAnim;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Turns off the Animator so it stops driving the tutorial ship.
    /// </summary>
    public void EndAnimation()
    {
        tutorialPlayerAnim.enabled = false;
    }
}
