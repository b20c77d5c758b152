using UnityEngine;


using UnityEngine.SocialPlatforms;

#if UNITY_ANDROID
using GooglePlayGames;
using GooglePlayGames.BasicApi;
#endif
public class LeaderBoardManager : MonoBehaviour
{
    public static bool LoggedIn;
    public static string leaderboard = GPGSIds.leaderboard_ark_defenders;

    void Start()
    {
        PlayGamesPlatform.Activate();
        if (!Social.localUser.authenticated && !LoggedIn)
        {
            LogIn();
        }
    }

    public void LogIn()
    {
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                Debug.Log("succes");
                LoggedIn = true;
            }
            else
            {
                Debug.Log("error");
            }
        });
    }

    public void OnShowLeaderBoard()
    {
        ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);
    }

    public void OnAddScoreToLeaderBorad()
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportScore((int)PlayerStats._Instance.MaxScore, leaderboard, success =>
            {
                if (success)
                {
                    Debug.Log("Update Score Success");
                }
                else
                {
                    Debug.Log("Update Score Fail");
                }
            });
        }
    }

    
}
