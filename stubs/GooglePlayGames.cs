// Stand-in for the Play Games plug-in (a sign-in and leaderboard service), not a rebuild of it:
// the one local player signs in at once, reported scores are kept per leaderboard in memory, and
// the leaderboard "shows" by printing the board.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        readonly LocalUser user = new LocalUser();
        readonly Dictionary<string, long> boards = new Dictionary<string, long>();

        public ILocalUser localUser => user;

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        /// <summary>Keeps the player's best score on that board; fails while signed out.</summary>
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (user.authenticated && (!boards.TryGetValue(board, out var best) || score > best)) boards[board] = score;
            callback(user.authenticated);
        }

        public void ShowLeaderboardUI(string board)
        {
            Debug.Log("Leaderboard " + board + ": " + (boards.TryGetValue(board, out var best) ? "1. local player " + best : "no scores"));
        }

        class LocalUser : ILocalUser
        {
            public bool authenticated { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback(true);
            }
        }
    }
}

// The scripts import these namespaces; nothing in them is called.
namespace GooglePlayGames.BasicApi
{
    internal static class Unused { }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    internal static class Unused { }
}
