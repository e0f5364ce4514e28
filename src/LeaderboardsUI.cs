/*
 * Connects the game to Google Play Games. Awake sets up and activates the platform and starts
 * sign-in, which finishes later. The show methods check the signed-in state each time they are
 * called, so they only open a screen once that sign-in has succeeded.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;

public class LeaderboardsUI : MonoBehaviour
{
    void Awake()
    {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
        .Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();
        // When sign-in fails, only a log line is written, and the show methods below keep refusing
        // to open.
        Social.localUser.Authenticate((success) =>
        {
            if (success)
            {
                PlayGamesPlatform.Activate();
            }
            else
            {
                Debug.Log("Auth wrong :(");
            }
        });
    }

    // Start is called before the first frame update
    void Start()
    {
    }
    public void Leaderboards()
    {
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI();
        }
        else
        {
            Debug.Log("Cannot show leaderboard: not authenticated");
        }
    }

    public void Achievements()
    {
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.ShowAchievementsUI();
        }
        else
        {
            Debug.Log("Cannot show achievements: not authenticated");
        }
    }

    public void IncrementAchievement(string id, int steps)
    {
        // The completion callback is empty, so the result of the increment is never checked.
        PlayGamesPlatform.Instance.IncrementAchievement(id, steps, (bool success) => { });
    }
}
