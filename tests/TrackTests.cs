/*
 * Exercises the track spawning parts, mostly on bare GameObjects; only the last two tests build
 * the gameplay scene. The helpers create components and write private fields such as _height and
 * _size through Engine.Set, so the pool can filter by height and score and the avoider can judge
 * size and position. The tests cover handing out and taking back pooled objects, their score and
 * height filters, the name mapper, despawning near a car, the candy shake and the blinking text.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TrackTests : GameTest
{
	/// <summary>
	/// Creates a GameObject named after T, adds a T component and writes its private _height, which
	/// the pool's height queries and GetObjectSize read.
	/// </summary>
	private static T Item<T>(float height) where T : AObjectScript, new()
	{
		T item = new GameObject(typeof(T).Name).AddComponent<T>();
		Engine.Set(item, "_height", height);
		return item;
	}

	/// <summary>
	/// Builds a zero-height obstacle with the spawn score bounds min and max.
	/// </summary>
	private static AObstacleScript Obstacle(int min, int max)
	{
		AObstacleScript obstacle = Item<AObstacleScript>(0f);
		obstacle.minPointsToSpawn = min;
		obstacle.maxPointsToSpawn = max;
		return obstacle;
	}

	private static BuildingScript Building(float height, int min, int max)
	{
		BuildingScript building = Item<BuildingScript>(height);
		building.minPointsToSpawn = min;
		building.maxPointsToSpawn = max;
		return building;
	}

	[Fact]
	public void ThePoolHandsOutEachObjectOnceAndTakesItBack()
	{
		List<AObjectScript> objects = new List<AObjectScript> { Item<AObstacleScript>(1f), Item<AObstacleScript>(2f), Item<AObstacleScript>(3f) };
		// The pool gets its own list, so nothing it does to it touches objects, which is compared
		// below.
		ObjectPool<AObjectScript> pool = new ObjectPool<AObjectScript>(new List<AObjectScript>(objects));

		HashSet<AObjectScript> handedOut = new HashSet<AObjectScript> { pool.GetObject(), pool.GetObject(), pool.GetObject() };
		Assert.True(handedOut.SetEquals(objects));
		// With all three handed out, a fourth request returns null and GetObjectSize reports 0.
		Assert.Null(pool.GetObject());
		Assert.Equal(3, pool.CurrentUsed);
		Assert.Equal(0f, pool.GetObjectSize());

		// Returning objects[1], whose height is 2, makes it the only free object: CurrentUsed
		// drops from 3 to 2 and GetObjectSize reports 2.
		Assert.True(pool.AddObject(objects[1]));
		Assert.Equal(2, pool.CurrentUsed);
		Assert.Equal(2f, pool.GetObjectSize());
		Assert.Same(objects[1], pool.GetObject());
	}

	[Fact]
	public void ThePoolRefusesWhatItCannotTakeBack()
	{
		AObstacleScript inPool = Item<AObstacleScript>(0f);
		ObjectPool<AObjectScript> pool = new ObjectPool<AObjectScript>();
		pool.AddToPool(inPool);
		// Adding the same object twice leaves a single entry, since GetObject hands it out once
		// and then returns null.
		pool.AddToPool(inPool);

		// AddObject only takes back an object that is currently handed out. It refuses one that is
		// still free, one never added, and one already returned.
		Assert.False(pool.AddObject(inPool));
		Assert.Same(inPool, pool.GetObject());
		Assert.Null(pool.GetObject());
		Assert.False(pool.AddObject(Item<AObstacleScript>(0f)));
		Assert.True(pool.AddObject(inPool));
		Assert.False(pool.AddObject(inPool));
	}

	[Fact]
	public void ObstaclesAreHandedOutOnlyWithinTheirScores()
	{
		AObstacleScript early = Obstacle(0, 10);
		AObstacleScript late = Obstacle(20, 30);
		ObjectPool<AObjectScript> pool = new ObjectPool<AObjectScript>(new List<AObjectScript> { early, late });

		// At score 25 only late (20 to 30) qualifies. early (0 to 10) is skipped and stays free,
		// yet a second request returns null.
		Assert.Same(late, pool.GetObject(25));
		Assert.Null(pool.GetObject(25));

		// A building with both bounds set to 0 is still handed out at score 500.
		BuildingScript any = Building(0f, 0, 0);
		pool.AddToPool(any);
		Assert.Same(any, pool.GetObject(500));
	}

	[Fact]
	public void BuildingsAreHandedOutOnlyWithinTheirScoresAndHeight()
	{
		BuildingScript low = Building(5f, 0, 100);
		BuildingScript high = Building(15f, 0, 100);
		BuildingScript late = Building(5f, 200, 300);
		ObjectPool<AObjectScript> pool = new ObjectPool<AObjectScript>(new List<AObjectScript> { Obstacle(0, 1000), low, high, late });

		// Height 10 admits low (5) but not high (15), late's range of 200 to 300 excludes score
		// 50, and the obstacle is not returned by either building query.
		Assert.Same(low, pool.GetBuildingObjectByHeight(10f, 50));
		Assert.Null(pool.GetBuildingObjectByHeight(10f, 50));
		// With no height limit, score 250 picks late and score 50 picks high, after which no
		// building is left for 50.
		Assert.Same(late, pool.GetBuildingObject(250));
		Assert.Same(high, pool.GetBuildingObject(50));
		Assert.Null(pool.GetBuildingObject(50));
	}

	[Fact]
	public void TheMapperKeepsTheLastNameOfAnObject()
	{
		PoolItemsMapper mapper = new PoolItemsMapper();
		AObstacleScript obstacle = Item<AObstacleScript>(0f);

		mapper.AddItemToMapper("car", obstacle);
		Assert.Equal("car", mapper.GetNameFromMapper(obstacle));
		// Adding the same object under a new name replaces the old one, and a call with a null
		// item leaves the mapping as it was.
		mapper.AddItemToMapper("drzewo", obstacle);
		mapper.AddItemToMapper("ignored", null);
		Assert.Equal("drzewo", mapper.GetNameFromMapper(obstacle));
	}

	/// <summary>
	/// Builds an obstacle at (x, 0, z), turned yaw degrees about the vertical axis, with its
	/// private _size set.
	/// </summary>
	private static AObstacleScript Placed(float x, float z, float size = 2f, float yaw = 0f)
	{
		AObstacleScript item = Item<AObstacleScript>(0f);
		item.transform.position = new Vector3(x, 0f, z);
		item.transform.rotation = Quaternion.Euler(0f, yaw, 0f);
		Engine.Set(item, "_size", size);
		return item;
	}

	[Fact]
	public void ACarDespawnsTheTreesNearIt()
	{
		SpawnAvoider avoider = new SpawnAvoider();
		AObstacleScript near = Placed(5f, 30f);
		AObstacleScript far = Placed(5f, 50f);
		// These items are inspected before the car, so the car's arrival despawns items that were
		// recorded earlier.
		avoider.InspectSpawnedItem(near, "drzewo");
		avoider.InspectSpawnedItem(far, "drzewo_donica");

		// The car sits at the origin with its axis along z. near lies 30 from it along that axis
		// and is disabled; far lies 50 and stays enabled. Both are 5 to the side.
		avoider.InspectSpawnedItem(Placed(0f, 0f, 2f, 180f), "car");

		Assert.False(near.IsEnabled);
		Assert.True(far.IsEnabled);
	}

	[Fact]
	public void TheAvoiderMeasuresAlongTheCarAndSparesSmallTrees()
	{
		SpawnAvoider avoider = new SpawnAvoider();
		// At yaw 90 the car's axis runs along x, and items inspected after it are still checked
		// against it.
		avoider.InspectSpawnedItem(Placed(0f, 0f, 2f, 90f), "car");

		// along sits 30 along the car's axis and 5 across, and it is despawned. across has those
		// two swapped and stays enabled, so distances are measured in the car's frame.
		AObstacleScript along = Placed(30f, 5f);
		AObstacleScript across = Placed(5f, 30f);
		// small and untagged both sit 5 along and 5 across. small is spared for its size of 1, and
		// untagged for its name, bench.
		AObstacleScript small = Placed(5f, 5f, 1f);
		AObstacleScript untagged = Placed(5f, 5f);
		avoider.InspectSpawnedItem(along, "drzewo");
		avoider.InspectSpawnedItem(across, "drzewo");
		avoider.InspectSpawnedItem(small, "drzewo");
		avoider.InspectSpawnedItem(untagged, "bench");
		// across lies 30 along this object's forward axis and 5 to the side, yet it stays enabled,
		// so a BuildingScript named car despawns nothing.
		avoider.InspectSpawnedItem(Item<BuildingScript>(0f), "car");

		Assert.False(along.IsEnabled);
		Assert.True(across.IsEnabled && small.IsEnabled && untagged.IsEnabled);
	}

	[Fact]
	public void TheCandyShakesForThreeSecondsUntilItIsReset()
	{
		Gameplay game = Scenes.BuildGameplay();
		Engine.Step();
		// The candy starts inactive in gameplay, so it is activated before the shake.
		Assert.False(game.Candy.gameObject.activeSelf);
		game.Candy.gameObject.SetActive(true);
		Vector3 origin = game.CandyView.localPosition;

		// The view has moved after 64 steps and has stopped by 194. It holds still for 10 more
		// steps until the reset restores the saved origin.
		game.Candy.StartRandomizePosition();
		Engine.Step(64);
		Assert.True(game.CandyView.localPosition != origin);
		Engine.Step(130);
		Vector3 stopped = game.CandyView.localPosition;
		Engine.Step(10);
		Assert.True(game.CandyView.localPosition == stopped);
		game.Candy.ResetCandyPosition();
		Assert.True(game.CandyView.localPosition == origin);

		// Resetting mid-shake restores the origin and also stops the shake, so 10 more steps leave
		// it in place.
		game.Candy.StartRandomizePosition();
		Engine.Step(10);
		game.Candy.ResetCandyPosition();
		Engine.Step(10);
		Assert.True(game.CandyView.localPosition == origin);
	}

	[Fact]
	public void TheTextBlinksWhileEnabled()
	{
		Gameplay game = Scenes.BuildGameplay();
		// While Blink is enabled, the text switches between white and clear every 13 steps.
		Assert.Equal(Color.white, game.BlinkText.color);
		Engine.Step(13);
		Assert.Equal(Color.clear, game.BlinkText.color);
		Engine.Step(13);
		Assert.Equal(Color.white, game.BlinkText.color);

		// With Blink disabled, the text keeps the white it showed.
		game.BlinkText.gameObject.GetComponent<Blink>().enabled = false;
		Engine.Step(13);
		Assert.Equal(Color.white, game.BlinkText.color);
	}
}
