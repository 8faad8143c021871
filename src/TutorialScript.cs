/*
 * A static event that the host raises each round right after the game starts.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour
{
	public delegate void TutorialHandler();
	public static TutorialHandler OnTutorialFinished = delegate {};
}
