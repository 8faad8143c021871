using UnityEngine;

public class EndGameScript : MonoBehaviour
{
	/// <summary>
	/// The coins of the last round.
	/// </summary>
	public static int getCoins;
}
