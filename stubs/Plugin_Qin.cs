// Stand-in for the native video-ad plugin, not the plugin: no video plays. VideoAdReady stays empty
// until the plugin has a video ("1"); the plugin's answers are calls of AdScript's public callbacks
// (ShowRewardedAd, AD_over, AD_die, NoInter), which its native side makes by name.
using UnityEngine;

public class Plugin_Qin
{
	public static string VideoAdReady = string.Empty;
	public static Plugin_Qin Instance = new Plugin_Qin();

	public void ShowVideo()
	{
		Debug.Log("Plugin_Qin.ShowVideo: the video shows");
	}
}
