// Stand-in for Google Play Games (GooglePlayGames): no Google account is reached. Activate makes it
// Social.Active; the local user signs in at once; each leaderboard keeps its best score; showing a board
// prints it.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        class LocalUser : ILocalUser
        {
            public bool authenticated { get; private set; }
            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback(true);
            }
        }

        static PlayGamesPlatform instance;
        readonly LocalUser user = new LocalUser();
        readonly Dictionary<string, long> boards = new Dictionary<string, long>();

        public static void Activate() => Social.Active = instance ?? (instance = new PlayGamesPlatform());

        public ILocalUser localUser => user;

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!user.authenticated) { callback(false); return; }
            if (!boards.TryGetValue(board, out long best) || score > best) boards[board] = score;
            callback(true);
        }

        public void ShowLeaderboardUI(string leaderboardId) =>
            Debug.Log("Leaderboard " + leaderboardId + ": " + (boards.TryGetValue(leaderboardId, out long best) ? best.ToString() : "no score"));
    }
}

// LeaderBoardManager and AddScoreOnGameOver name this namespace; they call nothing in it.
namespace GooglePlayGames.BasicApi { }
