using UnityEngine;

/// <summary>
/// Builds the scene "Running" out of the game's scripts: the camera, the menu, the game with its
/// spawners, the animal prefabs and the game-over, quit and tutorial panels. The engine keeps its
/// scenes as files; here the scene is code.
/// </summary>
public static class RunningScene {

	public static void Build () {
		var camera = Make("Main Camera", null);
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<GUILayer>();
		camera.AddComponent<CameraBehaviour>();
		camera.AddComponent<Scenario>();
		camera.AddComponent<Initial>();
		camera.AddComponent<AutoTransform>().Texture = Art("background");

		var menu = Make("Menu", null).AddComponent<Menu>();
		menu.gameObject.AddComponent<AudioSource>();
		menu.Content = Make("Content", menu.gameObject);
		Button("PlayButton", menu.Content, 189, 600);
		Button("TutorialButton", menu.Content, 189, 500);
		Button("QuitButton", menu.Content, 189, 400);
		var best = Make("Best", menu.Content);
		best.AddComponent<GUIText>();
		best.AddComponent<HighScore>();

		var game = Make("Game", null).AddComponent<GameControler>();
		game.Content = Make("Content", game.gameObject);
		game.Content.tag = "ContentSpawn";
		game.Score = Make("Score", game.Content).AddComponent<TextMesh>();
		game.T1 = Art("heart1");
		game.T2 = Art("heart2");
		game.T3 = Art("heart3");
		var hearts = Make("Hearts", game.Content);
		hearts.tag = "Hearts";
		hearts.AddComponent<GUITexture>().texture = game.T3;
		hearts.GetComponent<GUITexture>().pixelInset = new Rect(10, 960, 150, 50);

		var bacon = Animal<BaconBehaviour>("Bacon");
		bacon.gameObject.AddComponent<Rigidbody>();
		var pig = Animal<PigBehaviour>("Pig");
		pig.Bacon = bacon.gameObject;
		var chicken = Animal<ChickenBehaviour>("Chicken");
		chicken.TranslateRate = 1;
		var animal = Make("Animal", null);
		animal.SetActive(false);
		animal.AddComponent<BoxCollider>();
		var script = animal.AddComponent<AnimalBehaviourScript>();
		script.Speed = -1;
		script.AcelerometerInfluence = 5;
		var prefabs = new[] { Animal<ChickBehaviour>("Chick").gameObject, chicken.gameObject, Animal<CowBehaviour>("Cow").gameObject,
			Animal<DuckBehaviour>("Duck").gameObject, pig.gameObject, bacon.gameObject, animal };
		foreach (var prefab in prefabs) {
			var spawner = Make(prefab.name + "Spawner", game.Content).AddComponent<SpawnController>();
			spawner.transform.position = new Vector3(0, 6, 0);
			spawner.AnimalPrefab = prefab;
			spawner.MaxSpawnAnimals = 3;
			spawner.MinWidth = -2.5f;
			spawner.MaxWidth = 2.5f;
			spawner.RateSpawn = 3;
		}

		var gameOver = Make("GameOver", null).AddComponent<GameOver>();
		gameOver.Content = Make("Content", gameOver.gameObject);
		gameOver.Score = Make("Score", gameOver.Content).AddComponent<TextMesh>();
		gameOver.HighScore = Make("HighScore", gameOver.Content).AddComponent<TextMesh>();
		Button("PlayAgainButton", gameOver.Content, 189, 300);
		Button("HomeButton", gameOver.Content, 189, 200);

		var quit = Make("Quit", null).AddComponent<Quit>();
		quit.Content = Make("Content", quit.gameObject);
		Button("YesButton", quit.Content, 50, 100);
		Button("NoButton", quit.Content, 328, 100);

		var tutorial = Make("Tutorial", null).AddComponent<Tutorial>();
		tutorial.Content = Make("Content", tutorial.gameObject);
		var picture = Make("Picture", tutorial.Content).AddComponent<GUITexture>();
		picture.texture = Art("tutorial");
		picture.pixelInset = new Rect(0, 700, 578, 324);
		Button("ExitButton", tutorial.Content, 189, 10);
	}

	static GameObject Make (string name, GameObject parent) {
		var made = new GameObject(name);
		if (parent != null) made.transform.parent = parent.transform;
		return made;
	}

	static Texture2D Art (string name) {
		return new Texture2D { name = name };
	}

	/// <summary>A button is a 200 x 80 picture at x, y (pixels from the bottom left), tagged with its name.</summary>
	static void Button (string name, GameObject parent, float x, float y) {
		var button = Make(name, parent);
		button.tag = name;
		var picture = button.AddComponent<GUITexture>();
		picture.texture = Art(name);
		picture.pixelInset = new Rect(x, y, 200, 80);
		button.AddComponent<ButtonTouchBehaviour>().TouchedTexture = Art(name + "Touched");
	}

	/// <summary>An inactive prefab, in no panel, that falls with the shared numbers.</summary>
	static T Animal<T> (string name) where T : AnimalsBehaviour, new() {
		var prefab = Make(name, null);
		prefab.SetActive(false);
		prefab.AddComponent<BoxCollider>();
		var behaviour = prefab.AddComponent<T>();
		behaviour.DropRate = -1;
		behaviour.AcelerometerInfluence = 5;
		behaviour.SpeedUpRate = 10;
		return behaviour;
	}
}
