using UnityEngine.UI;
using UnityEngine;

public class ScoreScript : MonoBehaviour
{
    /// <summary>
    /// The score is one point per second of play; it counts as a float and is shown cut down to an
    /// int.
    /// </summary>
    public static float CurrretScore;

    public Text ScoreText;
    // Start is called before the first frame update
    void Start()
    {
        CurrretScore = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Saves every frame on which the best score is beaten, which is every frame of a
        // new-record run.
        CheckMaxScore();

        CurrretScore += 1f * Time.deltaTime;

        
            int ss = (int)CurrretScore;
            ScoreText.text = ss.ToString();
     }


    public void CheckMaxScore()
    {
        if(CurrretScore > PlayerStats._Instance.MaxScore)
        {
            PlayerStats._Instance.MaxScore = CurrretScore;
            PlayerStats._Instance.save();
        }
    }
}
