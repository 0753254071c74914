// The scenes, which Unity would load from its scene files: each builder makes the objects a scene holds,
// from the game's real classes, with every object a script's public field needs, named after the field.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Scenes {
	public const string First = "Logos";

	/// <summary>
	/// Create gives these names a ButtonClick as well as a Renderer; any other drawn name is a
	/// plain object.
	/// </summary>
	static readonly string[] Buttons = {
		"SPButton", "MPButton", "sound_on", "sound_off", "leaderboards", "moregames", "noads", "icon_1", "icon_2", "icon_3",
		"facebook", "twitter", "whatsapp", "fbmessenger", "HelpBtn", "SkipHelp", "MoveNext", "Home", "tryagain", "keepplaying",
		"quickmatch", "playwithfriend", "invitations", "ConnectClose",
	};

	/// <summary>
	/// Field name to object name where they differ: a field named singleplayer is wired to an
	/// object named SPButton. Unlisted fields use their own name.
	/// </summary>
	static readonly Dictionary<string, string> ButtonFields = new Dictionary<string, string> {
		{ "singleplayer", "SPButton" }, { "multiplayer", "MPButton" }, { "soundon", "sound_on" }, { "soundoff", "sound_off" },
		{ "tryagainbtn", "tryagain" }, { "messanger", "fbmessenger" },
	};

	// The entries of the array fields that the scripts index.
	static readonly Dictionary<string, string[]> Entries = new Dictionary<string, string[]> {
		{ "soundclips", new[] { "gameover", "win", "move" } },
		{ "pages", new[] { "help1", "help2", "help3" } },
		{ "Flags", new[] { "Flag", "OpponentFlag" } },
		{ "tiles", Enumerable.Range(0, 16).Select(i => "opponent" + i).ToArray() },
	};

	public static void Register() {
		Engine.scenes[First] = () => {
			Add<ConfigAnims>();
			Add<gameConfigs>();
			Add<GPGMultiplayerUI>();
		};
		Engine.scenes["Menu"] = () => {
			Add<MenuController>();
			Add<GSConfig>();
			Make("icon_1", "icon_2", "icon_3", "facebook", "twitter", "whatsapp", "fbmessenger");
		};
		Engine.scenes["SinglePlayer"] = () => {
			Add<UIUpdater>();
			// Skipped fields keep the script's own value. The status object is wired plain, so it
			// gets a TextMesh to hold its text.
			Add<GameNavigation>("oppwin", "opploose", "playwin", "playloose").statusmessage.AddComponent<TextMesh>();
			Add<HelpController>();
			Add<RPlayer>();
			AddGame("Flags");
			Make("HelpBtn", "SkipHelp", "MoveNext", "Home");
		};
		Engine.scenes["MultiMenu"] = () => {
			Add<RMultiPageController>();
			Make("quickmatch", "playwithfriend", "invitations", "Home");
		};
		Engine.scenes["MultiPlayer"] = () => {
			Add<UIUpdater>();
			Add<GameNavigation>().statusmessage.AddComponent<TextMesh>();
			// Engine.Load runs Awake only after the builder returns, so RPlayer's Awake sees this
			// and starts no music here.
			Add<RPlayer>().PlayMusicDefault = false;
			AddGame();
			Add<OppController>();
			Add<MsgManager>();
			Make("ConnectClose", "Home");
		};
		Engine.scenes["Menu1"] = () => Add<Menu1>();
	}

	static T Add<T>(params string[] skip) where T : Component {
		var script = new GameObject(typeof(T).Name).AddComponent<T>();
		Wire(script, skip);
		return script;
	}

	static void AddGame(params string[] skip) {
		var game = new GameObject("Game").AddComponent<Game>();
		game.slider = Prefab("slider", typeof(Tile), typeof(TileAnimator), typeof(Renderer), typeof(Collider));
		game.slider.tag = "Tile";
		game.cell = Prefab("cell");
		game.backGround = Prefab("backGround");
		Wire(game, skip);
	}

	// A prefab is kept outside the scene, as Unity keeps it in the project.
	static GameObject Prefab(string name, params Type[] components) {
		var prefab = new GameObject(name);
		foreach (var type in components) prefab.AddComponent(type);
		// Out of Engine.objects, so scene loads neither wake nor destroy it and it never counts as
		// active.
		Engine.objects.Remove(prefab);
		return prefab;
	}

	static void Make(params string[] names) {
		foreach (var name in names) Create(typeof(GameObject), name);
	}

	static void Wire(Component script, string[] skip) {
		foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			// Only fields the game's own classes declare; skipped names keep the script's value.
			if (field.DeclaringType.Assembly != typeof(Game).Assembly || skip.Contains(field.Name)) continue;
			var type = field.FieldType;
			// A listed array is replaced whole, one object per entry: tiles becomes opponent0 to
			// opponent15.
			if (type.IsArray && Entries.TryGetValue(field.Name, out var names)) {
				var array = Array.CreateInstance(type.GetElementType(), names.Length);
				for (int i = 0; i < names.Length; i++) array.SetValue(Create(type.GetElementType(), names[i]), i);
				field.SetValue(script, array);
			} else if (typeof(Object).IsAssignableFrom(type) && field.GetValue(script) == null) {
				field.SetValue(script, Create(type, ButtonFields.GetValueOrDefault(field.Name, field.Name)));
			}
		}
	}

	// What is drawn (a GameObject, text or a renderer) gets a Renderer; a button also gets ButtonClick.
	static object Create(Type type, string name) {
		if (type == typeof(GameObject) || type == typeof(TextMesh) || type == typeof(Renderer)) {
			var drawn = new GameObject(name);
			drawn.AddComponent<Renderer>();
			if (Buttons.Contains(name)) drawn.AddComponent<ButtonClick>();
			return type == typeof(GameObject) ? drawn : type == typeof(Renderer) ? drawn.renderer : drawn.AddComponent<TextMesh>();
		}
		// Other components sit on a bare object of that name; any other type is an asset with no
		// GameObject.
		if (typeof(Component).IsAssignableFrom(type)) return new GameObject(name).AddComponent(type);
		var asset = (Object)Activator.CreateInstance(type);
		asset.name = name;
		return asset;
	}
}
