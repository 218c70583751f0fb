// The host: does the engine's part that Unity does from its scene files. It builds the four scenes
// in build order with blank placeholder art, plays the Game animator's clips, runs the frames and
// turns typed commands into presses: tap, tap NAME, wait SECONDS.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program {
	static Program () {
		Engine.Levels = new (string, Action)[] { ("Splash", Splash), ("Tuto", Tuto), ("Game", BuildGame), ("Cred", Credits) };
	}

	static void Main () {
		Application.LoadLevel(0);
		for (string line; !Engine.quit && (line = Console.ReadLine()) != null; ) Console.WriteLine(Run(line));
	}

	// Runs one command and returns one line of what the screen shows.
	public static string Run (string command) {
		string[] words = command.Trim().Split(' ', 2);
		if (words[0] == "wait") {
			for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 50); i > 0 && !Engine.quit; i--) Engine.Frame(0.02f);
		} else if (words[0] == "tap") {
			GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
			if (words.Length > 1 && target == null) return "no active object " + words[1];
			Input.mousePosition = target == null ? new Vector3(Screen.width / 2, Screen.height / 2) : Centre(target);
			Input.held = Input.down = true;
			Engine.Frame(0.02f);
			Input.held = Input.down = false;
		} else return "commands: tap, tap NAME, wait SECONDS";
		string texts = string.Join(", ", Object.FindObjectsOfType(typeof(GUIText)).Select(t => ((GUIText)t).text));
		string buttons = string.Join(", ", Object.FindObjectsOfType(typeof(GUITexture)).Select(t => t.name));
		string beetles = string.Join(", ", Engine.scene.Where(g => g.activeInHierarchy && (g.GetComponent<Besouro>() != null || g.GetComponent<Besouro1>() != null))
			.Select(g => string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.0}, {2:0.0})", g.name, g.transform.position.x, g.transform.position.y)));
		return string.Format(CultureInfo.InvariantCulture, "{0} t={1:0.00} | texts: {2} | buttons: {3} | beetles: {4}", Engine.Levels[Application.loadedLevel].name, Time.time, texts, buttons, beetles);
	}

	// A GUITexture's inset centre, else the object's position through the camera.
	static Vector3 Centre (GameObject g) {
		if (g.guiTexture != null) return new Vector3(g.guiTexture.pixelInset.x + g.guiTexture.pixelInset.width / 2, g.guiTexture.pixelInset.y + g.guiTexture.pixelInset.height / 2);
		Vector3 p = g.transform.position;
		return new Vector3(p.x * Screen.height / 10 + Screen.width / 2, p.y * Screen.height / 10 + Screen.height / 2);
	}

	static GameObject Make (string name, float x = 0, float y = 0, GameObject parent = null, bool active = true) {
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y);
		if (parent != null) g.transform.parent = parent.transform;
		g.SetActive(active);
		return g;
	}

	// GUI layout is at 320 x 480 px, as GuiReSize expects.
	static void Button (string name, float x, float y, GameObject panel = null) {
		Make(name, 0, 0, panel).AddComponent<GUITexture>().pixelInset = new Rect(x, y, 100, 40);
	}

	static GUIText Text (string name, float x, float y, bool active = true) {
		GUIText t = Make(name, 0, 0, null, active).AddComponent<GUIText>();
		t.pixelOffset = new Vector2(x, y);
		t.fontSize = 16;
		return t;
	}

	// Beetle prefabs are assets, not scene objects.
	static GameObject Beetle (string colour) {
		GameObject b = new GameObject(colour);
		Engine.scene.Remove(b);
		b.AddComponent<Animator>();
		b.AddComponent<Collider2D>();
		b.AddComponent<Besouro>();
		return b;
	}

	static void Splash () { Make("Splash").AddComponent<LoadGame>().Load = "Tuto"; }

	static void Tuto () {
		GameObject g = Make("Tuto");
		g.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 320, 480);
		g.AddComponent<Tuto>().Tut = new[] { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) };
		g.AddComponent<Skip>().Load = "Game";
	}

	static void Credits () { Make("Cred").AddComponent<Cred>(); }

	// Frogs stand at x 2.9 on either side, rows y 2, 0 and -2; beetles climb the lanes at x 1.3, in
	// reach of the frogs' 2-unit rays; the menu items stand at x 0, out of every ray.
	static void BuildGame () {
		GameObject root = Make("Game");
		Game game = root.AddComponent<Game>();
		Animator animator = root.AddComponent<Animator>();
		Animator nick = Make("Nick").AddComponent<Animator>();
		game.Nick = nick;
		Make("FT").AddComponent<FT>().Anim = nick;
		GameObject exit = Make("exit", 0, -4.5f);
		exit.AddComponent<Collider>();
		exit.AddComponent<BTscript>().Anim = nick;

		string[] colours = { "R", "G", "B", "Y", "O", "P" };
		for (int i = 0; i < 6; i++) {
			float side = i < 3 ? -1 : 1, y = 2 - 2 * (i % 3);
			GameObject frog = Make("SAPO " + colours[i], 2.9f * side, y);
			frog.AddComponent<Animator>();
			frog.AddComponent<Collider2D>();
			SpriteRenderer look = frog.AddComponent<SpriteRenderer>();
			Sapo sapo = frog.AddComponent<Sapo>();
			sapo.cor = colours[i];
			sapo.Dir = new Vector2(-side, 0);
			sapo.ShotPoint = Make("ShotPoint", 2.35f * side, y, frog);
			sapo.Life = Make("Life", 2.9f * side, y - 0.7f, frog);
			sapo.Life.AddComponent<SpriteRenderer>();
			sapo.Life.AddComponent<ColorA>().Copy = look;
			sapo.Bar = Enumerable.Range(0, 11).Select(n => new Sprite()).ToArray();
		}
		game.Lanca = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			game.Lanca[i] = Make(i == 0 ? "Laucher L" : "Laucher R", i == 0 ? -1.3f : 1.3f, -5.5f, null, false);
			Laucher laucher = game.Lanca[i].AddComponent<Laucher>();
			laucher.Obj = colours.Skip(3 * i).Take(3).Select(Beetle).ToArray();
			laucher.freq = 2;
		}
		game.Lanca[0].AddComponent<ChageNickoff>().Anim = nick;

		string[] items = { "1", "2", "3", "4", "5", "7" };
		for (int i = 0; i < items.Length; i++) Make("artes_separadas_001_" + items[i], 0, 3 - i - (i > 2 ? 1 : 0)).AddComponent<Collider2D>().size = new Vector2(0.5f, 0.5f);

		game.ScorreT = Text("Score", 150, 450);
		Button("bt_pause", 270, 430);
		game.OPause = Make("OPause", 0, 0, null, false);
		Button("bt_backtogame", 110, 260, game.OPause);
		Button("bt_menu", 110, 200, game.OPause);
		game.OGO = Make("OGO", 0, 0, null, false);
		Button("bt_menu", 110, 200, game.OGO);
		Button("bt_highscores", 110, 140, game.OGO);
		Button("bt_exit", 110, 80, game.OGO);
		game.OTA = Make("OTA", 0, 4, null, false);
		game.OTA.AddComponent<Ponteiro>().TA = true;
		game.ADS = Text("ADS", 150, 400, false).gameObject;
		game.ADS.AddComponent<ScorrePlusPlus>();

		GameObject end = Make("EndTuto", 0, 0, null, false);
		end.AddComponent<EndTuto>().Lanca = game.Lanca;
		GameObject tutorialBeetle = Make("Besouro1", -1.3f, 2, null, false);
		tutorialBeetle.AddComponent<Animator>();
		tutorialBeetle.AddComponent<Collider2D>();
		tutorialBeetle.AddComponent<Besouro1>();

		// The controller's clips: StartGame and StartTuto start the frogs; the tutorial beetle comes
		// as SAPO R's colour, Kill turns it to another, Kill2 hides it and ends the tutorial.
		animator.clips = clip => {
			if (clip == "StartGame" || clip == "StartTuto") foreach (Sapo s in Object.FindObjectsOfType(typeof(Sapo))) s.StartG = true;
			if (clip == "StartTuto") { tutorialBeetle.name = "R"; tutorialBeetle.SetActive(true); }
			if (clip == "Kill") tutorialBeetle.name = "B";
			if (clip == "Kill2") { tutorialBeetle.SetActive(false); end.SetActive(true); }
		};
	}
}
