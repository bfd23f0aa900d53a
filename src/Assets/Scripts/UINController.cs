/*
 * Drives the in-game panels and buttons. Update polls the static GamePlayValues flags every frame.
 * On the first frame that pause, completion or failure is seen, it freezes time with
 * Time.timeScale 0 and shows the matching panel. isMessageShown latches so this happens once,
 * until a button handler clears the flags and restores time. Completion also advances the stored
 * level number and the unlocked count in PlayerPrefs. The other handlers load scenes, switch the
 * control mode or toggle music.
 */
using UnityEngine;
using UnityEngine.UI;

public class UINController : MonoBehaviour {
    public Sprite[] musicImages;

    public GameObject gamePaused, levelCompleted, levelFailed, gamePlay;
    public Text scoreText, pausedScoreText, failedScoreText, completedScoreText;

    private int scoreValue;
    private int unLockedLevels;
    private int levelNo;
    /// <summary>
    /// Rotates ads by showAds % 3. Starting at 3, the first ad is the AdMob interstitial, then
    /// Chartboost, then Unity Ads, repeating. The counter lives on this instance, so it restarts at
    /// 3 whenever the scene is reloaded.
    /// </summary>
    private int showAds = 3;
    private bool isMessageShown;
    private int totalBalance;

    // Use this for initialization
    void Start() {
        // These are read once, so levelNo stays the level this scene started with.
        unLockedLevels = PlayerPrefs.GetInt("unlockedLevels");
        levelNo = PlayerPrefs.GetInt("levelNumber");
        scoreValue = PlayerPrefs.GetInt("GameScore");
        scoreText.text = scoreValue.ToString();
        totalBalance = PlayerPrefs.GetInt("TotalBalance");
        pausedScoreText.text = totalBalance.ToString();
    }

    // Update is called once per frame
    void Update() {
        // Pause is tested first. While a panel is shown, the latch keeps the else branches from
        // firing too.
        if (GamePlayValues.isGamePaused && !isMessageShown) {
            isMessageShown = true;
            Time.timeScale = 0;

            scoreValue = PlayerPrefs.GetInt("GameScore");

            gamePlay.SetActive(false);
            gamePaused.SetActive(true);
        } else {
            if (GamePlayValues.islevelCompleted && !isMessageShown) {
                if (showAds % 3 == 0){
                    AdNetwork.showAdMobInterstitial();
                }else if (showAds % 3 == 1){
                    AdNetwork.showChartboost();
                }else if (showAds % 3 == 2) {
                    StartCoroutine(AdNetworkID_Android.ShowUnityAds());
                }
                showAds++;
                isMessageShown = true;
                Time.timeScale = 0;

                scoreValue = PlayerPrefs.GetInt("GameScore");
                levelCompleted.SetActive(true);

                // With levelNo 4 and unlocked 4, both keys become 5. With unlocked 7, only
                // levelNumber changes.
                PlayerPrefs.SetInt("levelNumber", levelNo + 1);
                if (levelNo + 1 > unLockedLevels) {
                    PlayerPrefs.SetInt("unlockedLevels", levelNo + 1);
                }
            } else if (GamePlayValues.isLevelFailed && !isMessageShown) {
                if (showAds % 3 == 0) {
                    AdNetwork.showAdMobInterstitial();
                } else if (showAds % 3 == 1) {
                    AdNetwork.showChartboost();
                } else if (showAds % 3 == 2) {
                    StartCoroutine(AdNetworkID_Android.ShowUnityAds());
                }
                showAds++;
                isMessageShown = true;
                Time.timeScale = 0;

                scoreValue = PlayerPrefs.GetInt("GameScore");
                levelFailed.SetActive(true);
            }
        }
    }

    public void OnMenuClick() {
        if (showAds % 3 == 0) {
            AdNetwork.showAdMobInterstitial();
        } else if (showAds % 3 == 1) {
            AdNetwork.showChartboost();
        } else if (showAds % 3 == 2) {
            StartCoroutine(AdNetworkID_Android.ShowUnityAds());
        }
        showAds++;
        // The flags and the latch must be cleared before leaving, or the next gameplay Update
        // would show a panel at once. timeScale is global and would stay 0 across the scene load.
        GamePlayValues.isGamePaused = false;
        GamePlayValues.isLevelFailed = false;
        GamePlayValues.islevelCompleted = false;
        isMessageShown = false;
        Time.timeScale = 1;
        gamePaused.SetActive(false);
        levelFailed.SetActive(false);
        levelCompleted.SetActive(false);
        Application.LoadLevel("UIMainMenu");
    }

    public void OnRestartClick() {
        GamePlayValues.isGamePaused = false;
        GamePlayValues.isLevelFailed = false;
        GamePlayValues.islevelCompleted = false;
        isMessageShown = false;
        Time.timeScale = 1;
        gamePaused.SetActive(false);
        levelFailed.SetActive(false);
        levelCompleted.SetActive(false);
        gamePlay.SetActive(true);
        Application.LoadLevel("UIDogSelection");
    }

    public void OnResumeClick() {
        // All three flags are cleared, but only the pause panel is hidden, since resume is reached
        // from pause.
        isMessageShown = false;
        Time.timeScale = 1;
        GamePlayValues.isGamePaused = false;
        GamePlayValues.isLevelFailed = false;
        GamePlayValues.islevelCompleted = false;
        gamePaused.SetActive(false);
        gamePlay.SetActive(true);
    }

    public void OnButtonControlClick() {
        GamePlayValues.isButtonsControl = true;
        GamePlayValues.isSteeringControl = false;
        GamePlayValues.isAccelerometerControl = false;

        // The chosen mode's button is made non-interactable to mark it active. Find returns null
        // unless objects with these names exist and are active, and GetComponent would then throw.
        GameObject.Find("Buttons").GetComponent<Button>().interactable = false;
        GameObject.Find("Steering").GetComponent<Button>().interactable = true;
        GameObject.Find("Accelerometer").GetComponent<Button>().interactable = true;

    }

    public void OnSteeringControlClick() {
        GamePlayValues.isButtonsControl = false;
        GamePlayValues.isSteeringControl = true;
        GamePlayValues.isAccelerometerControl = false;

        GameObject.Find("Buttons").GetComponent<Button>().interactable = true;
        GameObject.Find("Steering").GetComponent<Button>().interactable = false;
        GameObject.Find("Accelerometer").GetComponent<Button>().interactable = true;
    }

    public void OnAccelerometerControlClick() {
        GamePlayValues.isButtonsControl = false;
        GamePlayValues.isSteeringControl = false;
        GamePlayValues.isAccelerometerControl = true;

        GameObject.Find("Buttons").GetComponent<Button>().interactable = true;
        GameObject.Find("Steering").GetComponent<Button>().interactable = true;
        GameObject.Find("Accelerometer").GetComponent<Button>().interactable = false;
    }

    public void OnMusicOnClick() {
        GamePlayValues.isMusicOn = !GamePlayValues.isMusicOn;
        // Index 0 is the music-on sprite and index 1 the off sprite, so the array needs at least
        // two entries.
        GameObject.Find("On").GetComponent<Button>().image.overrideSprite = GamePlayValues.isMusicOn ? musicImages[0] : musicImages[1];
    }

    public void OnMoreGamesClick() {
        Application.OpenURL("market://search?q=pub:Example Publisher");
    }

    public void OnNextClick() {
        GamePlayValues.isGamePaused = false;
        GamePlayValues.isLevelFailed = false;
        GamePlayValues.islevelCompleted = false;
        // The next level number was already stored when completion was detected, so only the state
        // is reset here.
        isMessageShown = false;
        Time.timeScale = 1;
        Application.LoadLevel("UIDogSelection");
    }

    public void OnPauseClick() {
		AdNetwork.showLeadBoltInterstitial ();
        // Only the flag is set here. Update freezes time and swaps panels on the next frame.
        GamePlayValues.isGamePaused = true;
    }

    public void OnCameraClick() {
    }

    public void OnRespawnClick() {
    }

    public void OnBrakeClick() {
    }

    public void OnRaceClick() {
    }

    public void OnReverseClick() {
    }

    public void OnLeftClick() {
    }

    public void OnRightClick() {
    }
}
