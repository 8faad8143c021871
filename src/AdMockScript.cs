/*
 * Shows a full-screen panel while a rewarded video ad plays, picks which of its buttons to show,
 * and hides the panel when the ad reports its result. Awake chooses the game id by platform, hides
 * the panel and starts the ad service. Each hide restarts the LoadAd polling that keeps the static
 * availability flag current. RevardAfterAds arms a coin reward before the ad ends, and the coins
 * panel pays it only when the video finishes.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;
using UnityEngine.UI;

public class AdMockScript : MonoBehaviour
{
    /// <summary>
    /// Static so IsAdvertAvailable can be read without an instance; every copy of this component
    /// shares it, and LoadAd updates it.
    /// </summary>
    private static bool _advertIsAvailable = true;

    [SerializeField]
    private CanvasGroup _group;

    [SerializeField]
    private GameObject[] _buttons;

    [SerializeField]
    private string iosGameId;

    [SerializeField]
    private string androidGameId;

    [SerializeField]
    private bool enableTestMode = true;

    [SerializeField]
    private ContinueUIScript _uiScript;

    [SerializeField]
    private CoinsPanelScript _coinsScript;

    private string gameId;
    private ShowOptions options; // якщо буде потрібно 
    private bool _rewardAfterAd;

    void Awake()
    {
        // Any platform other than iPhone uses the Android id.
        gameId = Application.platform == RuntimePlatform.IPhonePlayer ? iosGameId : androidGameId;
        options = new ShowOptions();
        // Hiding before ads start means the panel begins invisible and unclickable, even when ads
        // are not supported.
        Hide();

        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(gameId, enableTestMode);
            StartCoroutine(LoadAd());
        }
    }

    public void Show(int i)
    {
        if (!Advertisement.isSupported)
        {
            Hide();
            return;
        }

        // The panel is visible and blocks raycasts but is not interactable, so clicks meant for
        // controls underneath are caught while the ad plays.
        _group.alpha = 1f;
        _group.interactable = false;
        _group.blocksRaycasts = true;

        // Only the button whose index equals i stays active; an i outside the array's range leaves
        // every button off.
        for(int j = 0; j < _buttons.Length; j++)
        {
            if (j == i)
                _buttons[j].SetActive(true);
            else
                _buttons[j].SetActive(false);
        }

        options.resultCallback = HandleShowResult;
        Advertisement.Show("rewardedVideo", options);
    }

    public void RevardAfterAds()
    {
        _rewardAfterAd = true;
    }

    static public bool IsAdvertAvailable
    {
        get
        {
            return _advertIsAvailable;
        }
    }

    IEnumerator LoadAd()
    {
        // Polls every half second until the ad service is initialized and an ad is ready. In test
        // mode the flag is set true and polling stops after the first wait.
        while (!Advertisement.isInitialized || !Advertisement.IsReady())
        {
            yield return new WaitForSeconds(0.5f);
            if (enableTestMode)
            {
                _advertIsAvailable = true;
                break;
            }

            if (!Advertisement.IsReady())
            {
                _advertIsAvailable = false;
                continue;
            }

            _advertIsAvailable = true;
        }
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("Video completed. Offer a reward to the player.");
                
                // The reward flag is cleared once paid, so one RevardAfterAds call rewards one
                // finished video.
                if (_rewardAfterAd)
                {
                    _coinsScript.InitAnimationAfterAd();
                    _rewardAfterAd = false;
                    HideWithCoinsPrice();
                    return;
                }
                Hide();
                break;
            case ShowResult.Skipped:
                Debug.LogWarning("Video was skipped.");
                Hide();
                break;
            case ShowResult.Failed:
                Debug.LogError("Video failed to show.");
                Hide();
                break;
        }
    }

    /// <summary>
    /// Does the same as Hide; it is the path taken after a rewarded video finishes.
    /// </summary>
    public void HideWithCoinsPrice()
    {
        _group.alpha = 0f;
        _group.interactable = false;
        _group.blocksRaycasts = false;
        StartCoroutine(LoadAd());
    }

    public void Hide()
    {
        _group.alpha = 0f;
        _group.interactable = false;
        _group.blocksRaycasts = false;
        StartCoroutine(LoadAd());
    }
}
