/*
 * Plays the player's part from a script. Scenes builds each scene's objects, Engine.Step advances
 * frames so their scripts run, and the game's static event delegates are invoked directly in the
 * order a round raises them. Results are read back from the returned Menu and Gameplay objects and
 * from GameStateSingleton. Both rounds reuse one gameplay scene and one magneto, so the second
 * round's log shows the best distance the first left in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: does the engine's part of running the game. It loads the menu, enters past the
/// splash, taps the front ball to play, then plays rounds in the gameplay scene, raising what the
/// rest of the game would raise, and prints what each step shows. Nothing here is paid for.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Menu menu = Scenes.BuildMenu();
		Engine.Step(5);
		Debug.Log("== menu: music muted " + menu.Music.mute);
		ShowMenu(menu);

		menu.Splash.Enter();
		Debug.Log("== entered: splash gone " + !menu.Splash + ", music muted " + menu.Music.mute);

		Scenes.Turn(menu, 1);
		Engine.Step(5);
		Debug.Log("== carousel turned");
		ShowMenu(menu);
		Scenes.Turn(menu, 0);
		Engine.Step(5);

		Transform front = menu.Carousel.CurrentSelectedAvatar;
		// SendMessage reaches TapAvatarScript's private OnMouseUpAsButton, which raises
		// OnTapAvatar with this ball as a real tap would.
		front.gameObject.SendMessage("OnMouseUpAsButton");
		Debug.Log("== tapped " + front.name + ": Roseta " + menu.Carousel.Roseta.lastTrigger + ", current avatar " + GameStateSingleton.Instance.GetCurrentAvatar() + ", buttons " + menu.Carousel.BuyButton.gameObject.activeSelf + "/" + menu.Carousel.SelectButton.gameObject.activeSelf);
		int frames = 0;
		// Main never loads the gameplay scene itself, so frames are stepped until a script run by
		// Engine.Step switches to it.
		while (SceneManager.GetActiveScene().name != "gameplay")
		{
			Engine.Step();
			frames++;
		}
		// With deltaTime fixed at 1/64, a switch after 96 frames prints as 1.5 s.
		Debug.Log("== scene " + SceneManager.GetActiveScene().name + " after " + frames + " frames (" + frames * Time.deltaTime + " s)");

		Gameplay game = Scenes.BuildGameplay();
		Engine.Step();
		for (int round = 1; round <= 2; round++)
		{
			Debug.Log("== round " + round + ", best " + GameStateSingleton.Instance.BestDistance);
			// The view goes back to the origin each round, so both rounds cover the same path.
			game.Magneto.View.position = Vector3.zero;
			MagnetoScript.OnPreStart(game.Magneto);
			ShowEffect(game);
			MagnetoScript.OnGameStart(game.Magneto);
			TutorialScript.OnTutorialFinished();
			ShowMarker(game);
			DirectionBlockScript.OnBlockRespawned(game.Corner);
			Debug.Log("corner block respawned at " + game.Corner.transform.position);
			ShowMarker(game);
			// At 10 units per second for 128 frames of 1/64 s, the view moves 20 along z, from the
			// origin to the corner block at (0, 0, 20).
			Move(game, new Vector3(0f, 0f, 10f), 128);
			DirectionBlockScript.OnDirectionBlockTriggered(game.Corner);
			Debug.Log("corner block triggered, turning " + game.Corner.Direction);
			// Then 64 frames at -10 along x add one second's travel, ending at (-10, 0, 20).
			Move(game, new Vector3(-10f, 0f, 0f), 64);
			MagnetoScript.OnGameOver(game.Magneto);
			Debug.Log("game over: current " + GameStateSingleton.Instance.CurrentDistance + ", best " + GameStateSingleton.Instance.BestDistance);
			ResultScript.OnResultShow();
			Debug.Log("result screen:");
			ShowEffect(game);
		}
	}

	private static void ShowMenu(Menu menu)
	{
		Debug.Log("front ball " + menu.Carousel.CurrentSelectedAvatar.name + ": name \"" + menu.Name.text + "\", price \"" + menu.Price.text + "\", Buy " + menu.Carousel.BuyButton.gameObject.activeSelf + ", Select " + menu.Carousel.SelectButton.gameObject.activeSelf);
		foreach (Transform ball in menu.Balls)
		{
			// SelectorScript.AttachTo parents the selector to a ball, so its parent marks the
			// chosen ball.
			Debug.Log("  ball " + ball.name + ": shader " + ball.GetComponent<MeshRenderer>().material.shader.name + ", scale " + ball.localScale.x.ToString("F2") + (menu.Selector.parent == ball ? ", selected" : ""));
		}
	}

	private static void ShowEffect(Gameplay game)
	{
		Debug.Log("effect of " + GameStateSingleton.Instance.GetCurrentAvatar() + ": rain " + game.Rain.isPlaying + ", snow " + game.Snow.isPlaying + ", scene light " + game.SceneLight.enabled + ", magneto light " + game.MagnetoLight.enabled + ", noise " + game.Noise.enabled + ", fog " + RenderSettings.fog + ", background " + game.Camera.backgroundColor + ", road " + game.Materials[0].mainTexture.name);
	}

	private static void ShowMarker(Gameplay game)
	{
		Debug.Log("best-score marker " + (game.MarkerRenderers[0].enabled ? "shown" : "hidden") + " at " + game.Marker.transform.position);
	}

	/// <summary>
	/// Moves the magneto's view by speed per second for the given frames, as the magneto would.
	/// </summary>
	private static void Move(Gameplay game, Vector3 speed, int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			// The position moves before the frame is stepped, so scripts running in that frame see
			// the new position.
			game.Magneto.View.position = game.Magneto.View.position + speed * Time.deltaTime;
			Engine.Step();
		}
		Debug.Log("magneto at " + game.Magneto.View.position + ", current distance " + GameStateSingleton.Instance.CurrentDistance);
	}
}
