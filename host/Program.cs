// Stands in for the Unity player, which can't run here: it builds each scene's objects from the game's
// real classes (Scenes.cs), runs frames on game time and takes typed commands, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Host {
	public const string Usage = "commands: click NAME | swipe up|down|left|right | wait SECONDS | load SCENE | show | solve | join | recv TEXT | drop | quit";

	static readonly Dictionary<string, Vector2> Directions = new Dictionary<string, Vector2> {
		{ "up", new Vector2(0, 1) }, { "down", new Vector2(0, -1) }, { "left", new Vector2(-1, 0) }, { "right", new Vector2(1, 0) },
	};

	public static void Main() {
		PlayerPrefs.path = "playerprefs.txt";
		Boot();
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") Run(line);
	}

	public static void Boot() {
		Scenes.Register();
		Engine.Load(Scenes.First);
		Engine.Frame();
	}

	public static void Run(string line) {
		// Text after # is dropped and the rest splits once, so recv 2 4 gives the argument 2 4; a
		// blank line gives an empty command.
		var words = line.Split('#')[0].Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
		string command = words.Length > 0 ? words[0] : "", arg = words.Length > 1 ? words[1] : null;
		switch (command) {
			case "click" when arg != null:
				// A click on nothing returns before the frames below, so game time stays put.
				if (!Click(arg)) return;
				break;
			case "swipe" when arg != null && Directions.ContainsKey(arg):
				Swipe(Directions[arg]);
				break;
			// A missing, unparsable or negative time falls through to the usage line.
			case "wait" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds) && seconds >= 0:
				Wait(seconds);
				break;
			case "load" when arg != null:
				Application.LoadLevel(arg);
				break;
			case "show":
				Console.Write(Screen());
				break;
			case "solve" when Game.obj:
				Game.obj.KI(Board());
				break;
			case "join":
				GPGMultiplayer.opponentJoins();
				break;
			case "recv" when arg != null:
				GPGMultiplayer.opponentSends(arg);
				break;
			case "drop":
				GPGMultiplayer.opponentLeaves();
				break;
			default:
				Console.WriteLine(Usage);
				return;
		}
		// Half a second of frames follows each accepted command, so what it starts, such as 0.1 s
		// tile moves, can finish.
		Wait(0.5f);
	}

	public static void Wait(float seconds) {
		// Runs round(seconds / deltaTime) frames: at 1/60 s steps, 0.5 gives 30; half a step or
		// less gives none, as Math.Round rounds halves to even.
		for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++) Engine.Frame();
	}

	static bool Click(string name) {
		var target = GameObject.Find(name);
		// Scene objects get OnMouseDown; otherwise a label that GUI.Button has recorded goes to
		// guiClick, so that button returns true when drawn.
		if (target) Engine.Send(target, "OnMouseDown");
		else if (Engine.guiLabels.Contains(name)) Engine.guiClick = name;
		else Console.WriteLine("nothing visible is named " + name);
		return target || Engine.guiClick != null;
	}

	static void Swipe(Vector2 direction) {
		// One frame pressed at (512, 384), then one released 200 pixels along the direction, at
		// (312, 384) for left.
		Input.mousePosition = new Vector3(512, 384, 0);
		Engine.mouseDown = true;
		Engine.Frame();
		Input.mousePosition = new Vector3(512 + direction.x * 200, 384 + direction.y * 200, 0);
		Engine.mouseUp = true;
		Engine.Frame();
	}

	// The own board, read from the Tile objects, which Game names "x_y".
	public static int[,] Board() {
		var board = new int[4, 4];
		// Tile 2_3 fills board[2, 3], x first; squares without an active tile stay 0.
		foreach (var tile in Engine.Active().Select(o => o.GetComponent<Tile>()).Where(t => t)) {
			var xy = tile.name.Split('_');
			board[int.Parse(xy[0]), int.Parse(xy[1])] = tile.value;
		}
		return board;
	}

	public static string Screen() {
		var text = new StringBuilder("scene: " + Application.loadedLevelName + "\n");
		var visible = Engine.Active().Where(o => o.renderer && !o.GetComponent<Tile>()).ToList();
		if (Game.obj) {
			var board = Board();
			text.AppendLine("board:");
			for (int y = 0; y < 4; y++) text.AppendLine(string.Concat(Enumerable.Range(0, 4).Select(x => board[x, y].ToString().PadLeft(6))));
		}
		if (OppController.obj) {
			text.AppendLine("opponent:");
			for (int y = 0; y < 4; y++)
				text.AppendLine(string.Concat(OppController.obj.tiles.Skip(y * 4).Take(4).Select(t => TileValue(t.renderer.material).PadLeft(6))));
			visible = visible.Except(OppController.obj.tiles).ToList();
		}
		var others = new List<string>();
		foreach (var o in visible) {
			var mesh = o.GetComponent<TextMesh>();
			var texture = o.renderer.material.mainTexture;
			if (mesh) text.AppendLine(o.name + ": " + mesh.text.Replace("\n", " "));
			else others.Add(o.name + (texture ? " [" + texture.name + "]" : ""));
		}
		if (Engine.guiLabels.Count > 0) text.AppendLine("buttons: " + string.Join(", ", Engine.guiLabels));
		return text.AppendLine("visible: " + string.Join(", ", others)).ToString();
	}

	/// <summary>
	/// m_128 shows 128; m_none, a null name or any other name shows 0.
	/// </summary>
	static string TileValue(Material material) => material.name?.StartsWith("m_") == true && material.name != "m_none" ? material.name.Substring(2) : "0";
}
