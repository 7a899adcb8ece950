// Plays the engine's and the scenes' part: builds the prefab and the levels, then plays the frames typed in.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		// Build only queues the menu through Application.LoadLevel. The first Engine.Frame of the
		// first input line clears the scene and builds the menu.
		Build();
		string line;
		// Input ends when ReadLine gives null. After each line, the level name, the time scale and
		// every object in the scene are printed.
		while ((line = Console.ReadLine()) != null)
		{
			Play(line);
			Console.WriteLine(Application.loadedLevelName + ", time speed " + Time.timeScale.ToString("F2"));
			foreach (GameObject o in Engine.scene)
			{
				Console.WriteLine(o.name + " " + o.transform.position + " " + o.transform.localScale
					+ (o.renderer != null ? " alpha " + o.renderer.material.color.a.ToString("F2") : "")
					+ (o.collider != null ? " collider " + (o.collider.enabled ? "on" : "off") : ""));
			}
		}
	}

	// Registers the prefab and the levels, and loads the menu
	public static void Build()
	{
		// The GameObject constructor puts the prefab in Engine.scene at once. The first loaded
		// level clears the scene, so the prefab then lives only in Resources.assets, from which
		// Instantiate copies it.
		GameObject projectile = Box("EnemyProjectile", 0, 0, 0.5f, true);
		projectile.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		projectile.AddComponent<EnemyProjectilBehaviour>()._direction = -1;
		Resources.assets["Prefabs/EnemyProjectile"] = projectile;

		// Each level is an Action that runs only when a frame loads it, so every load builds fresh
		// objects. Level 1 and Level 2 differ only in the goal's next level.
		Application.levels["Menu"] = () => Art("Press Enter", 0, 0).AddComponent<PressEnter>()._nextScene = "Level 1";
		Application.levels["Level 1"] = () => Level("Level 2");
		Application.levels["Level 2"] = () => Level("Menu");
		Application.LoadLevel("Menu");
	}

	// Plays a line: a count of frames, the keys held and the slider dragged
	public static void Play(string line)
	{
		int frames = 1;
		List<KeyCode> keys = new List<KeyCode>();
		// Reset for every line, so a slider drag lasts only through the frames of the line that
		// names it.
		GUILayout.dragTo = null;
		// For example, "3 Space slider=0.6" gives three frames with Space held and the slider at
		// 0.6. The last count wins. Any other word must be a KeyCode name, or Enum.Parse throws.
		foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
		{
			if (word.StartsWith("slider="))
			{
				GUILayout.dragTo = float.Parse(word.Substring(7));
			}
			else if (char.IsDigit(word[0]))
			{
				frames = int.Parse(word);
			}
			else
			{
				keys.Add(Enum.Parse<KeyCode>(word));
			}
		}
		// The same keys are held for every frame, so GetKeyDown fires only on the line's first
		// frame, and not at all if the previous line held the key. A count of 0 plays nothing.
		for (int i = 0; i < frames; i++)
		{
			Engine.Frame(1 / 30f, keys.ToArray());
		}
	}

	static void Level(string nextLevel)
	{
		GameObject camera = new GameObject("Main Camera");
		// Engine.Frame finds the camera by this tag to decide which renderers are in view.
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 3, -10);
		camera.AddComponent<TimeBehaviour>();
		camera.AddComponent<SpaceBehaviour>();

		GameObject player = Art("Player", 0, 2);
		player.tag = "Player";
		player.AddComponent<CharacterController>();
		player.AddComponent<PlayerMovement>()._respawnPos = player.transform.position;
		camera.AddComponent<CameraLookAt>()._target = player;

		// x is the box's centre and width its extent in x, so Start spans -1 to 9 and its top is y
		// 0.5. The platforms are solid, so CharacterController lands on them. Hazards, goal and
		// killzone are triggers.
		Box("Start", 4, 0, 10, false);
		Box("Growing platform", 14, 0, 10, false).AddComponent<PlatformBehaviour>();
		Box("Shrinking platform", 20, 0, 10, false).AddComponent<PlatformBehaviour>()._direction = 1;
		Box("End", 30, 0, 10, false);
		GameObject spike = Box("Spike", 7, 1, 1, true);
		spike.AddComponent<EnemySpikeBehaviour>();
		spike.AddComponent<HandlePlayerSpike>();
		Box("Enemy", 11, -2, 1, true).AddComponent<HandlePlayerEnemy>();
		Art("Shooter", 33, 1).AddComponent<EnemyBehaviour>();
		Box("Goal", 35, 1, 1, true).AddComponent<NextLevel>()._nextLevel = nextLevel;
		// At 100 wide it spans x -30 to 70, under the whole level.
		Box("Killzone", 20, -10, 100, true).AddComponent<HandlePlayerKillzone>();
	}

	// An object with a blank placeholder for its art
	static GameObject Art(string name, float x, float y)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0);
		o.AddComponent<Renderer>();
		return o;
	}

	static GameObject Box(string name, float x, float y, float width, bool trigger)
	{
		GameObject box = Art(name, x, y);
		box.transform.localScale = new Vector3(width, 1, 1);
		// The collider's box is the localScale around the position, so a box of width w spans
		// x±w/2 and y±0.5.
		box.AddComponent<Collider>().isTrigger = trigger;
		return box;
	}
}
