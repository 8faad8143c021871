using UnityEngine;

public class IAPpay : MonoBehaviour
{
	public static IAPpay iPay;

	private void Awake()
	{
		iPay = this;
	}

	/// <summary>
	/// Hands the paid avatar to the carousel.
	/// </summary>
	public void GetCharacter()
	{
		CharacterActivation.CA.Buy("magic");
	}
}
