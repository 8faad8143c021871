using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdTests : GameTest
{
	private int _continued;
	private int _skipped;

	private Gameplay Build()
	{
		Gameplay game = Scenes.BuildGameplay();
		AdScript.OnWatchAdToContinue = () => _continued++;
		SmallContinueScript.OnGameContinueSkipped = () => _skipped++;
		return game;
	}

	[Fact]
	public void AFinishedRewardedCoinsAdPaysTheCoinsPanelsReward()
	{
		Gameplay game = Build();
		int started = 0;
		int gifts = 0;
		AdScript.OnWatchAdStarted = () => started++;
		CoinsPanelScript.OnInitGiftAnimation += () => gifts++;

		game.Ads.ShowRewardedCoinsAd();

		Assert.Equal(1, started);
		Assert.Equal(1, gifts);
		Assert.Equal(50, GameStateSingleton.Instance.TotalCoins);
		Assert.True(game.Sounds[0].isPlaying);
		Assert.Equal(0, _skipped);
	}

	[Fact]
	public void WithNoAdReadyTheContinueIsSkipped()
	{
		Gameplay game = Build();
		Advertisement.isInitialized = false;

		game.Ads.ShowRewardedCoinsAd();
		game.Ads.ShowAd();

		Assert.Equal(2, _skipped);
		Assert.True(SmallContinueScript._canShowContinue);
		Assert.Equal(0, GameStateSingleton.Instance.TotalCoins);
		Assert.DoesNotContain("Plugin_Qin.ShowVideo", Log);
	}

	[Fact]
	public void AWatchedVideoContinuesTheRound()
	{
		Gameplay game = Build();
		Plugin_Qin.VideoAdReady = "1";
		game.Sounds[1].Play();

		game.Ads.ShowAd();
		Assert.Equal(1, AdScript.adnum);
		Assert.Equal(string.Empty, Plugin_Qin.VideoAdReady);
		Assert.Contains("Plugin_Qin.ShowVideo", Log);
		Assert.False(game.Sounds[1].isPlaying);

		game.Ads.ShowRewardedAd("video");
		Assert.Equal(1, _continued);
		Assert.True(game.Sounds[1].isPlaying && game.Sounds[0].isPlaying);
		Assert.Equal(0, AdScript.adnum);
		Assert.Equal(0, _skipped);
	}

	[Fact]
	public void TheEndScreensVideoAddsTwiceTheRoundsCoins()
	{
		Gameplay game = Build();
		AdScript.adnum = 2;
		EndGameScript.getCoins = 15;

		game.Ads.ShowRewardedAd("video");

		Assert.Equal(30, GameStateSingleton.Instance.TotalCoins);
		Assert.Equal("30", game.CoinsNum.text);
		Assert.True(game.AdCoins.activeSelf && game.Sounds[2].isPlaying);
		Assert.Equal(1, _skipped);
		Assert.Equal(0, _continued);
		Assert.Equal(0, AdScript.adnum);
	}

	[Fact]
	public void ThePluginsAnswersShowTheirPanelsForTwoSeconds()
	{
		Gameplay game = Build();

		game.Ads.AD_die("video");
		game.Ads.NoInter();
		Assert.Equal(1, _skipped);
		Assert.True(game.AdOver.activeSelf && game.NoInter.activeSelf);
		Engine.Step(127);
		Assert.True(game.AdOver.activeSelf && game.NoInter.activeSelf);
		Engine.Step();
		Assert.False(game.AdOver.activeSelf || game.NoInter.activeSelf);

		AdScript.ifLoad = true;
		game.Ads.AD_over("video");
		Assert.False(AdScript.ifLoad);
	}

	[Fact]
	public void TheFirstLaunchIsRememberedAndANewRoundMakesAdsAvailable()
	{
		Build();
		Gameplay game = Build();
		Assert.Equal(1, Count("DIALOG"));
		Assert.True(PlayerPrefs.HasKey("TanCh"));

		AdScript._advertIsAvailable = false;
		game.Ads.gameObject.SetActive(false);
		MagnetoScript.OnGameStart(game.Magneto);
		Assert.False(AdScript._advertIsAvailable);
		game.Ads.gameObject.SetActive(true);
		MagnetoScript.OnGameStart(game.Magneto);
		Assert.True(AdScript._advertIsAvailable);
	}

	[Fact]
	public void TheAdPanelStartsWithThePlatformsIdAndWaitsForAReadyAd()
	{
		Application.platform = RuntimePlatform.IPhonePlayer;
		Gameplay game = Build();
		Assert.Contains("Advertisement.Initialize IOS_GAME_ID", Log);

		Engine.Set(game.AdPanel, "enableTestMode", false);
		Advertisement.isInitialized = false;
		Engine.Step(40);
		Assert.False(AdMockScript.IsAdvertAvailable);
		Advertisement.isInitialized = true;
		Engine.Step(40);
		Assert.True(AdMockScript.IsAdvertAvailable);
	}

	[Fact]
	public void TheAdPanelShowsOneButtonAndRewardsOnlyWhenAsked()
	{
		Gameplay game = Build();
		Assert.Equal(0f, game.AdGroup.alpha);
		Assert.True(AdMockScript.IsAdvertAvailable);

		game.AdPanel.Show(1);
		Assert.Equal(1, Count("Advertisement.Show rewardedVideo"));
		Assert.False(game.AdButtons[0].activeSelf);
		Assert.True(game.AdButtons[1].activeSelf);
		Assert.Equal(0f, game.AdGroup.alpha);
		Assert.False(game.AdGroup.blocksRaycasts);
		Assert.Equal(0, GameStateSingleton.Instance.TotalCoins);

		game.AdPanel.RevardAfterAds();
		game.AdPanel.Show(0);
		Assert.True(game.AdButtons[0].activeSelf);
		Assert.Equal(50, GameStateSingleton.Instance.TotalCoins);
		game.AdPanel.Show(0);
		Assert.Equal(50, GameStateSingleton.Instance.TotalCoins);

		// A failed ad hides the panel and pays nothing.
		game.AdPanel.RevardAfterAds();
		Advertisement.isInitialized = false;
		game.AdPanel.Show(1);
		Assert.Equal(50, GameStateSingleton.Instance.TotalCoins);
		Assert.Equal(0f, game.AdGroup.alpha);

		Advertisement.isSupported = false;
		game.AdPanel.Show(0);
		Assert.Equal(4, Count("Advertisement.Show rewardedVideo"));
		Assert.True(game.AdButtons[1].activeSelf);
	}
}
