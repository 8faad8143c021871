using UnityEngine;

/// <summary>
/// An obstacle, spawned while the score lies between its two bounds.
/// </summary>
public class AObstacleScript : AObjectScript
{
	public int minPointsToSpawn;
	public int maxPointsToSpawn;

	[SerializeField]
	private float _size;

	public float Size
	{
		get { return _size; }
	}

	public bool IsEnabled
	{
		get { return gameObject.activeSelf; }
	}

	public void Despawn()
	{
		gameObject.SetActive(false);
	}
}
