/*
 * Drives a three-button difficulty menu from the persistent PlayerStats singleton, where
 * difficulty is stored as an integer 0, 1 or 2. Start copies that stored value into the static
 * SelectedDifficulty, falling back to Rookie for any other number. Every frame, Update locks and
 * fades the Normal and Hard buttons and shows their taunt objects until PlayerStats marks them
 * unlocked. It then calls CheckDifficulty, which gives the stored difficulty's button
 * SelectedSprite and the others NormalSprite. The three SetDifficulty methods write the integer
 * and the enum together and then save, so the next frame's sprite pass shows the new choice.
 */
using UnityEngine;
using UnityEngine.UI;

public class DifficultySettings : MonoBehaviour {
    
    public Button EasyBtn, NormalBtn, HardBtn;
    public Image EasyBtnImage, NormalBtnImage, HardBtnImage;
    public Sprite NormalSprite;
    public Sprite SelectedSprite;

    public Text midText, hardText;
    public Color textColor;
    public GameObject midTaunt, hardTaunt;

    /// <summary>
    /// Static, so other scripts can read it without a reference; it only matches
    /// PlayerStats.Difficulty because every write here sets both.
    /// </summary>
    public static Difficulty SelectedDifficulty;
    public enum Difficulty { Rookie, Captain, Admiral };

    void Start() {
        SelectedDifficulty = Difficulty.Rookie;
        // Replaces any Image assigned in the Inspector with the button's own Image component;
        // CheckDifficulty needs these set before Update first runs.
        EasyBtnImage = EasyBtn.gameObject.GetComponent<Image>();
        NormalBtnImage = NormalBtn.gameObject.GetComponent<Image>();
        HardBtnImage = HardBtn.gameObject.GetComponent<Image>();

        switch (PlayerStats._Instance.Difficulty) {
            case 0:
                SelectedDifficulty = Difficulty.Rookie;
                Debug.Log("loaded difficulty: easy");
                break;

            case 1:
                SelectedDifficulty = Difficulty.Captain;
                Debug.Log("loaded difficulty: medium");
                break;

            case 2:
                SelectedDifficulty = Difficulty.Admiral;
                Debug.Log("loaded difficulty: hard");
                break;

            default:
                SelectedDifficulty = Difficulty.Rookie;
                break;

        }
        
    }

    // Update is called once per frame
    void Update() {
        if (PlayerStats._Instance.NormalDifficultyUnlocked) {
            NormalBtn.interactable = true;
            // Keeps the Inspector color's RGB but forces alpha to 1 when unlocked and 0.5 when
            // locked, so locked labels look faded.
            midText.color = new Color(textColor.r, textColor.g, textColor.b, 1);
            midTaunt.SetActive(false);
        }
        else {
            NormalBtn.interactable = false;
            midText.color = new Color(textColor.r, textColor.g, textColor.b, 0.5f);
            midTaunt.SetActive(true);
        }

        if(PlayerStats._Instance.HardDifficultyUnlocked) {
            HardBtn.interactable = true;
            hardText.color = new Color(textColor.r, textColor.g, textColor.b, 1);
            hardTaunt.SetActive(false);
        } else {
            HardBtn.interactable = false;
            hardText.color = new Color(textColor.r, textColor.g, textColor.b, 0.5f);
            hardTaunt.SetActive(true);
        }
        CheckDifficulty();
    }

    public void CheckDifficulty() {
        if (PlayerStats._Instance.Difficulty == 0) {
            EasyBtnImage.sprite = SelectedSprite;
            NormalBtnImage.sprite = NormalSprite;
            HardBtnImage.sprite = NormalSprite;
        }
        else if (PlayerStats._Instance.Difficulty == 1) {
            EasyBtnImage.sprite = NormalSprite;
            NormalBtnImage.sprite = SelectedSprite;
            HardBtnImage.sprite = NormalSprite;
        }
        else if (PlayerStats._Instance.Difficulty == 2) {
            EasyBtnImage.sprite = NormalSprite;
            NormalBtnImage.sprite = NormalSprite;
            HardBtnImage.sprite = SelectedSprite;
        }
        else {
            EasyBtnImage.sprite = NormalSprite;
            NormalBtnImage.sprite = NormalSprite;
            HardBtnImage.sprite = NormalSprite;
        }
    }

    public void SetDifficultyToEasy() {
        PlayerStats._Instance.Difficulty = 0;
        SelectedDifficulty = Difficulty.Rookie;
        PlayerStats._Instance.save();
    }

    public void SetDifficultyToNormal() {
        PlayerStats._Instance.Difficulty = 1;
        SelectedDifficulty = Difficulty.Captain;
        PlayerStats._Instance.save();

    }

    public void SetDifficultyToHard() {
        PlayerStats._Instance.Difficulty = 2;
        SelectedDifficulty = Difficulty.Admiral;
        PlayerStats._Instance.save();
    }
}
