/*
 * Carries the run's result into the next scene, kept alive by DontDestroyOnLoad. Each frame it
 * copies StartRun's distance and writes the final distance and coins into texts found by name. It
 * also reports the distance through Social.ReportScore and unlocks asteroid achievements at 50,
 * 500 and 5000 destroyed. StartRun destroys the previous copy and spawns a new one at each run
 * start.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;

public class ScoreKeepHR : MonoBehaviour
{
    PlayGamesAchievement ach;
    public float myScore;
    public StartRun startRun;
    public float myCoins;
    long longMyScore;
    public Text finalScore;
    public Text finalCoins;
    // Start is called before the first frame update
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
        startRun = GameObject.Find("StartRun").GetComponent<StartRun>();
    }

    // Update is called once per frame
    void Update()
    {
        myScore = startRun.Score;
        myCoins = Blackboard.coins;
        // Both texts must exist in the loaded scenes while this object lives, or GetComponent on
        // the null returned by Find throws.
        finalScore = GameObject.Find("FinalScoreText").GetComponent<Text>();
        finalScore.text = "Distance: " + myScore + " meters";
        // Score grows only in steps of 10 from 0, so rounding is exact; 1250 m reports 1250.
        longMyScore = Mathf.RoundToInt(myScore);
        Social.ReportScore(longMyScore, "YOUR_LEADERBOARD_ID", (bool success) =>
        {
        });
        finalCoins = GameObject.Find("FinalCoinsText").GetComponent<Text>();
        finalCoins.text = "Coins: " + startRun.Coins;
        if (Blackboard.asteroidsDestroyed >= 50)
        {
            PlayGamesPlatform.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID_50", (bool success) => {
            });
        }
        if (Blackboard.asteroidsDestroyed >= 500)
        {
            PlayGamesPlatform.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID_500", (bool success) => {
            });
        }
        if (Blackboard.asteroidsDestroyed >= 5000)
        {
            PlayGamesPlatform.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID_5000", (bool success) => {
            });
        }
    }
}
