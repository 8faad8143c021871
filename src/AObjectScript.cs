using UnityEngine;

/// <summary>
/// An object that the pools hand out onto the track.
/// </summary>
public abstract class AObjectScript : MonoBehaviour
{
	[SerializeField]
	private float _height;

	public float Height
	{
		get { return _height; }
	}
}
