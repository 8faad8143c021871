/*
 * A static skip-continue event plus a static flag shared by all callers.
 */
using UnityEngine;

public class SmallContinueScript : MonoBehaviour
{
	public delegate void ContinueHandler();
	public static ContinueHandler OnGameContinueSkipped = delegate {};

	public static bool _canShowContinue;
}
