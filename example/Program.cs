// The example: does the engine's part that Unity would, since scenes are not written here. It builds
// the scene and its prefabs in code, feeds the mouse from standard input and runs the frames.
using System;
using System.Globalization;
using UnityEngine;

public static class Game
{
	public static GUIText scoreText;
	public static GUIText healthText;

	static readonly string[] buttons = { "none", "left", "right" };

	public static void Build()
	{
		GameObject controller = new GameObject("GameController");
		controller.tag = "GameController";
		controller.AddComponent<ActionHandler>();
		SpawnWood wood = controller.AddComponent<SpawnWood>();
		wood.spawnLoactionX = 12;
		wood.chanceToSpawn = 0.01f;
		SpawnHealth health = controller.AddComponent<SpawnHealth>();
		health.spawnLoactionX = 10;
		health.chanceToSpawn = 0.01f;

		GameObject creature = Body("Creature", 1, 20, false, false);
		creature.tag = "Player";
		LoseHealth loss = creature.AddComponent<LoseHealth>();
		loss.healthLoss = 0.05f;
		loss.healthLossInWater = 0.2f;
		creature.AddComponent<CarryCompartment>().hiddingPlace = new Vector3(0, 15, 0);
		ActionMove move = creature.AddComponent<ActionMove>();
		move.maxForce = 50;
		move.forceMultiplier = 10;
		creature.AddComponent<ActionEat>().eatDistance = 1;
		creature.AddComponent<ActionPickup>().pickupDistance = 1;
		creature.AddComponent<ActionDrop>().dropDistance = 1;

		// Updates run in the order the objects are made: the HUD reads the creature's click of this frame.
		GameObject score = new GameObject("ScoreText");
		scoreText = score.AddComponent<GUIText>();
		score.AddComponent<UpdateScore>();
		GameObject healthHud = new GameObject("HealthText");
		healthText = healthHud.AddComponent<GUIText>();
		healthHud.AddComponent<UpdateHealtText>().gameController = controller;

		GameObject ancor = new GameObject("PlatformAncor");
		ancor.tag = "PlatformAncor";
		ancor.transform.position = new Vector3(-4, 0, 0);
		PlatformAncor platformAncor = ancor.AddComponent<PlatformAncor>();
		platformAncor.ancorIncrement = 1;
		platformAncor.platform = new GameObject("Platform");
		Resources.Add(platformAncor.platform);

		GameObject bounds = new GameObject("Bounds");
		Collider volume = bounds.AddComponent<Collider>();
		volume.isTrigger = true;
		volume.size = new Vector3(28, 40, 10);
		bounds.AddComponent<DestroyLeavingObjects>();

		for (int i = 1; i <= 3; i++)
		{
			GameObject woodPrefab = Body("Wood" + i, 0.1f, 0, false, true);
			woodPrefab.tag = "Wood";
			Resources.Add(woodPrefab);
		}
		Resources.Add(Body("MedicBox", 1, 10, true, false));
	}

	// A selectable object with a body, a collider and properties.
	static GameObject Body(string name, float mass, float health, bool eatable, bool carriable)
	{
		GameObject obj = new GameObject(name);
		obj.AddComponent<Rigidbody2D>().mass = mass;
		obj.AddComponent<Collider>();
		BehaviourProperties props = obj.AddComponent<BehaviourProperties>();
		props.health = health;
		props.eatable = eatable;
		props.carriable = carriable;
		obj.AddComponent<Selectable>().selectSize = 0.5f;
		return obj;
	}

	// Each line of input, "frames button x y", holds that button at that point for that many frames.
	public static void Main()
	{
		Build();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			int frames;
			float x, y;
			int button = words.Length == 4 ? Array.IndexOf(buttons, words[1]) : -1;
			if (button < 0 || !int.TryParse(words[0], out frames) || !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out x) || !float.TryParse(words[3], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
			{
				Console.WriteLine("Form: frames button x y (button: none, left or right)");
				continue;
			}
			Input.button = button - 1;
			Input.mousePosition = new Vector3(x, y, 0);
			for (int i = 0; i < frames; i++)
			{
				Engine.Frame();
			}
			Console.WriteLine(scoreText.text + " | " + healthText.text);
			foreach (GameObject obj in GameObject.FindObjectsOfType(typeof(GameObject)))
			{
				Console.WriteLine("  " + obj.name + " " + obj.transform.position);
			}
		}
	}
}
