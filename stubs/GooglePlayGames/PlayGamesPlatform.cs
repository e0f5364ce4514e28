// Stand-in for the Google Play Games plugin: a sign-in service whose scores and achievements outlive a session.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    /// <summary>
    /// One session with the service. Signed out, each call answers false and keeps nothing.
    /// </summary>
    public class PlayGamesPlatform : ISocialPlatform
    {
        static readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();
        static readonly HashSet<string> unlocked = new HashSet<string>();
        static readonly Dictionary<string, int> steps = new Dictionary<string, int>();
        readonly LocalUser user = new LocalUser();

        public static PlayGamesPlatform Instance { get; private set; }

        public ILocalUser localUser => user;

        /// <summary>
        /// Starts a new, signed-out session.
        /// </summary>
        public static void InitializeInstance(PlayGamesClientConfiguration configuration) => Instance = new PlayGamesPlatform();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public void ReportScore(long score, string board, Action<bool> callback) =>
            Keep(callback, () => bestScores[board] = Math.Max(score, bestScores.GetValueOrDefault(board, long.MinValue)));

        public void UnlockAchievement(string id, Action<bool> callback) => Keep(callback, () => unlocked.Add(id));

        /// <summary>
        /// Steps add up without limit and never unlock the achievement here, while the real service
        /// stops at the achievement's total and unlocks it there.
        /// </summary>
        public void IncrementAchievement(string id, int stepsToAdd, Action<bool> callback) =>
            Keep(callback, () => steps[id] = steps.GetValueOrDefault(id) + stepsToAdd);

        /// <summary>
        /// Prints the kept best scores to the console instead of opening the service's leaderboard
        /// screen.
        /// </summary>
        public void ShowLeaderboardUI()
        {
            Console.WriteLine("leaderboards:");
            foreach (KeyValuePair<string, long> board in bestScores)
            {
                Console.WriteLine("  " + board.Key + ": " + board.Value);
            }
        }

        public void ShowAchievementsUI()
        {
            Console.WriteLine("achievements:");
            foreach (string id in unlocked)
            {
                Console.WriteLine("  " + id + ": unlocked");
            }
            foreach (KeyValuePair<string, int> achievement in steps)
            {
                Console.WriteLine("  " + achievement.Key + ": " + achievement.Value + " steps");
            }
        }

        void Keep(Action<bool> callback, Action keep)
        {
            if (user.authenticated)
            {
                keep();
            }
            callback(user.authenticated);
        }

        /// <summary>
        /// The phone's player; signing in always succeeds.
        /// </summary>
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

    public class PlayGamesAchievement
    {
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}
