using UnityEngine;

public class PurchaserScript : MonoBehaviour
{
	/// <summary>
	/// Buys the front avatar for the price on its label ("金币*200" costs 200) when the coins cover
	/// it; otherwise nothing is bought.
	/// </summary>
	public void Buy()
	{
		string price = CharacterActivation._pricetext;
		int cost = int.Parse(price.Substring(price.IndexOf('*') + 1));

		if (GameStateSingleton.Instance.TotalCoins >= cost)
		{
			GameStateSingleton.Instance.TotalCoins -= cost;
			CharacterActivation.CA.Buy();
		}
	}
}
