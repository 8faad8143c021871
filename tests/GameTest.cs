using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene with fresh saves and the scripts' static state as at launch,
/// and reads what the game and the stand-ins write to the console.
/// </summary>
public abstract class GameTest
{
	private readonly StringWriter _log = new StringWriter();

	protected GameTest()
	{
		SceneManager.LoadScene(string.Empty);
		PlayerPrefs.DeleteAll();
		Application.platform = RuntimePlatform.LinuxPlayer;
		Advertisement.isSupported = true;
		Advertisement.isInitialized = false;
		Plugin_Qin.VideoAdReady = string.Empty;
		AdScript.adnum = 0;
		SmallContinueScript._canShowContinue = false;
		StartGame.enter = false;
		UserInfo.IsEnable = false;
		Console.SetOut(_log);
	}

	protected string Log
	{
		get { return _log.ToString(); }
	}

	protected int Count(string text)
	{
		return Log.Split(text).Length - 1;
	}
}
