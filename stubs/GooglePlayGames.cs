// Stand-in for the Google Play Games sign-in service: once activated it is Social's platform,
// sign-in succeeds, each leaderboard keeps its best score and the leaderboard UI prints it.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        private readonly Leaderboards Boards = new Leaderboards();

        public static bool DebugLogEnabled { get; set; }
        public static PlayGamesPlatform Instance { get; private set; }

        public ILocalUser localUser { get { return this; } }
        public bool authenticated { get; private set; }

        public static PlayGamesPlatform Activate()
        {
            if (Instance == null || Social.Active != Instance)
            {
                Instance = new PlayGamesPlatform();
                Social.Active = Instance;
            }
            return Instance;
        }

        public void Authenticate(Action<bool> callback)
        {
            // Sign-in here always succeeds at once and calls back true, whereas the real platform
            // can fail or be cancelled by the user.
            authenticated = true;
            Engine.Print("PlayGames: signed in");
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Boards.Report(board, score);
            Engine.Print("PlayGames: score " + score + " reported to " + board);
            callback(true);
        }

        public void ShowLeaderboardUI(string board)
        {
            Engine.Print("PlayGames: leaderboard " + board + " best " + Boards.Best(board));
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    // The best score of each leaderboard.
    public class Leaderboards
    {
        private readonly Dictionary<string, long> Scores = new Dictionary<string, long>();

        public void Report(string board, long score)
        {
            long best;
            if (!Scores.TryGetValue(board, out best) || score > best)
                Scores[board] = score;
        }

        public string Best(string board)
        {
            long best;
            return Scores.TryGetValue(board, out best) ? best.ToString() : "none";
        }
    }
}
