/*
 * A static event that the host raises after each round's game over.
 */
using UnityEngine;

public class ResultScript : MonoBehaviour
{
	public delegate void ResultHandler();
	public static ResultHandler OnResultShow = delegate {};
}
