using UnityEngine;

/// <summary>
/// The player's saved state: best distance, coins, bought avatars and the current avatar live in
/// PlayerPrefs; the round's distance in memory. The starter "chicken" is current until another is
/// chosen, and counts as bought.
/// </summary>
public class GameStateSingleton
{
	private const string StarterAvatar = "chicken";

	private static GameStateSingleton _instance;

	private float _currentDistance;

	public static GameStateSingleton Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new GameStateSingleton();
			}
			return _instance;
		}
	}

	public float BestDistance
	{
		get { return PlayerPrefs.GetFloat("BestDistance", 0f); }
		set { PlayerPrefs.SetFloat("BestDistance", value); }
	}

	public float CurrentDistance
	{
		get { return _currentDistance; }
		set { _currentDistance = value; }
	}

	public int TotalCoins
	{
		get { return PlayerPrefs.GetInt("TotalCoins", 0); }
		set { PlayerPrefs.SetInt("TotalCoins", value); }
	}

	public bool IsAvatarBought(string id)
	{
		return id == StarterAvatar || PlayerPrefs.GetInt("Avatar_" + id, 0) == 1;
	}

	public void BuyAvatar(string id)
	{
		PlayerPrefs.SetInt("Avatar_" + id, 1);
	}

	public string GetCurrentAvatar()
	{
		return PlayerPrefs.GetString("CurrentAvatar", StarterAvatar);
	}

	public void SetCurrentAvatar(string id)
	{
		PlayerPrefs.SetString("CurrentAvatar", id);
	}
}
