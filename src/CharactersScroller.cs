/*
 * Holds the carousel's radius, 5 by default, on which Scenes places the balls.
 */
using UnityEngine;

public class CharactersScroller : MonoBehaviour
{
	[SerializeField]
	private float _rotatorRadius = 5f;

	public float RotatorRadius
	{
		get { return _rotatorRadius; }
	}
}
