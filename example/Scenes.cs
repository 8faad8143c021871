/*
 * Builds the menu and gameplay scenes in code rather than from scene files. Each build first calls
 * SceneManager.LoadScene, which destroys every parentless object, so the new root must be made
 * afterwards or it would be destroyed too. Root makes that root inactive, Add hangs each object
 * under it, and Engine.Set hands named private fields their values. The root is activated only
 * once everything is wired. The tables Ids, Textured and Effects are read by index, so one index
 * across all of them describes one avatar.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The menu scene's objects that the host looks at.
/// </summary>
public class Menu
{
	public StartGame Splash;
	public AudioSource Music;
	public TDData Analytics;
	public CharacterActivation Carousel;
	public Transform Selector;
	public Text Name;
	public Text Price;
	public List<Transform> Balls = new List<Transform>();
}

/// <summary>
/// The gameplay scene's objects that the host looks at.
/// </summary>
public class Gameplay
{
	public TDData Analytics;
	public MagnetoScript Magneto;
	public DirectionBlockScript Corner;
	public BestScoreScript Marker;
	public MeshRenderer[] MarkerRenderers;
	public Camera Camera;
	public ParticleSystem Rain;
	public ParticleSystem Snow;
	public Light SceneLight;
	public Light MagnetoLight;
	public NoiseAndScratches Noise;
	public Material[] Materials;
	public AudioSource[] Sounds;
	public AdScript Ads;
	public AdMockScript AdPanel;
	public CanvasGroup AdGroup;
	public GameObject[] AdButtons;
	public GameObject AdCoins;
	public GameObject AdOver;
	public GameObject NoInter;
	public Text CoinsNum;
	public Text BlinkText;
	public CandyRandomPosition Candy;
	public Transform CandyView;
}

/// <summary>
/// Does the engine's part of loading a scene, as its scene file would: the old scene's objects go,
/// the new ones are made under an inactive root, get their components and fields, and the root is
/// activated.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// One instance per shader, shared by every material made here; the host prints shader names to
	/// show which shader the carousel gave each ball.
	/// </summary>
	public static readonly Shader Standard = new Shader { name = "Standard" };
	public static readonly Shader Colored = new Shader { name = "Colored" };
	public static readonly Shader Grayscale = new Shader { name = "Grayscale" };

	// The first five are the carousel's balls; "magic" is the paid avatar.
	private static readonly string[] Ids = { "chicken", "sun", "footy", "magic", "bowly", "tenny", "volly", "pitchy", "snooky" };
	/// <summary>
	/// Its length, five, sets how many balls the carousel gets; a false entry leaves that ball's
	/// material with no texture.
	/// </summary>
	private static readonly bool[] Textured = { true, true, false, true, false };
	/// <summary>
	/// AvatarList reads this by the same index as Ids, so both arrays must keep nine entries in the
	/// same order: chicken gets None, snooky GrayScale.
	/// </summary>
	private static readonly CharacterEffect.Effect[] Effects =
	{
		CharacterEffect.Effect.None, CharacterEffect.Effect.SadNovember, CharacterEffect.Effect.Football,
		CharacterEffect.Effect.ScaryNight, CharacterEffect.Effect.Bowling, CharacterEffect.Effect.MeryChristmas,
		CharacterEffect.Effect.OldMovie, CharacterEffect.Effect.SwimmingPool, CharacterEffect.Effect.GrayScale
	};
	/// <summary>
	/// All twelve become textures keyed by their name; only the first three, Road, Corner and
	/// Bridge, also name the road materials.
	/// </summary>
	private static readonly string[] TextureNames =
	{
		"Road", "Corner", "Bridge", "SoccerRoad", "SoccerCorner", "SoccerBridge", "SwimmingPoolRoad",
		"SwimmingPoolCorner", "SwimmingpoolBridge", "BowlRoad", "BowlCorner", "BowlBridge"
	};

	public static Menu BuildMenu()
	{
		// Must come before Root below, because loading destroys every parentless object and the
		// new root would be one.
		SceneManager.LoadScene("menu");
		Menu menu = new Menu();
		Transform root = Root("menu");
		AudioSource[] sounds = Sounds(root);
		menu.Music = Add<AudioSource>(root, "music");
		menu.Splash = Add<StartGame>(root, "splash");
		// The splash's go field holds the music object, whose mute flag Program checks before and
		// after entering.
		menu.Splash.go = menu.Music.gameObject;
		menu.Analytics = Add<TDData>(root, "analytics");
		Add<IAPpay>(root, "iap");
		menu.Name = Add<Text>(root, "name");
		menu.Price = Add<Text>(root, "price");
		SelectorScript selector = Add<SelectorScript>(root, "selector");
		menu.Selector = selector.transform;

		CharactersScroller scroller = Add<CharactersScroller>(root, "carousel");
		// The carousel logic sits on the scroller's own object, whose rotation Turn sets and under
		// which the balls are placed.
		CharacterActivation carousel = scroller.gameObject.AddComponent<CharacterActivation>();
		Engine.Set(carousel, "_coloredShader", Colored);
		Engine.Set(carousel, "_grayscaleShader", Grayscale);
		Engine.Set(carousel, "_selector", selector);
		// Each call makes a fresh AvatarData under this root, so each scene has its own list.
		Engine.Set(carousel, "_avatar", AvatarList(root));
		Engine.Set(carousel, "_name", menu.Name);
		Engine.Set(carousel, "_price", menu.Price);
		Engine.Set(carousel, "_purchaser", Add<PurchaserScript>(root, "purchaser"));
		carousel.BuyButton = Add<Button>(root, "buy");
		carousel.SelectButton = Add<Button>(root, "select");
		carousel.Roseta = Add<Animator>(root, "roseta");
		GameObject vignette = new GameObject("vignette");
		carousel.LoaderVigniete = vignette.AddComponent<RectTransform>();
		carousel.LoaderVigniete.SetParent(root);
		menu.Carousel = carousel;

		// The balls stand on the circle, 72 degrees apart, "chicken" at the front point (0, 0, -R).
		for (int i = 0; i < Textured.Length; i++)
		{
			// The ball's object is named by its id, which is the key AvatarData uses for it.
			MeshRenderer ball = Add<MeshRenderer>(carousel.transform, Ids[i]);
			ball.material = new Material(Standard) { mainTexture = Textured[i] ? new Texture2D { name = Ids[i] } : null };
			Quaternion place = Quaternion.Euler(0f, -72f * i, 0f);
			// Ball i is turned -72·i degrees about y. For sun, i = 1 with the default radius 5,
			// (0, 0, -5) turns to about (4.76, 0, -1.55), and Turn(menu, 1) later brings it back
			// to the front.
			ball.transform.localPosition = place * new Vector3(0f, 0f, -scroller.RotatorRadius);
			ball.gameObject.AddComponent<AudioSource>();
			ball.gameObject.AddComponent<CharacterAvatar>();
			ball.gameObject.AddComponent<TapAvatarScript>();
			menu.Balls.Add(ball.transform);
		}

		root.gameObject.SetActive(true);
		return menu;
	}

	/// <summary>
	/// Turns the carousel so that ball i stands at the front, as the player's swipe would.
	/// </summary>
	public static void Turn(Menu menu, int i)
	{
		// Sets the rotation outright rather than adding to it, so Turn(menu, 0) restores the
		// starting layout whatever was turned before.
		menu.Carousel.transform.rotation = Quaternion.Euler(0f, 72f * i, 0f);
	}

	public static Gameplay BuildGameplay()
	{
		// Passes the menu's root to Object.Destroy before the gameplay root exists, so the new
		// root survives.
		SceneManager.LoadScene("gameplay");
		Gameplay game = new Gameplay();
		Transform root = Root("gameplay");
		game.Sounds = Sounds(root);
		game.Analytics = Add<TDData>(root, "analytics");

		game.Magneto = Add<MagnetoScript>(root, "magneto");
		Engine.Set(game.Magneto, "_view", Add<Transform>(game.Magneto.transform, "view"));
		game.Corner = Add<DirectionBlockScript>(root, "corner");
		// Twenty units along z, where Program's first 128-frame move brings the magneto's view.
		game.Corner.transform.position = new Vector3(0f, 0f, 20f);
		Engine.Set(game.Corner, "_direction", BlockDirection.LEFT);
		game.Marker = Add<BestScoreScript>(root, "best score");
		game.MarkerRenderers = new[] { Add<MeshRenderer>(game.Marker.transform, "line"), Add<MeshRenderer>(game.Marker.transform, "flag") };
		Engine.Set(game.Marker, "_renderers", game.MarkerRenderers);

		// RenderSettings is static and outside the root, so loading a scene does not reset it;
		// these lines give each gameplay build the same starting lighting and fog.
		RenderSettings.ambientSkyColor = new Color(.6f, .7f, .9f);
		RenderSettings.ambientEquatorColor = new Color(.5f, .5f, .6f);
		RenderSettings.fog = true;
		CharacterEffect effect = Add<CharacterEffect>(root, "effects");
		game.Camera = Add<Camera>(root, "camera");
		game.Camera.backgroundColor = new Color(.4f, .7f, 1f);
		game.Rain = Add<ParticleSystem>(root, "rain");
		game.Snow = Add<ParticleSystem>(root, "snow");
		game.SceneLight = Add<Light>(root, "lights");
		game.MagnetoLight = Add<Light>(game.Magneto.transform, "magneto light");
		// The magneto light and the noise both start disabled, so ShowEffect reports false for
		// them unless a script turns them on.
		game.MagnetoLight.enabled = false;
		game.Noise = game.Camera.gameObject.AddComponent<NoiseAndScratches>();
		game.Noise.enabled = false;
		List<CharacterEffect.TexturesEffect> textures = new List<CharacterEffect.TexturesEffect>();
		foreach (string textureName in TextureNames)
		{
			textures.Add(new CharacterEffect.TexturesEffect { _textureName = textureName, _texture = new Texture2D { name = textureName } });
		}
		List<CharacterEffect.MaterialsEffect> materials = new List<CharacterEffect.MaterialsEffect>();
		game.Materials = new Material[3];
		for (int i = 0; i < 3; i++)
		{
			// Each road material starts with the texture at the same index, so Road gets Road,
			// Corner gets Corner and Bridge gets Bridge.
			game.Materials[i] = new Material(Standard) { name = TextureNames[i], mainTexture = textures[i]._texture };
			materials.Add(new CharacterEffect.MaterialsEffect { _materialName = TextureNames[i], _material = game.Materials[i] });
		}
		Engine.Set(effect, "_avatar", AvatarList(root));
		Engine.Set(effect, "_mainCamera", game.Camera);
		Engine.Set(effect, "_rain", game.Rain);
		Engine.Set(effect, "_snow", game.Snow);
		Engine.Set(effect, "_lightsOnScene", game.SceneLight.gameObject);
		Engine.Set(effect, "_magnetoLight", game.MagnetoLight);
		Engine.Set(effect, "_screenNoise", game.Noise);
		Engine.Set(effect, "_textures", textures);
		Engine.Set(effect, "_materials", materials);

		CoinsPanelScript coinsPanel = Add<CoinsPanelScript>(root, "coins panel");
		game.Ads = Add<AdScript>(root, "ads");
		game.AdCoins = Panel(root, "ad coins");
		game.AdOver = Panel(root, "ad over");
		game.NoInter = Panel(root, "no inter");
		game.CoinsNum = Add<Text>(game.AdCoins.transform, "coins");
		Engine.Set(game.Ads, "_coinsScript", coinsPanel);
		Engine.Set(game.Ads, "_adCions", game.AdCoins);
		Engine.Set(game.Ads, "_adOver", game.AdOver);
		Engine.Set(game.Ads, "_noInter", game.NoInter);
		Engine.Set(game.Ads, "_coinsNum", game.CoinsNum);
		game.AdGroup = Add<CanvasGroup>(root, "ad panel");
		game.AdPanel = game.AdGroup.gameObject.AddComponent<AdMockScript>();
		// Two inactive children of the ad panel, continue first, then coins.
		game.AdButtons = new[] { Panel(game.AdGroup.transform, "continue"), Panel(game.AdGroup.transform, "coins") };
		Engine.Set(game.AdPanel, "_group", game.AdGroup);
		Engine.Set(game.AdPanel, "_buttons", game.AdButtons);
		Engine.Set(game.AdPanel, "_uiScript", Add<ContinueUIScript>(root, "continue ui"));
		Engine.Set(game.AdPanel, "_coinsScript", coinsPanel);
		Engine.Set(game.AdPanel, "iosGameId", "IOS_GAME_ID");
		Engine.Set(game.AdPanel, "androidGameId", "ANDROID_GAME_ID");

		game.BlinkText = Add<Text>(root, "tap to start");
		game.BlinkText.gameObject.AddComponent<Blink>();
		game.Candy = Add<CandyRandomPosition>(root, "candy");
		game.CandyView = Add<Transform>(game.Candy.transform, "candy view");
		game.CandyView.localPosition = new Vector3(0f, 1f, 0f);
		Engine.Set(game.Candy, "_candy", game.CandyView);

		root.gameObject.SetActive(true);
		return game;
	}

	/// <summary>
	/// Makes a child object with one component (its Transform for T = Transform).
	/// </summary>
	public static T Add<T>(Transform parent, string name) where T : Component, new()
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.SetParent(parent);
		// Every GameObject already has a Transform and cannot take a second, so for T = Transform
		// the existing one is returned; any other T is added.
		return gameObject.GetComponent<T>() ?? gameObject.AddComponent<T>();
	}

	private static Transform Root(string name)
	{
		GameObject root = new GameObject(name);
		// Inactive from the start, so nothing under it runs until the builder activates it at the
		// end.
		root.SetActive(false);
		return root.transform;
	}

	private static GameObject Panel(Transform parent, string name)
	{
		GameObject panel = Add<Transform>(parent, name).gameObject;
		// The panel is deactivated on its own object, so it stays off after the root is switched
		// on.
		panel.SetActive(false);
		return panel;
	}

	private static AudioSource[] Sounds(Transform root)
	{
		SFXControllerScript sfx = Add<SFXControllerScript>(root, "sfx");
		// SFXControllerScript.Play finds sounds by object name, so callers must pass play, select
		// or earnCoins.
		AudioSource[] sounds = { Add<AudioSource>(sfx.transform, "play"), Add<AudioSource>(sfx.transform, "select"), Add<AudioSource>(sfx.transform, "earnCoins") };
		Engine.Set(sfx, "_sounds", sounds);
		return sounds;
	}

	private static AvatarData AvatarList(Transform root)
	{
		AvatarData data = Add<AvatarData>(root, "avatars");
		List<AvatarData.AvatarEntry> avatars = new List<AvatarData.AvatarEntry>();
		for (int i = 0; i < Ids.Length; i++)
		{
			// Only magic gets a display name that differs from its id, "magic ball"; every other
			// entry's name is its id.
			avatars.Add(new AvatarData.AvatarEntry { _id = Ids[i], _name = Ids[i] == "magic" ? "magic ball" : Ids[i], _effect = Effects[i] });
		}
		Engine.Set(data, "_avatars", avatars);
		return data;
	}
}
