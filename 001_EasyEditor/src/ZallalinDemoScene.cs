/*
 * Drives a demo scene. It moves a dot toward the last mouse click, shows TimeManager.scale, quits
 * on Escape, and exposes button handlers for scene loading, interstitials, rate-me and more-games
 * prompts, analytics events and clearing PlayerPrefs. The static count survives scene loads and is
 * shared by Start's analytics log, the level-index field, ShowAd's choice of ad type and
 * TestAnalytics, which increments it.
 */
using UnityEngine;
using WelbeVel.Rateme;
using WelbeVel.Common;
using WelbeVel.MoreGames;
using UnityEngine.UI;


public class ZallalinDemoScene : MonoBehaviour
{
    public RectTransform dot;
    public Vector3 targetPosition;
    public InputField levelInputField;
    public float speed = 30;
    public string coverSceneName = string.Empty;
    public string gameScenName = string.Empty;

    public Text timeScaleText;

    public InputField levelIndexInputField;

    public static int count = 0;

    void Start()
    {
        Debug.Log(typeof(ZallalinDemoScene).ToString() + " -> Start ");
        if (dot != null)
        {
            // Starting the target at the dot's own position keeps it still until the first click.
            targetPosition = dot.transform.position;
        }
        // String.Contains returns true for an empty argument, so an empty gameScenName shows an ad
        // in every scene.
        if (Application.loadedLevelName.Contains(gameScenName))
        {
            ShowAd();
        }
        GoogleAnalyticsV4.instance.LogEvent("Change Scene", Application.loadedLevelName, " Count:", count);
        GoogleAnalyticsV4.instance.LogScreen(Application.loadedLevel + ":" + Application.loadedLevelName);
        if (levelIndexInputField != null)
        {
            levelIndexInputField.text = count.ToString();
        }
    }


    public void LevelIndexChange()
    {
        if (levelIndexInputField != null)
        {
            // On text that is not a number, TryParse sets count to 0.
            int.TryParse(levelIndexInputField.text, out count);
        }
    }

    public void ShowAd()
    {
        // A count of 1 picks the Heyzap interstitial; any other value picks the Facebook one.
        ZallalinSDK.InterstitialAdsType targetType = count == 1 ? ZallalinSDK.InterstitialAdsType.InterstitialHeyzapAds : ZallalinSDK.InterstitialAdsType.InterstitialFacebookAd;
        ZallalinSDK.Instance().ShowInterstitialAds(targetType);
    }

    void Update()
    {
        if (dot != null)
        {
            if (Input.GetMouseButtonDown(0))
            {
                targetPosition = Input.mousePosition;
            }
            // MoveTowards limits each step to speed * deltaTime and never overshoots; example:
            // speed 30 covers 30 units per second and stops exactly on the target.
            dot.transform.position = Vector3.MoveTowards(dot.transform.position, targetPosition, speed * Time.deltaTime);
        }
        if (timeScaleText != null)
        {
            timeScaleText.text = TimeManager.scale.ToString();
        }
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            QuitGame();
        }
    }

    public void change_priority(int num)
    {
        ZallalinSDK.Instance().change_priority(num);
    }

    public void LoadCoverScene()
    {
        Application.LoadLevel(coverSceneName);
    }
    public void LoadGameScene()
    {
        Application.LoadLevel(gameScenName);
    }

    public void LoadLevel(string sceneName)
    {
        Application.LoadLevel(sceneName);
    }

    public void Reload()
    {
        Application.LoadLevel(Application.loadedLevelName);
    }
    public void TriggerComplete()
    {
        // ShowWinmenuButton is passed as the callback that CompleteLevel receives.
        RatemeLevelHandler.GetInstance().CompleteLevel(levelInputField.text, ShowWinmenuButton);
    }

    public void ShowWinmenuButton()
    {
        Debug.Log("Show Winmenu Buttons");
        ShowMoreGames();
    }

    public void ShowRateme()
    {
        Singleton<RatemeHandler>.GetInstance().ShowNow();
    }

    public void ResetShowRateme()
    {
        Singleton<RatemeHandler>.GetInstance().Reset();
    }

    public void ShowMoreGames()
    {
        Singleton<MoreGamesManager>.GetInstance().Show();
    }

    public void ShowPublishPage()
    {
        Singleton<MoreGamesManager>.GetInstance().GoToPublisherPage();
    }

    public void SetTimeScaleFreeze()
    {
        TimeManager.scale = 0;
    }

    public void SetTimeScaleNormal()
    {
        TimeManager.scale = 1;
    }


    public void QuitGame()
    {
        Application.Quit();
    }

    public void TestAnalytics()
    {
        TestAnalytics(levelInputField.text);
    }

    public void TestAnalytics(string eventString)
    {
        // The increment comes before logging, so every event reports the already-incremented
        // count.
        count++;
        GoogleAnalyticsV4.instance.LogEvent(eventString, Application.loadedLevelName, " Count:", count);
    }

    [ContextMenu("DeleteAllPlayerPrefs")]
    public void DeleteAllPlayerPrefs()
    {
        PlayerPrefs.DeleteAll();
    }

}
