/*
 * Shows and changes whether the player steers by swipe or accelerometer. The two handlers set
 * PlayerStats._Instance.SwipeEnabled and save. Update reads that flag every frame and gives the
 * active mode's button SelectedSprite and the other NormalSprite, so the highlight follows the
 * flag whoever changes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeControlsFromTutorial : MonoBehaviour {

    public Button AccelerometerBtn;
    public Button SwipeBtn;

    public Sprite SelectedSprite;
    public Sprite NormalSprite;

    public Image AccelerometerBtnImage;
    public Image SwipeBtnImage;

	// Use this for initialization
	void Start () {
        // Replaces any Inspector-assigned Image with each button's own Image component.
        AccelerometerBtnImage = AccelerometerBtn.GetComponent<Image>();
        SwipeBtnImage = SwipeBtn.GetComponent<Image>();
	}
	
	// Update is called once per frame
	void Update () {
		if(PlayerStats._Instance.SwipeEnabled)
        {
            SwipeBtnImage.sprite = SelectedSprite;
            AccelerometerBtnImage.sprite = NormalSprite;
        }
        else
        {
            SwipeBtnImage.sprite = NormalSprite;
            AccelerometerBtnImage.sprite = SelectedSprite;
        }
	}

    public void ChangeToAccelerometer()
    {
        PlayerStats._Instance.SwipeEnabled = false;
        PlayerStats._Instance.save();
    }


    public void ChangeToSwipe()
    {
        PlayerStats._Instance.SwipeEnabled = true;
        PlayerStats._Instance.save();
    }




}
