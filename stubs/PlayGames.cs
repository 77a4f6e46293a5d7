// Stand-in for the Play Games plugin (GooglePlayGames, GooglePlayGames.BasicApi): the sign-in and
// game service. Activate makes it Social's platform; scores and achievement progress are kept
// while signed in and printed by the two UIs.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi
{
    public enum SignInStatus
    {
        Success,
        Canceled
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static PlayGamesPlatform Instance = new PlayGamesPlatform();

        /// <summary>
        /// What the next sign-in answers; a test's own call may set Canceled.
        /// </summary>
        public SignInStatus signInAnswer = SignInStatus.Success;
        public readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();
        public readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            Engine.Print("Play Games activated");
            return Instance;
        }

        public bool authenticated { get; private set; }
        public ILocalUser localUser { get { return this; } }

        /// <summary>
        /// Answers at once with signInAnswer and shows no sign-in screen; the real plugin signs in
        /// through Play services and calls back later.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            authenticated = signInAnswer == SignInStatus.Success;
            callback(authenticated);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (authenticated)
            {
                if (!scores.ContainsKey(board))
                {
                    scores[board] = new List<long>();
                }
                scores[board].Add(score);
            }
            callback(authenticated);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (authenticated)
            {
                double best;
                achievements.TryGetValue(achievementID, out best);
                achievements[achievementID] = Math.Max(best, progress);
            }
            callback(authenticated);
        }

        /// <summary>
        /// Prints the kept scores instead of opening the Play Games screen.
        /// </summary>
        public void ShowLeaderboardUI()
        {
            Engine.Print("Play Games leaderboards:" + string.Concat(scores.Select(s => "\n  " + s.Key + ": " + string.Join(", ", s.Value))));
        }

        public void ShowAchievementsUI()
        {
            Engine.Print("Play Games achievements:" + string.Concat(achievements.Select(a => "\n  " + a.Key + ": " + a.Value + "%")));
        }
    }
}
