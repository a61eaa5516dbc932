// The engine's part, played by a console program over the Unity stand-in of stubs/: it builds the
// menu (scene 0) and the level (every scene from 1 on) with only what the scripts look up or read,
// reads commands from standard input, runs the frames, and prints the scene loads, the sounds and
// the ad stand-in's lines as they happen. PlayerPrefs persist in PlayerPrefs.txt here.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityStandIn;

Example.Start("PlayerPrefs.txt", Console.WriteLine);
for (string line; !Host.Quit && (line = Console.ReadLine()) != null;)
	Example.Run(line);

public static class Example
{
	static Action<string> print;

	/// <summary>Registers the two scene builders and loads the menu.</summary>
	public static void Start(string prefsFile, Action<string> output)
	{
		Host.Reset(prefsFile, seed: 1);
		Host.Output = print = output;
		Host.Register(0, Menu);
		Host.Register(1, Level);
		Host.Load(0);
	}

	/// <summary>One command: frames N, tap X Y, touch PHASE X Y, back or look (pixels from the top-left).</summary>
	public static void Run(string command)
	{
		var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float At(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
		switch (words.FirstOrDefault())
		{
			case "frames":
				Host.Frames(int.Parse(words[1]));
				break;
			case "tap":
				Host.Touch(TouchPhase.Began, At(1), At(2));
				Host.Frames(1);
				Host.Touch(TouchPhase.Ended, At(1), At(2));
				Host.Frames(1);
				break;
			case "touch":
				Host.Touch(Enum.Parse<TouchPhase>(words[1], true), At(2), At(3));
				Host.Frames(1);
				break;
			case "back":
				Host.Key(KeyCode.Escape);
				Host.Frames(1);
				break;
			case "look":
				Look();
				break;
			default:
				print("commands: frames N | tap X Y | touch began|moved|stationary|ended|canceled X Y | back | look");
				break;
		}
	}

	/// <summary>What the last frame showed, and where each object with a collider in view is tapped.</summary>
	static void Look()
	{
		foreach (var (kind, r, text) in Host.Drawn)
			print($"{kind} \"{text?.Replace("\n", "\\n")}\" at {r.x:0},{r.y:0} size {r.width:0}x{r.height:0}");
		var camera = Camera.main;
		foreach (var obj in Host.InPlay.Where(g => g.GetComponent<Collider>() != null))
		{
			var p = camera.WorldToScreenPoint(obj.transform.position);
			if (p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height)
				print($"object {obj.name} at tap {p.x:0} {Screen.height - p.y:0}");
		}
	}

	/// <summary>
	/// Scene 0: the camera with MenuAction, and the screens with their entries (a BoxCollider and a
	/// TextControl each), one screen per row; moving the screens up brings the next row into view.
	/// </summary>
	static void Menu()
	{
		var menu = MainCamera(new Vector3(0, 0, 0), new Vector3(0, 0, 0), 1).AddComponent<MenuAction>();
		menu.screens = new GameObject("Screens");
		menu.screens.transform.position = new Vector3(0, 0, 5);
		menu.menuSkin = menu.labelSkin = menu.buttonSkin = new GUISkin();
		(menu.pauseBackground, menu.audioOn, menu.audioOff) = (Texture("pauseBackground"), Texture("audioOn"), Texture("audioOff"));

		TextControl Entry(string name, float x, float y)
		{
			var entry = new GameObject(name);
			entry.transform.parent = menu.screens.transform;
			entry.transform.position = new Vector3(x, y, 5);
			entry.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.3f, 0.1f);
			return entry.AddComponent<TextControl>();
		}
		Entry("Play", -1.2f, 0).moveToScreen = 2;
		Entry("Options", 0, 0).button = 2;
		Entry("Quit", 1.2f, 0).button = 3;
		var area1 = Entry("Area 1", -0.6f, -2.15f);
		(area1.area, area1.moveToScreen) = (1, 3);
		var area2 = Entry("Area 2", 0.6f, -2.15f);
		(area2.area, area2.moveToScreen) = (2, 4);
		for (var i = 1; i <= 5; i++)
		{
			var level = Entry("Level " + i, -1.8f + 0.6f * i, -4.85f);
			(level.level, level.area) = (i, 1);
		}
		var level25 = Entry("Level 25", 0, -7.35f);
		(level25.level, level25.area) = (25, 2);
		LoadingBackground();
	}

	/// <summary>
	/// A level: the camera looks straight down (screen up is +z), the throw point at z 0, the ground,
	/// five groups of three tourists at z 4, and the projectile prefabs.
	/// </summary>
	static void Level()
	{
		var camera = MainCamera(new Vector3(0, 10, 4), new Vector3(90, 0, 0), 5);
		camera.AddComponent<AudioSource>();
		var swipe = camera.AddComponent<SwipeDetector>();
		var level = camera.AddComponent<LevelAction>();

		swipe.throwPoint = new GameObject("ThrowPoint").transform;
		swipe.throwPoint.position = new Vector3(0, 1, 0);
		swipe.pointerTexture = Texture("pointer");
		Box("Ground", new Vector3(0, -0.5f, 8), new Vector3(20, 1, 30)).tag = "LevelParts";
		Box("collider", new Vector3(0, 1, 0), new Vector3(1, 1, 1));
		for (var group = 1; group <= 5; group++)
		{
			var tourists = new GameObject("Tourists" + group);
			for (var i = -1; i <= 1; i++)
			{
				var tourist = new GameObject("Tourist") { tag = "Tourist" };
				tourist.transform.parent = tourists.transform;
				tourist.transform.position = new Vector3(1.5f * i, 0, 4);
				tourist.transform.eulerAngles = new Vector3(270, 180, 0);
				var body = tourist.AddComponent<CharacterController>();
				(body.center, body.radius, body.height) = (new Vector3(0, 0.8f, 0), 0.25f, 1.6f);
				tourist.AddComponent<AudioSource>();
				tourist.AddComponent<TouristBehavior>();
			}
		}
		LoadingBackground();

		var (smear, bigSmear, explosion) = (Prefab("Smear"), Prefab("BigSmear"), Prefab("Explosion"));
		Rigidbody Projectile(string name)
		{
			var projectile = Prefab(name);
			projectile.AddComponent<BoxCollider>().size = new Vector3(0.08f, 0.08f, 0.08f);
			var action = projectile.AddComponent<PoopAction>();
			(action.poopSmearPrefab, action.poopSmearBigPrefab, action.poopExplosion) = (smear.transform, bigSmear.transform, explosion.transform);
			return projectile.AddComponent<Rigidbody>();
		}
		(swipe.poop, swipe.sniper, swipe.bomb, swipe.spreader, swipe.diarrhea) =
			(Projectile("Poop"), Projectile("Sniper"), Projectile("Bomb"), Projectile("Spreader"), Projectile("Diarrhea"));
		swipe.diarrheaStream = Prefab("DiarrheaStream");

		int[] Slots(int count) => Enumerable.Repeat(count, 5).ToArray();
		(level.targets, level.turds, level.snipers, level.bombs, level.spreaders, level.diarrheas) = (Slots(3), Slots(5), Slots(2), Slots(1), Slots(1), Slots(1));
		level.menuSkin = level.labelSkin = level.pauseSkin = level.buttonSkin = level.infoSkin = new GUISkin();
		(level.pauseTexture, level.pauseBackground, level.loadingBackground, level.infoBackground, level.audioOn, level.audioOff) =
			(Texture("pauseTexture"), Texture("pauseBackground"), Texture("loadingBackground"), Texture("infoBackground"), Texture("audioOn"), Texture("audioOff"));
		(level.turdIcon, level.sniperIcon, level.bombIcon, level.spreaderIcon, level.diarrheaIcon, level.highlight) =
			(Texture("turdIcon"), Texture("sniperIcon"), Texture("bombIcon"), Texture("spreaderIcon"), Texture("diarrheaIcon"), Texture("highlight"));
	}

	static GameObject MainCamera(Vector3 position, Vector3 angles, float size)
	{
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		(camera.transform.position, camera.transform.eulerAngles) = (position, angles);
		camera.AddComponent<Camera>().orthographicSize = size;
		return camera;
	}

	static void LoadingBackground() => new GameObject("LoadingBackground").AddComponent<LoadingScreen>().texture = Texture("loadingBackground");

	static GameObject Box(string name, Vector3 position, Vector3 size)
	{
		var box = new GameObject(name);
		box.transform.position = position;
		box.AddComponent<BoxCollider>().size = size;
		return box;
	}

	static GameObject Prefab(string name)
	{
		var prefab = new GameObject(name);
		Host.Prefab(prefab);
		return prefab;
	}

	static Texture2D Texture(string name) => new Texture2D(1, 1) { name = name };
}
