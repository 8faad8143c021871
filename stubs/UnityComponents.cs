// Stand-in for the Unity engine's components and services (UnityEngine, UnityEngine.UI,
// UnityEngine.SceneManagement, UnityEngine.Events, the standard assets' NoiseAndScratches): plain
// state that nothing renders or plays, the console for Debug, memory for PlayerPrefs, and a log line
// for Social's Game Center reports.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
	}

	public class Texture2D : Object
	{
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture2D mainTexture;

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			mainTexture = source.mainTexture;
		}
	}

	public class MeshRenderer : Behaviour
	{
		public Material material;
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor;
	}

	public class Light : Behaviour
	{
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		private bool _paused;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			_paused = false;
		}

		public void Pause()
		{
			_paused = isPlaying;
			isPlaying = false;
		}

		public void UnPause()
		{
			isPlaying |= _paused;
			_paused = false;
		}
	}

	public class Animator : Behaviour
	{
		public string lastTrigger { get; private set; }

		public void SetTrigger(string name)
		{
			lastTrigger = name;
		}
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha = 1f;
		public bool interactable = true;
		public bool blocksRaycasts = true;
	}

	public static class RenderSettings
	{
		public static Color ambientSkyColor;
		public static Color ambientEquatorColor;
		public static bool fog;
	}

	public static class Time
	{
		public static float time { get; internal set; }

		/// <summary>
		/// Fixed at 1/64 s per frame, unlike Unity, where deltaTime is the measured time of the
		/// last frame.
		/// </summary>
		public static float deltaTime { get { return 1f / 64f; } }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> _values = new Dictionary<string, object>();

		public static bool HasKey(string key)
		{
			return _values.ContainsKey(key);
		}

		public static void SetString(string key, string value)
		{
			_values[key] = value;
		}

		public static string GetString(string key, string defaultValue)
		{
			return Get(key, defaultValue);
		}

		public static void SetInt(string key, int value)
		{
			_values[key] = value;
		}

		public static int GetInt(string key, int defaultValue)
		{
			return Get(key, defaultValue);
		}

		public static void SetFloat(string key, float value)
		{
			_values[key] = value;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			return Get(key, defaultValue);
		}

		public static void DeleteAll()
		{
			_values.Clear();
		}

		private static T Get<T>(string key, T defaultValue)
		{
			object value;
			return _values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		Android,
		IPhonePlayer
	}

	public static class Application
	{
		// The host sets it, to Android for the phone.
		public static RuntimePlatform platform;

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			foreach (MonoBehaviour behaviour in Engine.Behaviours())
				behaviour.Call("OnApplicationQuit");
		}
	}

	public enum KeyCode
	{
		None,
		Escape,
		Menu
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return key == Engine._key;
		}
	}

	// Game Center is not on this machine: each report is only logged.
	public static class Social
	{
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			// The callback is never called here, unlike Unity, which calls it with whether the
			// report succeeded.
			Debug.Log("Social.ReportProgress " + achievementID + " " + progress);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
		public Color color;
	}

	public class Button : Behaviour
	{
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		private static string _activeScene = string.Empty;

		public static Scene GetActiveScene()
		{
			return new Scene { name = _activeScene };
		}

		// The current scene's objects are destroyed; the host then builds the new scene's objects.
		public static void LoadScene(string sceneName)
		{
			// Objects are destroyed and the active scene renamed at once, unlike Unity, where
			// LoadScene completes in the next frame.
			foreach (GameObject gameObject in Engine._objects.ToArray())
			{
				if (gameObject && gameObject.transform.parent == null)
					Object.Destroy(gameObject);
			}
			_activeScene = sceneName;
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
}

namespace UnityStandardAssets.ImageEffects
{
	public class NoiseAndScratches : UnityEngine.MonoBehaviour
	{
	}
}
