/*
 * Drives the continue ad and the coin-reward ads. A rewarded video runs through the ad service,
 * and another video runs through Plugin_Qin, whose outcome arrives through the string-taking
 * methods ShowRewardedAd, AD_over and AD_die. The static adnum records which request started that
 * video, so ShowRewardedAd can either fire OnWatchAdToContinue or double the round's coins. Skip
 * and failure paths go through SkipContinueGame, which reopens the continue option and raises
 * OnGameContinueSkipped. Awake records a first-launch marker in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class AdScript : MonoBehaviour {

    public delegate void AdHandler();

    /// <summary>
    /// Starting with empty lambdas lets Invoke be called safely with no subscribers.
    /// </summary>
    public static AdHandler OnWatchAdToContinue = () => { };
    public static AdHandler OnWatchAdStarted = () => { };
    public static int adnum = 0;//调用广告的判定
    static int internum = 0;//3次插屏的判定

    /// <summary>
    /// Public static flag that ReloadAd sets back to true on each game start.
    /// </summary>
    static public bool _advertIsAvailable = true;

    [SerializeField]
    private string iosGameId;

    [SerializeField]
    private string androidGameId;
    [SerializeField]
    private bool enableTestMode = true;

    [SerializeField]
    private CoinsPanelScript _coinsScript;
    [SerializeField]
    private GameObject _adCions;
    [SerializeField]
    private GameObject _adOver;
    [SerializeField]
    private GameObject _noInter;
    [SerializeField]
    private Text _coinsNum;

    public static bool ifLoad = true;//mianfeianzhuang

    private bool _rewardAfterAd;
    private string gameId;

    void Awake()
    {
        // gameId is always the Android id here, whatever the platform.
        gameId = androidGameId;
        Tan();
    }

    void OnEnable()
    {
        MagnetoScript.OnGameStart += ReloadAd;
    }

    void OnDisable()
    {
        MagnetoScript.OnGameStart -= ReloadAd;
    }

    private void ReloadAd(MagnetoScript magneto)
    {
        _advertIsAvailable = true;
    }

    private void HandleContinueResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                OnWatchAdToContinue.Invoke();
                break;
            case ShowResult.Skipped:
                SkipContinueGame();
                break;
            case ShowResult.Failed:
                SkipContinueGame();
                break;
        }
        
    }

    /// <summary>
    /// Handles the rewarded coins video. _rewardAfterAd is cleared after every result, so a reward
    /// can only follow the show call that set it.
    /// </summary>
    private void HandleCoinsResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                if (_rewardAfterAd)
                {
                    _coinsScript.InitAnimationAfterAd();
                }
                break;
            case ShowResult.Skipped:
                SkipContinueGame();
                break;
            case ShowResult.Failed:
                SkipContinueGame();
                break;
        }
        _rewardAfterAd = false;
    }


    public void ShowRewardedCoinsAd()
    {
        SFXControllerScript.Instance.Play("play");
        // When no rewarded video is ready, the request counts as a skip and goes straight to
        // SkipContinueGame.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            OnWatchAdStarted.Invoke();
            _rewardAfterAd = true;

            ShowOptions options = new ShowOptions { resultCallback = HandleCoinsResult };
            Advertisement.Show("rewardedVideo", options);
            return;
        }

        SkipContinueGame();
    }

    public void ShowAd()
    {
        Debug.Log("adshow_1");
        // The plugin reports readiness as the string "1". Clearing it after showing means another
        // video needs a fresh ready report.
        if (Plugin_Qin.VideoAdReady=="1")
        {
            Debug.Log("videoShow_1");
            // adnum 1 marks this video as the continue ad for ShowRewardedAd.
            adnum = 1;
            Plugin_Qin.Instance.ShowVideo();
            Plugin_Qin.VideoAdReady = string.Empty;
            SFXControllerScript.Instance.Pause();
            return;
        }
            SkipContinueGame();//还在继续游戏
    }

    public void ShowRewardedAd(string ad)
    {
        // adnum 0 or 1 means a continue ad: sound resumes and the game continues. Any other value
        // pays double the round's coins; for example, getCoins 15 adds 30 to TotalCoins and shows
        // 30.
        if(adnum==0||adnum==1)
        {
            SFXControllerScript.Instance.Resume();
            SFXControllerScript.Instance.Play("play");
            OnWatchAdToContinue.Invoke();
            adnum = 0;
        }
        else
        {
            GameStateSingleton.Instance.TotalCoins += EndGameScript.getCoins * 2;//给用户的奖励
            _coinsNum.GetComponent<Text>().text = (EndGameScript.getCoins * 2).ToString();//赋予界面的数字
            SkipContinueGame();
            SFXControllerScript.Instance.Resume();
            SFXControllerScript.Instance.Play("earnCoins");
            SFXControllerScript.Instance.Play("play");
            _adCions.SetActive(true);
            adnum = 0;//重置回原值
        }
    }


    //跳过广告的本地用的 调用 ContinueUIScript 回调  
    public void SkipContinueGame()
    {
        // The flag is set before the event fires, so handlers already see the continue option as
        // available again.
        SmallContinueScript._canShowContinue = true;
        SmallContinueScript.OnGameContinueSkipped.Invoke();
    }

    //cug广告回调
    public void AD_over(string ad)
    {
        ifLoad = false;
    }

    //die广告回调
    public void AD_die (string ad)
    {        
        SFXControllerScript.Instance.Resume();
        SkipContinueGame();
        _adOver.SetActive(true);
        // Noshu hides the message again after two seconds; the method name is passed to Invoke as
        // a string, so renaming Noshu breaks this.
        Invoke("Noshu", 2f);
    }

    public void Noshu()
    {
        _adOver.SetActive(false);
    }


    //插屏的
    public void NoInter()
    {
        _noInter.SetActive(true);
        // IfShow hides the message after two seconds and is looked up by its name string.
        Invoke("IfShow",2f);
    }

    public void IfShow()
    {
        _noInter.SetActive(false);
    }

    /// <summary>
    /// Writes the PlayerPrefs key only on the first run; later runs find the key and do nothing.
    /// </summary>
    public void Tan()
    {
        //判断是否是第一次登陆游戏
        if (!PlayerPrefs.HasKey("TanCh"))
        {
            //保存数据
            PlayerPrefs.SetString("TanCh", "tanch");
            Debug.Log("DIALOG");
        }
    }
}
