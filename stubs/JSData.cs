// Stand-in for the channel SDK (Assets.Plugins.JSDataSDK), not the SDK: its calls are logged, and
// exit() quits the game.
using UnityEngine;

namespace Assets.Plugins.JSDataSDK
{
	public class JSData
	{
		public static JSData inst = new JSData();
		public static bool isStart;

		public void onallInit()
		{
			Debug.Log("JSData.onallInit");
		}

		public void onstop()
		{
			Debug.Log("JSData.onstop");
		}

		public void exit()
		{
			Debug.Log("JSData.exit");
			Application.Quit();
		}
	}
}
