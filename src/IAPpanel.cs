/*
 * Drives an animated in-app purchase panel through two Animator bools, "Show" and "Hide". Show
 * hides the ship panel and its shop buttons straight away. Hide starts the closing animation and
 * brings them back 0.6 s later via ActivateShop.
 */
using UnityEngine;

public class IAPpanel : MonoBehaviour 
	{
	public Animator _MyAnimator;

	public GameObject ShipsPanel;
	public GameObject iapButton;
	public GameObject playButton;
	public GameObject BackBtn;
	// Use this for initialization
	void Start () {
		_MyAnimator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void Show(){
		// Both bools are set on every call so the animator never sees Show and Hide true together.
		_MyAnimator.SetBool("Show", true);
		_MyAnimator.SetBool("Hide", false);
		ShipsPanel.SetActive(false);
		iapButton.SetActive(false);
		playButton.SetActive(false);
		BackBtn.SetActive(false);
	}

	public void Hide(){
		_MyAnimator.SetBool("Show", false);
		_MyAnimator.SetBool("Hide", true);
		// Called by string name, so renaming ActivateShop breaks this call silently.
		Invoke("ActivateShop", 0.6f);
	}

	public void ActivateShop(){
		ShipsPanel.SetActive(true);
		iapButton.SetActive(true);
		playButton.SetActive(true);
		BackBtn.SetActive(true);
	}
}
