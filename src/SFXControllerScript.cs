using UnityEngine;

/// <summary>
/// Plays the game's sounds by the name of their object.
/// </summary>
public class SFXControllerScript : MonoBehaviour
{
	public static SFXControllerScript Instance;

	[SerializeField]
	private AudioSource[] _sounds;

	private void Awake()
	{
		Instance = this;
	}

	public void Play(string soundName)
	{
		for (int i = 0; i < _sounds.Length; i++)
		{
			if (_sounds[i].name == soundName)
			{
				_sounds[i].Play();
			}
		}
	}

	public void Pause()
	{
		for (int i = 0; i < _sounds.Length; i++)
		{
			_sounds[i].Pause();
		}
	}

	/// <summary>
	/// Resumes what Pause stopped.
	/// </summary>
	public void Resume()
	{
		for (int i = 0; i < _sounds.Length; i++)
		{
			_sounds[i].UnPause();
		}
	}
}
