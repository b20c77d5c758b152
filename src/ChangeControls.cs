/*
 * Drives a settings screen for control scheme and vibration. Each button handler writes
 * SwipeEnabled or Vibrate on the shared PlayerStats and saves immediately. Update repaints both
 * button pairs every frame from those stored flags, so the highlight always shows the saved state
 * rather than the last click.
 */
using UnityEngine.UI;
using UnityEngine;

public class ChangeControls : MonoBehaviour
{
    public Sprite NormalSprite;
    public Sprite SelectedSPrite;

    public GameObject AccelerometerBtn;
    public GameObject SwipeBtn;

    public Image AccelerometerImage;
    public Image SwipeImage;

    public GameObject VibrationOn;
    public GameObject VibrationOff;

    public Image VibOnImage;
    public Image VibOffImage;
    // Start is called before the first frame update
    void Start()
    {
       // Start overwrites these Image fields with the components on the button objects, so each
       // button object needs an Image and any Image assigned in the inspector is replaced.
       AccelerometerImage = AccelerometerBtn.GetComponent<Image>();
       SwipeImage = SwipeBtn.GetComponent<Image>();

        VibOnImage = VibrationOn.GetComponent<Image>();
        VibOffImage = VibrationOff.GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        // In each pair exactly one button gets SelectedSPrite; swipe on highlights SwipeBtn, swipe
        // off highlights the accelerometer button.
        if(PlayerStats._Instance.SwipeEnabled)
        {
            SwipeImage.sprite = SelectedSPrite;
            AccelerometerImage.sprite = NormalSprite;
        }
        else
        {
            SwipeImage.sprite = NormalSprite;
            AccelerometerImage.sprite = SelectedSPrite;
        }

        if (PlayerStats._Instance.Vibrate)
        {
            VibOnImage.sprite = SelectedSPrite;
            VibOffImage.sprite = NormalSprite;
        }
        else
        {
            VibOnImage.sprite = NormalSprite;
            VibOffImage.sprite = SelectedSPrite;
        }

    }

    public void ActivateSwipeControls()
    {
        // Saving inside every toggle persists the choice at once, without needing SaveChanges.
        PlayerStats._Instance.SwipeEnabled = true;
        PlayerStats._Instance.save();
    }

    public void ActivateAccelerometerControls()
    {
        PlayerStats._Instance.SwipeEnabled = false;
        PlayerStats._Instance.save();
    }

    public void TurnOnVibration()
    {
        PlayerStats._Instance.Vibrate = true;
        PlayerStats._Instance.save();
    }

    public void TurnOffVibration()
    {
        PlayerStats._Instance.Vibrate = false;
        PlayerStats._Instance.save();
    }

    /// <summary>
    /// Persists the current PlayerStats without changing any setting.
    /// </summary>
    public void SaveChanges()
    {
        PlayerStats._Instance.save();
    }
}
