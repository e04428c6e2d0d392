// The example: it does the Unity player's part for the scripts in src/, on the engine stand-in in
// stubs/. It builds the scene in code, calls Awake, Start, Update and OnGUI, and reads commands
// from standard input, one a line: click X Y, touch X Y, key NAME, wait S. After each command it
// prints what the screen would show.
using System;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Host {
	public const float FrameTime = 0.25f;
	public const int FieldLayer = 8;

	public static void Main () {
		Load();
		Frame();
		Console.Write(Show());
		string line;
		while ((line = Console.ReadLine()) != null) {
			Console.WriteLine("> " + line);
			Run(line);
			Console.Write(Show());
		}
	}

	/// <summary>Builds the scene that the scripts expect from an empty one, with its inspector
	/// values, then calls Awake and Start as a scene load does.</summary>
	public static void Load () {
		GameObject.scene.Clear();
		// The scripts' statics start at their defaults, as in a newly started player.
		game.noMoreMoves = false; game.winner = 0; game.CPUmode = false; CPU.isSelect = false;
		GameObject gameObject = new GameObject("Game");
		game gameScript = gameObject.AddComponent<game>();
		gameObject.AddComponent<AudioSource>();
		CPU cpuScript = new GameObject("CPU").AddComponent<CPU>();
		cpuScript.delayTime = 1;
		cpuScript.opponentScore = 1;
		cpuScript.cornerScore = 10;
		cpuScript.edgeScore = 5;
		for (int x = 1; x < 9; x++) {
			for (int y = 1; y < 9; y++) {
				GameObject square = new GameObject("f" + x + y);
				square.AddComponent<field>();
				square.AddComponent<Collider>();
				square.transform.position = new Vector3(x, 0, y);
				square.layer = FieldLayer;
			}
		}
		// The disc prefab stays out of the scene, as a prefab asset does.
		GameObject prefab = new GameObject("piece");
		GameObject.scene.Remove(prefab);
		piece pieceScript = prefab.AddComponent<piece>();
		prefab.AddComponent<Renderer>();
		pieceScript.p1Material = new Material { name = "p1" };
		pieceScript.p2Material = new Material { name = "p2" };
		new GameObject("select").AddComponent<select>();
		gameScript.piecePrefab = prefab;
		gameScript.fieldLayer = new LayerMask { value = 1 << FieldLayer };
		gameScript.reversiSkin = new GUISkin { name = "reversi" };
		gameScript.titleBackground = new Texture2D { name = "titleBackground" };
		gameScript.selectSound = new AudioClip { name = "select" };
		gameScript.placeSound = new AudioClip { name = "place" };
		gameScript.noMove = new AudioClip { name = "noMove" };
		gameScript.endSound = new AudioClip { name = "end" };
		Send("Awake");
		Send("Start");
	}

	/// <summary>One frame: Update on every live behaviour, then OnGUI where a behaviour has it.
	/// </summary>
	public static void Frame () {
		Time.deltaTime = FrameTime;
		Send("Update");
		GUI.drawn.Clear();
		Send("OnGUI");
	}

	/// <summary>Calls the message on each live behaviour that has it, objects that join the scene
	/// meanwhile included, as Unity finds its messages by name.</summary>
	static void Send (string message) {
		for (int i = 0; i < GameObject.scene.Count; i++) {
			foreach (Component component in GameObject.scene[i].components.ToList())
				component.GetType().GetMethod(message)?.Invoke(component, null);
		}
	}

	/// <summary>Runs one command: a frame with its input, then one without, so that discs spawned
	/// by the GUI show their colour; wait runs frames for S seconds of game time.</summary>
	public static void Run (string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int frames = 2;
		switch (words.FirstOrDefault()) {
			case "click":
				GUI.click = new Vector2(float.Parse(words[1]), float.Parse(words[2]));
				break;
			case "touch":
				Input.touches = new[] { new Touch { position = new Vector2(float.Parse(words[1]), float.Parse(words[2])) } };
				break;
			case "key":
				Input.keysUp.Add(Enum.Parse<KeyCode>(words[1]));
				break;
			case "wait":
				frames = Math.Max(1, (int)Math.Round(float.Parse(words[1]) / FrameTime));
				break;
			default:
				Console.WriteLine("commands: click X Y, touch X Y, key NAME, wait S");
				return;
		}
		for (int i = 0; i < frames; i++) {
			Frame();
			GUI.click = null;
			Input.touches = new Touch[0];
			Input.keysUp.Clear();
		}
	}

	/// <summary>The board as the pieces show it (row 8 at the top, the cursor's square in
	/// brackets), each control drawn in the last frame, and each clip played since the last call.
	/// </summary>
	public static string Show () {
		string[,] board = new string[9, 9];
		foreach (piece p in UnityEngine.Object.FindObjectsOfType(typeof(piece)))
			board[p.px, p.py] = p.renderer.material?.name;
		Vector3 cursor = GameObject.Find("select").transform.position;
		StringBuilder screen = new StringBuilder();
		for (int y = 8; y > 0; y--) {
			screen.Append(y);
			for (int x = 1; x < 9; x++) {
				string disc = board[x, y] ?? "..";
				screen.Append(cursor.x == x && cursor.z == y ? "[" + disc + "]" : " " + disc + " ");
			}
			screen.AppendLine();
		}
		screen.AppendLine("   1   2   3   4   5   6   7   8");
		foreach (string control in GUI.drawn)
			screen.AppendLine(control);
		AudioSource audio = (AudioSource)GameObject.Find("Game").GetComponent(typeof(AudioSource));
		foreach (AudioClip clip in audio.played)
			screen.AppendLine("sound " + clip.name);
		audio.played.Clear();
		return screen.ToString();
	}
}
