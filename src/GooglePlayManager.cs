/*
 * Sets up Google Play Games as Unity's Social platform and signs the player in. A PlayerPrefs flag
 * records a failed sign-in, so Start does not prompt again on later launches. ShowLeaderboard
 * still retries sign-in when called and opens the leaderboard once sign-in succeeds.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class GooglePlayManager : MonoBehaviour
{
    public bool isUserAuthenticated = false;

    void Awake()
    {
        // Activation runs in Awake so that the platform is active before Start or other scripts
        // call Social.
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();
    }

    void Start() {
        if(PlayerPrefs.GetInt("isUserCancelledLogin", 0) == 0) {
            AuthenticateUser();
        }
    }

    public void AuthenticateUser(bool showLeaderboardAfterAuth = false)
    {
        Social.localUser.Authenticate((bool success) =>
        {
            Debug.Log("auth:" + success);

            if (success)
            {
                this.isUserAuthenticated = true;

                if(showLeaderboardAfterAuth == true) {
                    this.ShowLeaderboard();
                }

                // A success clears the flag, so automatic sign-in resumes on the next launch.
                PlayerPrefs.SetInt("isUserCancelledLogin", 0);
            }
            else
            {
                // Any failure, not only a cancel, sets the flag to 1.
                PlayerPrefs.SetInt("isUserCancelledLogin", 1);
            }
        });
    }

    public void PostLevelReached(int _level) {
        // The score-report callbacks ignore the result.
        Social.ReportScore(_level, "YOUR_LEADERBOARD_ID_LEVEL", (bool success) => {});
    }

    public void PostDailyQuestCompleted(int _count) {
        Social.ReportScore(_count, "YOUR_LEADERBOARD_ID_DAILY_QUEST", (bool success) => {});
    }

    public void ShowLeaderboard()
    {
        if(this.isUserAuthenticated == true) {
            Social.ShowLeaderboardUI();
        } else {
            this.AuthenticateUser(true);
        }
    }
}
