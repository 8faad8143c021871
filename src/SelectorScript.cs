using UnityEngine;

public class SelectorScript : MonoBehaviour
{
	/// <summary>
	/// Moves the selector onto the centre of the given ball, which it then follows.
	/// </summary>
	public void AttachTo(Transform avatar)
	{
		transform.SetParent(avatar);
		transform.localPosition = Vector3.zero;
	}
}
