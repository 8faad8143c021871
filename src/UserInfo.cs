using UnityEngine;

public class UserInfo : MonoBehaviour
{
	/// <summary>
	/// Set once the analytics have started, so later scenes do not start them again.
	/// </summary>
	public static bool IsEnable;
}
