/*
 * Checks start-up through the shared GameTest harness. Scenes builds the scenes, Engine advances
 * frames and presses keys, and results are read from the Log by counting lines. The tests cover
 * the splash and the music, the one-time analytics start and account, the setters and events that
 * only work after the account exists, and the Escape path to quitting on Android.
 */
using System;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void TheSplashMutesTheMusicUntilEnter()
	{
		Menu menu = Scenes.BuildMenu();
		Engine.Step();
		Assert.True(menu.Music.mute);

		menu.Splash.Enter();
		// The second Enter, on a splash already dismissed, must not log onallInit again.
		menu.Splash.Enter();

		Assert.False(menu.Splash);
		Assert.False(menu.Music.mute);
		Assert.Equal(1, Count("JSData.onallInit"));

		// A menu built later in the same test starts unmuted and without a splash, so the
		// dismissal outlives the first menu.
		Menu again = Scenes.BuildMenu();
		Engine.Step();
		Assert.False(again.Splash);
		Assert.False(again.Music.mute);
	}

	[Fact]
	public void TheAnalyticsStartOnceWithTheDevicesAccount()
	{
		Menu menu = Scenes.BuildMenu();
		// Building gameplay after the menu must not start the analytics or set the account a
		// second time.
		Scenes.BuildGameplay();

		Assert.Equal(1, Count("TalkingData OnStart YOUR_TALKINGDATA_APP_ID, HUAWEI"));
		Assert.Equal(1, Count("TalkingData SetAccount " + Environment.MachineName));
		Assert.Same(menu.Analytics, TDData.instance);
	}

	[Fact]
	public void TheAccountSettersWorkOnceTheAccountIsMadeAndTheEventsAreSent()
	{
		TDData data = Scenes.BuildMenu().Analytics;
		// Before setAccount these calls log nothing. setAccountType and setAge are each called
		// twice, yet the loop below expects their lines only once.
		data.setAccountType();
		data.setAge();
		Assert.DoesNotContain("SetAccountType", Log);

		data.setAccount();
		data.setAccountType();
		data.setAccountName();
		data.setLevel();
		data.setGender();
		data.setAge();
		data.setGameServer();
		data.onChargeRequest();
		data.onChargeSuccess();
		data.onReward();
		data.onPurchase();
		data.onUse();
		data.onBegin();
		data.onCompleted();
		data.onFailed();

		// Each setter and event logs one line with fixed values. An empty value leaves the line
		// ending in a space.
		foreach (string line in new[] { "SetAccountType ND91", "SetAccountName ", "SetLevel 1", "SetGender MALE", "SetAge 1", "SetGameServer ", "OnChargeRequest 订单号order01, iap, 10, CH, 10, PT", "OnChargeSuccess ", "OnReward 0.2", "OnPurchase dd, 1, 0.2", "OnUse ss, 1", "OnBegin 1222", "OnCompleted 1234", "OnFailed dsdd, ddd" })
		{
			Assert.Equal(1, Count("TalkingData " + line));
		}
	}

	[Fact]
	public void OnThePhoneEscapeInTheGameplayEndsTheAnalyticsAndExits()
	{
		// Off the phone platform, Escape in gameplay does not exit.
		Scenes.BuildGameplay();
		Engine.Press(KeyCode.Escape);
		Engine.Step();
		Assert.DoesNotContain("JSData.exit", Log);

		// On Android, Escape in the menu still does not exit; only the gameplay scene exits.
		Application.platform = RuntimePlatform.Android;
		Scenes.BuildMenu();
		Engine.Press(KeyCode.Escape);
		Engine.Step();
		Assert.DoesNotContain("JSData.exit", Log);

		Scenes.BuildGameplay();
		// The Menu key logs onstop but must not end the analytics session.
		Engine.Press(KeyCode.Menu);
		Engine.Step();
		Assert.Equal(1, Count("JSData.onstop"));
		Assert.DoesNotContain("TalkingData OnEnd", Log);
		Engine.Press(KeyCode.Escape);
		Engine.Step();
		Assert.Contains("JSData.exit", Log);
		Assert.Contains("Application.Quit", Log);
		// Once for Escape, once more as the game quits.
		Assert.Equal(2, Count("TalkingData OnEnd"));
	}
}
