// Each test builds the example's scene and plays it through the stand-in's mouse and frames.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test, so the constructor rebuilds the scene every time;
/// Engine keeps the scene in static fields, which is why the assembly turns off parallel tests.
/// </summary>
public class JobTests
{
	GameObject creature;
	ActionHandler handler;

	public JobTests()
	{
		// Clear comes first because Build adds to the static scene and prefab table, and without
		// it the objects of the last test would stay.
		Engine.Clear();
		Game.Build();
		GameObject controller = GameObject.FindGameObjectWithTag("GameController");
		handler = (ActionHandler)controller.GetComponent(typeof(ActionHandler));
		((SpawnWood)controller.GetComponent(typeof(SpawnWood))).chanceToSpawn = 0;
		((SpawnHealth)controller.GetComponent(typeof(SpawnHealth))).chanceToSpawn = 0;
		creature = GameObject.FindGameObjectWithTag("Player");
		// With the spawn chances set to zero above, the scene stays fixed: no random wood or boxes
		// and no health drain unless a test turns them back on.
		Loss().healthLoss = 0;
	}

	// Holds the button (0 left, 1 right) at x for the frames, then lets it go for one frame; each
	// frame runs fixedSteps physics steps.
	static void Mouse(int button, float x, int frames = 1, int fixedSteps = 1)
	{
		Input.mousePosition = new Vector3(x, 0, 0);
		Input.button = button;
		Frames(frames, fixedSteps);
		// The release frame sets Input.lastButton back to -1, so the next Mouse call counts as a
		// fresh press for GetMouseButtonDown even with the same button.
		Input.button = -1;
		Frames(1, fixedSteps);
	}

	static void Frames(int count, int fixedSteps = 1)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.Frame(fixedSteps);
		}
	}

	static GameObject Spawn(string prefab, float x)
	{
		return (GameObject)Object.Instantiate(Resources.Load(prefab), new Vector3(x, 0, 0), Quaternion.identity);
	}

	static BehaviourProperties Props(GameObject obj)
	{
		return (BehaviourProperties)obj.GetComponent(typeof(BehaviourProperties));
	}

	CarryCompartment Compart()
	{
		return (CarryCompartment)creature.GetComponent(typeof(CarryCompartment));
	}

	LoseHealth Loss()
	{
		return (LoseHealth)creature.GetComponent(typeof(LoseHealth));
	}

	static GameObject[] Named(string name)
	{
		// Matches by prefix, so "Platform(" finds only clones, and only objects still in the
		// scene.
		return GameObject.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>().Where(o => o.name.StartsWith(name)).ToArray();
	}

	[Fact]
	public void LeftClickSelectsAndRightClickTargetsButNeverTheSelectedItself()
	{
		GameObject box = Spawn("MedicBox", 0.8f);
		// Clicks in frames without a physics step still count.
		Mouse(0, 0, 1, 0);
		Assert.True(handler.IsSelectedObject(creature));
		Props(creature).eatable = true;
		Mouse(1, 0);
		// Right-clicking the selected creature, though now eatable, leaves it alive.
		Assert.True(creature != null);
		Mouse(1, 0.8f, 1, 0);
		// The box at 0.8 is within eatDistance 1 and is eaten even with no physics step.
		Assert.True(box == null);
	}

	[Fact]
	public void TheFirstActionThatSucceedsStopsTheRest()
	{
		creature.transform.position = new Vector3(-4, 0, 0);
		GameObject wood = Spawn("Wood1", -3.2f);
		Mouse(0, -4);
		Mouse(1, -3.2f);
		// After the pickup, a drop would find wood in hand at the ancor, yet the wood stays
		// carried, so no further action runs in the same click.
		Assert.True(wood != null);
		Assert.True(Compart().CanRestoreObject());
	}

	[Fact]
	public void TheTargetIsClearedAfterOneTry()
	{
		Spawn("Wood1", 3);
		Mouse(0, 0);
		Mouse(1, 3, 40);
		// Forty held frames carry the creature past the wood at 3, yet the compartment stays
		// empty: the pickup was tried once at the click, when the wood was 3 away, beyond
		// pickupDistance 1.
		Assert.True(creature.transform.position.x > 3);
		Assert.True(Compart().CanStoreObject());
	}

	[Fact]
	public void MovePushesTowardTheMouseUpToMaxForce()
	{
		Mouse(0, 0);
		Mouse(1, 2);
		// 0.4 is a push of 20 (forceMultiplier 10 times the distance 2) times fixedStep 0.02 over
		// mass 1; the far click adds at most maxForce 50 × 0.02 = 1.0.
		Assert.Equal(0.4f, creature.rigidbody2D.velocity.x, 3);
		Mouse(1, 100);
		Assert.Equal(1.4f, creature.rigidbody2D.velocity.x, 3);
	}

	[Fact]
	public void EatAddsTheTargetsHealthAndRefusesWhatIsNotEatable()
	{
		Spawn("Wood1", -0.8f);
		GameObject box = Spawn("MedicBox", 0.8f);
		box.transform.position = new Vector3(0.8f, 3, 0);
		Mouse(0, 0);
		Mouse(1, -0.8f);
		Mouse(1, 0.8f);
		// Wood is not eatable and the box raised to y 3 is beyond eatDistance 1, so health stays
		// at the creature's 20; back at y 0 the box adds its 10.
		Assert.Equal(20, Props(creature).health);
		box.transform.position = new Vector3(0.8f, 0, 0);
		Mouse(1, 0.8f);
		Assert.Equal(30, Props(creature).health);
		Assert.Empty(Named("MedicBox"));
	}

	[Fact]
	public void PickupHidesTheItemAtRest()
	{
		GameObject wood = Spawn("Wood1", 0.8f);
		wood.rigidbody2D.velocity = new Vector2(1, 0);
		Mouse(0, 0);
		Mouse(1, 0.8f);
		// A picked item goes to hiddingPlace (0, 15, 0) and loses its velocity.
		Assert.Equal("(0.00, 15.00, 0.00)", wood.transform.position.ToString());
		Assert.Equal(0, wood.rigidbody2D.velocity.x);
	}

	[Fact]
	public void PickupIsRefusedWhenFullOutOfRangeOrNotCarriable()
	{
		GameObject box = Spawn("MedicBox", 0.8f);
		Props(box).eatable = false;
		Spawn("Wood1", 3);
		GameObject first = Spawn("Wood2", -0.8f);
		Mouse(0, 0);
		Mouse(1, 0.8f);
		Mouse(1, 3);
		// Neither the uncarriable box at 0.8 nor the wood 3 away was taken.
		Assert.True(Compart().CanStoreObject());
		Mouse(1, -0.8f);
		GameObject second = Spawn("Wood3", 0.2f);
		Mouse(1, 0.2f);
		Assert.Equal(15, first.transform.position.y);
		// The second wood is within reach but refused, because the first fills the compartment.
		Assert.Equal(0, second.transform.position.y);
	}

	[Fact]
	public void WoodDroppedAtTheAncorBuildsAPlatform()
	{
		GameObject wood = Spawn("Wood1", 0.8f);
		Mouse(0, 0);
		Mouse(1, 0.8f);
		creature.transform.position = new Vector3(-4, 0, 0);
		Mouse(1, -4);
		Assert.True(wood == null);
		// The platform clone appears at the ancor's x of -4, and the ancor moves on by
		// ancorIncrement 1 to -3.
		Assert.Equal("(-4.00, 0.00, 0.00)", Named("Platform(")[0].transform.position.ToString());
		Assert.Equal(-3, GameObject.FindGameObjectWithTag("PlatformAncor").transform.position.x);
		Assert.True(Compart().CanStoreObject());
	}

	[Fact]
	public void DropNeedsAnAncorInRangeAndPutsOtherItemsThereAtRest()
	{
		GameObject box = Spawn("MedicBox", 0.8f);
		Props(box).eatable = false;
		Props(box).carriable = true;
		Mouse(0, 0);
		Mouse(1, 0.8f);
		Mouse(1, 0);
		// At x 0 the ancor at -4 is beyond dropDistance 1, so the box is kept.
		Assert.False(Compart().CanStoreObject());
		creature.transform.position = new Vector3(-4, 0, 0);
		Mouse(1, -4);
		Assert.Equal("(-4.00, 0.00, 0.00)", box.transform.position.ToString());
		// An item that is not wood is put at the ancor rather than turned into a platform.
		Assert.Empty(Named("Platform("));
	}

	[Fact]
	public void HealthIsLostEachStepMoreInWaterAndOnlyBelowZeroDestroys()
	{
		Loss().healthLoss = 5;
		Frames(2);
		// 20 minus 5 in each of two steps.
		Assert.Equal(10, Props(creature).health);
		creature.transform.position = new Vector3(0, -1, 0);
		Loss().healthLossInWater = 5;
		Frames(1);
		Assert.Equal(0, Props(creature).health);
		// One step in water at y -1 takes the last 10 and leaves exactly 0, which does not yet
		// destroy; the next loss, below zero, does.
		Assert.True(creature != null);
		Frames(1);
		Assert.True(creature == null);
	}

	[Fact]
	public void SpawnHealthMakesAMedicBoxInItsRange()
	{
		((SpawnHealth)handler.GetComponent(typeof(SpawnHealth))).chanceToSpawn = 1;
		Frames(1);
		GameObject box = Named("MedicBox")[0];
		Assert.True(Props(box).eatable);
		// The range follows spawnLoactionX 10 set in Build.
		Assert.InRange(box.transform.position.x, -10, 10);
		Assert.Equal(0, box.transform.position.y);
	}

	[Fact]
	public void SpawnWoodMakesWoodAtASidePushedToTheMiddle()
	{
		((SpawnWood)handler.GetComponent(typeof(SpawnWood))).chanceToSpawn = 1;
		Frames(1);
		// Wood starts at ±12, its spawnLoactionX, and after more frames every piece moves toward x
		// 0, its velocity opposite in sign to its position.
		Assert.Equal(12, System.Math.Abs(GameObject.FindGameObjectWithTag("Wood").transform.position.x), 0);
		Frames(19);
		foreach (GameObject wood in GameObject.FindGameObjectsWithTag("Wood"))
		{
			Assert.True(wood.rigidbody2D.velocity.x * wood.transform.position.x < 0);
		}
	}

	[Fact]
	public void HealthTextShowsTheSelectedHealthElseZero()
	{
		Frames(1);
		// Nothing is selected yet, so the text shows 0.
		Assert.Equal("Health: 0", Game.healthText.text);
		Mouse(0, 0);
		Assert.Equal("Health: 20", Game.healthText.text);
		Object.Destroy(creature);
		Frames(1);
		Assert.Equal("Health: 0", Game.healthText.text);
	}

	[Fact]
	public void ScoreCountsPlayersEachStepUntilNoneIsLeft()
	{
		Frames(2);
		// One point per step while a Player exists; with none left the score freezes into the
		// final text.
		Assert.Equal("Score: 2", Game.scoreText.text);
		Object.Destroy(creature);
		Frames(1);
		Assert.Equal("Final Score: 2 Game Over", Game.scoreText.text);
	}

	[Fact]
	public void WhatLeavesTheTriggerVolumeIsDestroyed()
	{
		GameObject wood = Spawn("Wood1", 0);
		Frames(1);
		wood.transform.position = new Vector3(20, 0, 0);
		// The first frame records the wood as inside the 28-wide bounds; only a recorded pair
		// fires OnTriggerExit, here once the wood at x 20 is past the half width of 14.
		Frames(1);
		Assert.True(wood == null);
		Assert.True(creature != null);
	}
}
