using System;
using UnityEngine;
using Xunit;

public class RoundTests : GameTest
{
	private static readonly Color Background = new Color(.4f, .7f, 1f);

	private static Gameplay PreStart(string avatar)
	{
		GameStateSingleton.Instance.SetCurrentAvatar(avatar);
		Gameplay game = Scenes.BuildGameplay();
		Engine.Step();
		MagnetoScript.OnPreStart(game.Magneto);
		return game;
	}

	private static string[] Textures(Gameplay game)
	{
		return Array.ConvertAll(game.Materials, m => m.mainTexture.name);
	}

	private static void AssertDefaults(Gameplay game)
	{
		Assert.False(game.Rain.isPlaying || game.Snow.isPlaying || game.MagnetoLight.enabled || game.Noise.enabled);
		Assert.True(game.SceneLight.enabled && RenderSettings.fog);
		Assert.Equal(Background, game.Camera.backgroundColor);
		Assert.Equal(new Color(.5f, .5f, .6f), RenderSettings.ambientEquatorColor);
		Assert.Equal(new[] { "Road", "Corner", "Bridge" }, Textures(game));
	}

	[Fact]
	public void TheCurrentAvatarsEffectIsAppliedAtPreStart()
	{
		Gameplay game = PreStart("sun");

		Assert.True(game.Rain.isPlaying);
		Assert.False(game.Snow.isPlaying);
	}

	[Fact]
	public void EachEffectFamilySetsItsScene()
	{
		Gameplay game = PreStart("tenny");
		Assert.True(game.Snow.isPlaying);
		Assert.False(game.Rain.isPlaying);

		game = PreStart("magic");
		Assert.False(game.SceneLight.enabled || RenderSettings.fog);
		Assert.True(game.MagnetoLight.enabled);
		Assert.Equal(new Color(.1f, .1f, .1f), game.Camera.backgroundColor);
		Assert.Equal(Color.black, RenderSettings.ambientEquatorColor);
		Assert.Equal(new Color(.2f, .2f, .2f), RenderSettings.ambientSkyColor);

		game = PreStart("volly");
		Assert.True(game.Noise.enabled);

		Assert.Equal(new[] { "SoccerRoad", "SoccerCorner", "SoccerBridge" }, Textures(PreStart("footy")));
		Assert.Equal(new[] { "SwimmingPoolRoad", "SwimmingPoolCorner", "SwimmingpoolBridge" }, Textures(PreStart("pitchy")));
		Assert.Equal(new[] { "BowlRoad", "BowlCorner", "BowlBridge" }, Textures(PreStart("bowly")));

		game = PreStart("snooky");
		Assert.Equal(Color.gray, game.Camera.backgroundColor);

		AssertDefaults(PreStart("chicken"));
		AssertDefaults(PreStart("nobody"));
	}

	[Fact]
	public void TheResultPrizeAndGiftScreensRestoreTheDefaults()
	{
		foreach (Action screen in new Action[] { () => ResultScript.OnResultShow(), () => PrizePanelAvatar.OnInitPrizeHandler(), () => CoinsPanelScript.OnInitGiftAnimation() })
		{
			foreach (string avatar in new[] { "sun", "tenny", "magic", "volly", "footy" })
			{
				Gameplay game = PreStart(avatar);
				screen();
				AssertDefaults(game);
			}
		}
	}

	private static Gameplay Round(float best)
	{
		GameStateSingleton.Instance.BestDistance = best;
		Gameplay game = PreStart("chicken");
		MagnetoScript.OnGameStart(game.Magneto);
		TutorialScript.OnTutorialFinished();
		return game;
	}

	private static DirectionBlockScript Block(Gameplay game, BlockDirection direction, Vector3 position)
	{
		Engine.Set(game.Corner, "_direction", direction);
		game.Corner.transform.position = position;
		return game.Corner;
	}

	private static float Walk(Gameplay game, Vector3 position)
	{
		game.Magneto.View.position = position;
		Engine.Step();
		return GameStateSingleton.Instance.CurrentDistance;
	}

	[Fact]
	public void TheMarkerStandsAtTheBestDistanceAndABeatenBestIsSaved()
	{
		Gameplay game = Round(30f);

		Assert.True(game.MarkerRenderers[0].enabled);
		Assert.Equal(new Vector3(0f, 0f, 30f), game.Marker.transform.position);
		Assert.Equal(40f, Walk(game, new Vector3(0f, 0f, 40f)));
		MagnetoScript.OnGameOver(game.Magneto);
		Assert.Equal(40f, GameStateSingleton.Instance.BestDistance);
	}

	[Fact]
	public void TheMarkerNeedsABestOverTheMinimumAndStandsAtLeastTenAhead()
	{
		Assert.False(Round(4f).MarkerRenderers[0].enabled);
		Assert.Equal(new Vector3(0f, 0f, 18f), Round(8f).Marker.transform.position);
	}

	[Fact]
	public void TheDistanceFollowsEachDirectionAndABestThatIsNotBeatenStays()
	{
		Gameplay game = Round(100f);
		Assert.Equal(20f, Walk(game, new Vector3(0f, 0f, 20f)));
		DirectionBlockScript.OnDirectionBlockTriggered(Block(game, BlockDirection.LEFT, new Vector3(0f, 0f, 20f)));
		Assert.Equal(30f, Walk(game, new Vector3(-10f, 0f, 20f)));
		DirectionBlockScript.OnDirectionBlockTriggered(Block(game, BlockDirection.UP, new Vector3(-10f, 0f, 20f)));
		Assert.Equal(35f, Walk(game, new Vector3(-10f, 0f, 25f)));
		DirectionBlockScript.OnDirectionBlockTriggered(Block(game, BlockDirection.RIGHT, new Vector3(-10f, 0f, 25f)));
		Assert.Equal(45f, Walk(game, new Vector3(0f, 0f, 25f)));

		MagnetoScript.OnGameOver(game.Magneto);
		Assert.Equal(45f, Walk(game, new Vector3(50f, 0f, 25f)));
		Assert.Equal(100f, GameStateSingleton.Instance.BestDistance);
	}

	[Fact]
	public void CornersReportTheAchievementsAndPreStartResetsTheRound()
	{
		Gameplay game = Round(100f);
		for (int corner = 1; corner <= 10; corner++)
		{
			DirectionBlockScript.OnDirectionBlockTriggered(Block(game, BlockDirection.LEFT, Vector3.zero));
			Assert.Equal(1, Count("Social.ReportProgress RookieDistance 100"));
			Assert.Equal(corner >= 5 ? 1 : 0, Count("Social.ReportProgress AdvanceDistance 100"));
			Assert.Equal(corner >= 10 ? 1 : 0, Count("Social.ReportProgress ExpertDistance 100"));
		}
		Walk(game, new Vector3(-10f, 0f, 0f));

		MagnetoScript.OnPreStart(game.Magneto);
		Assert.Equal(0f, GameStateSingleton.Instance.CurrentDistance);
		Assert.False(game.MarkerRenderers[0].enabled);
		Assert.True(game.Marker.transform.forward == Vector3.back);
		MagnetoScript.OnGameStart(game.Magneto);
		Assert.Equal(5f, Walk(game, new Vector3(-10f, 0f, 5f)));
		DirectionBlockScript.OnDirectionBlockTriggered(Block(game, BlockDirection.LEFT, Vector3.zero));
		Assert.Equal(2, Count("Social.ReportProgress RookieDistance 100"));
	}

	[Fact]
	public void ARespawnedBlockMovesTheMarker()
	{
		Gameplay game = Round(30f);
		DirectionBlockScript.OnBlockRespawned(Block(game, BlockDirection.LEFT, new Vector3(0f, 0f, 20f)));
		Assert.Equal(new Vector3(-10f, 0f, 20f), game.Marker.transform.position);
		Assert.True(game.Marker.transform.forward == new Vector3(1f, 0f, 0f));

		game = Round(30f);
		DirectionBlockScript.OnBlockRespawned(Block(game, BlockDirection.UP, new Vector3(0f, 0f, 50f)));
		Assert.Equal(new Vector3(0f, 0f, 30f), game.Marker.transform.position);
		DirectionBlockScript.OnBlockRespawned(Block(game, BlockDirection.UP, new Vector3(0f, 0f, 35f)));
		Assert.Equal(new Vector3(0f, 0f, 20f), game.Marker.transform.position);
	}
}
