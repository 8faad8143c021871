/*
 * A static prize event that starts as an empty delegate, so it can be raised before anyone
 * subscribes.
 */
using UnityEngine;

public class PrizePanelAvatar : MonoBehaviour
{
	public delegate void PrizeHandler();
	public static PrizeHandler OnInitPrizeHandler = delegate {};
}
