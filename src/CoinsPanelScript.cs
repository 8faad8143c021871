using UnityEngine;

public class CoinsPanelScript : MonoBehaviour
{
	public delegate void GiftHandler();
	public static GiftHandler OnInitGiftAnimation = delegate {};

	[SerializeField]
	private int _giftCoins = 50;

	/// <summary>
	/// The reward for a watched ad: the gift's coins are added and the gift animation starts.
	/// </summary>
	public void InitAnimationAfterAd()
	{
		GameStateSingleton.Instance.TotalCoins += _giftCoins;
		OnInitGiftAnimation();
	}
}
