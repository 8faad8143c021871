using UnityEngine;

/// <summary>
/// The player's ball: the round raises its pre-start, start and game-over events, and View is the
/// part that moves along the track.
/// </summary>
public class MagnetoScript : MonoBehaviour
{
	public delegate void MagnetoHandler(MagnetoScript magneto);
	public static MagnetoHandler OnPreStart = delegate {};
	public static MagnetoHandler OnGameStart = delegate {};
	public static MagnetoHandler OnGameOver = delegate {};

	[SerializeField]
	private Transform _view;

	public Transform View
	{
		get { return _view; }
	}
}
