/*
 * Fills the rank screen once at Start from PlayerStats. Below rank 5 it shows exp against
 * requiredExp as text and as a bar fill; at rank 5 it shows a full bar and a maximum-rank message.
 * The rank number is then mapped to its title.
 */
using UnityEngine.UI;
using UnityEngine;

public class CheckCurrentLevel : MonoBehaviour
{
    public Image ExpBar;
    public Text NextPromotionText;
    public Text CurrentRankText;
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerStats._Instance.PlayerRank < 5)
        {
            // The int casts truncate, so exp 12.7 of 100 displays as "12/100" while the bar fills
            // to 0.127.
            NextPromotionText.text = "Next promotion (" + ((int)PlayerStats._Instance.exp).ToString() + "/" + ((int)PlayerStats._Instance.requiredExp).ToString() + ")";

            ExpBar.fillAmount = PlayerStats._Instance.exp / PlayerStats._Instance.requiredExp;
        }
        else
        {
            NextPromotionText.text = "Maximum Rank Achieved";
            ExpBar.fillAmount = 1;
        }
            // Ranks outside 0 to 5 match no case and leave CurrentRankText unchanged.
            switch(PlayerStats._Instance.PlayerRank)
        {
            case 0: CurrentRankText.text = "Your Rank: Rookie";
            break;
            case 1: CurrentRankText.text = "Your Rank: Officer";
            break;
            case 2: CurrentRankText.text = "Your Rank: Lieutenant";
            break;
            case 3:
                CurrentRankText.text = "Your Rank: Captain";
            break;
            case 4:
                CurrentRankText.text = "Your Rank: Marshal";
            break;
            case 5:
                CurrentRankText.text = "Your Rank: Commander";
            break;

        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
