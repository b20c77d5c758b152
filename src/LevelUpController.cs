/*
 * Animates experience earned in a run into the shared PlayerStats. Start launches AddExp only
 * below rank 5. The coroutine moves points from the static GainedExp into exp frame by frame,
 * while Update redraws the bar and rank name from PlayerStats each frame. A click skips the
 * animation, and reaching requiredExp promotes one rank, zeroes exp, raises requiredExp by half
 * and saves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class LevelUpController : MonoBehaviour
{
    /// <summary>
    /// Static so another script can set it before this scene loads; it must be filled before Start
    /// runs, or the coroutine loop ends at once.
    /// </summary>
    public static float GainedExp;

    public Text RankText;
    public Image ExpBar;
    // Start is called before the first frame update
    void Start()
    {
        if(PlayerStats._Instance.PlayerRank < 5)
        {
            StartCoroutine(AddExp());
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerStats._Instance.PlayerRank < 5)
        {
            ExpBar.fillAmount = PlayerStats._Instance.exp / PlayerStats._Instance.requiredExp;
        }
        else
        {
            ExpBar.fillAmount = 1;
        }
        switch(PlayerStats._Instance.PlayerRank)
        {
            case 0:
            RankText.text = "Rookie";
            break;
            case 1:
            RankText.text = "Officer";
            break;
            case 2:
            RankText.text = "Lieutenant";
            break;
            case 3:
            RankText.text = "Captain";
            break;
            case 4:
            RankText.text = "Marshal";
            break;
            case 5:
            RankText.text = "Commander";
            break;

        }
    }

   /// <summary>
   /// Adds 3 points each frame, or what is left of GainedExp when less than 3 remains.
   /// </summary>
   public IEnumerator AddExp()
    { 
        // Both promotion branches zero GainedExp, so any experience beyond the threshold is
        // dropped and a single run promotes at most one rank.
        while(GainedExp > 0)
        {
            
                
            // Example: with exp 95, requiredExp 100 and GainedExp 7, the frames add 3 and 3,
            // reaching 101 and promoting on the second frame.
            PlayerStats._Instance.exp += Mathf.Min(3, GainedExp);
            GainedExp -= Mathf.Min(3, GainedExp);

               if (Input.GetMouseButtonDown(0))
                {
                    // Tested after this frame's step. Equality is not greater, so exp + GainedExp
                    // exactly equal to requiredExp goes to the else branch, which adds the
                    // remainder; the check below then promotes.
                    if(PlayerStats._Instance.exp + GainedExp > PlayerStats._Instance.requiredExp)
                    { 
                        PlayerStats._Instance.exp = 0;
                        PlayerStats._Instance.PlayerRank += 1;
                        // The threshold grows geometrically, for example 100, then 150, then 225.
                        PlayerStats._Instance.requiredExp = PlayerStats._Instance.requiredExp * 1.5f;
                        PlayerStats._Instance.save();
                        GainedExp = 0;
                    }
                    else
                    {
                        PlayerStats._Instance.exp += GainedExp;
                        PlayerStats._Instance.save();
                        GainedExp = 0;
                    }
                }
            // Also catches the click branch that added the remainder and landed exactly on
            // requiredExp.
            if (PlayerStats._Instance.exp >= PlayerStats._Instance.requiredExp)
            {
                PlayerStats._Instance.exp = 0;
                PlayerStats._Instance.PlayerRank += 1;
                PlayerStats._Instance.requiredExp = PlayerStats._Instance.requiredExp * 1.5f;
                PlayerStats._Instance.save();
                GainedExp = 0;
            }
            
            // Yields one frame per step, so Update redraws the bar between increments.
            yield return null;
        }
    }
}
