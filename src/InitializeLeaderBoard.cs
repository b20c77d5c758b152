using UnityEngine;

#if UNITY_ANDROID
using GooglePlayGames;
using GooglePlayGames.BasicApi;
#endif
public class InitializeLeaderBoard : MonoBehaviour
{
    public static bool Connected = false;
    // Start is called before the first frame update
    void Start()
    {
        if (!Connected)
        {
            Connected = true;
        }

        
    }

    // Update is called once per frame
    void Update()
    {

       
    }
}
