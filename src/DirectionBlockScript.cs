using UnityEngine;

/// <summary>
/// A track block that sets the direction the track runs on from it.
/// </summary>
public class DirectionBlockScript : MonoBehaviour
{
	public delegate void BlockHandler(DirectionBlockScript block);
	public static BlockHandler OnBlockRespawned = delegate {};
	public static BlockHandler OnDirectionBlockTriggered = delegate {};

	[SerializeField]
	private BlockDirection _direction;

	public BlockDirection Direction
	{
		get { return _direction; }
	}
}
