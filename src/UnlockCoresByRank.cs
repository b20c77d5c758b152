/*
 * Locks a core purchase entry until the player's rank reaches RankRequired. On each enable it
 * looks up the Rank, Purchase and RequiresText children, remembers the purchase label's colour,
 * and applies EnableButton. EnableButton either unlocks the entry or disables the button, dims the
 * label and names the needed rank.
 */
using UnityEngine.UI;
using UnityEngine;

public class UnlockCoresByRank : MonoBehaviour {

    public int RankRequired;
    private Button PurchaseButton;
    public Text RankRequiredTxt;
    public Text PurchaseText;

    public Color OrinalColor;

    public Text RequiredText;

	// Use this for initialization
	void OnEnable () {
        // transform.Find with a plain name searches only direct children, so these child names
        // must match exactly.
        RankRequiredTxt = transform.Find("Rank").GetComponent<Text>();
        PurchaseButton = transform.Find("Purchase").GetComponent<Button>();
        RequiredText = transform.Find("RequiresText").GetComponent<Text>();
        PurchaseText = PurchaseButton.gameObject.GetComponentInChildren<Text>();
        OrinalColor = PurchaseText.color;
        EnableButton();

    }

    // Undims the text, so the next OnEnable reads the original colour and not the locked one.
    void OnDisable()
    {
        PurchaseText.color = OrinalColor;
    }

    
    private void Start()
    {
        EnableButton();
    }

    public void EnableButton()
    {
        if (PlayerStats._Instance.PlayerRank >= RankRequired)
        {
            PurchaseButton.interactable = true;
            RequiredText.text = string.Empty;
            PurchaseText.color = OrinalColor;
            RankRequiredTxt.text = string.Empty;
        }
        else
        {
            PurchaseButton.interactable = false;
            // Keeps the colour and sets its alpha to half, so white (1,1,1,1) becomes (1,1,1,0.5).
            PurchaseText.color = new Color(OrinalColor.r, OrinalColor.g, OrinalColor.b, 0.5f);
            // The rank name overwrites this for 1–5; the text stays only when RankRequired is
            // outside 0–5.
            RankRequiredTxt.text = "Requires";
            switch (RankRequired)
            {
                // This case is reached only if PlayerRank is below zero.
                case 0:
                    RankRequiredTxt.text = string.Empty;
                    break;
                case 1:
                    RankRequiredTxt.text = "Officer";
                    break;
                case 2:
                    RankRequiredTxt.text = "Lieutenant";
                    break;
                case 3:
                    RankRequiredTxt.text = "Captain";
                    break;
                case 4:
                    RankRequiredTxt.text = "Marshal";
                    break;
                case 5:
                    RankRequiredTxt.text = "Commander";
                    break;
            }
        }
    }
}
