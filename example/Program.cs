// The host: plays the Unity player's part. It builds the objects of scenes 0 to 2 in code, as the
// editor would, starts scene 0 and runs the frame loop on commands typed one a line:
// "step N", "tap NAME", "esc". After each command it prints the screen.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Prefab templates. Start creates them in the scene, then LoadLevel(0) empties it, so
	/// afterwards they live only in these fields and in the script fields pointing at them;
	/// Instantiate copies them back in. No step has run when they are removed, so none of their
	/// scripts gets Start or OnDestroy.
	/// </summary>
	static GameObject charL, charR, textHit, comp, box, moon;
	/// <summary>
	/// Slot i holds atk_(i+1) and zombie_(i+1); compAtkObj1 to 4 and zombieObject1 to 4 receive
	/// them in that order.
	/// </summary>
	static readonly GameObject[] atk = new GameObject[4], zombie = new GameObject[4];

	public static void Main(string[] args)
	{
		// The directory becomes Application.persistentDataPath, where the record file is written.
		Start(args.Length > 0 ? args[0] : Directory.GetCurrentDirectory());
		string line;
		// Stops at end of input or once a command sets Application.quit; no screen is printed
		// after the quitting command.
		while (!Application.quit && (line = Console.ReadLine()) != null) {
			Command(line);
			if (!Application.quit) {
				Console.Write(Screen());
			}
		}
	}

	/// <summary>Makes the prefabs, then loads scene 0; loading takes them out of the scene.</summary>
	public static void Start(string saveDir)
	{
		Application.persistentDataPath = saveDir;
		// Start can run again in one process, as each test does, so quit is cleared; buildLevel
		// must be set before LoadLevel below calls it.
		Application.quit = false;
		Application.buildLevel = Build;
		charL = Make("char_l", 0, 0, typeof(menu_char), typeof(Rigidbody2D), typeof(SpriteRenderer));
		charR = Make("char_r", 0, 0, typeof(menu_char), typeof(Rigidbody2D), typeof(SpriteRenderer));
		textHit = Make("text_hit", 0, 0, typeof(game_display), typeof(TextMesh));
		textHit.GetComponent<TextMesh>().text = "Hit";
		comp = Make("comp", 0, 0, typeof(game_comp), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(SpriteRenderer));
		game_comp enemy = comp.GetComponent<game_comp>();
		enemy.effectHit = textHit;
		// Zombie i gets (speedX[i], speedY[i]): zombie_1 (5, 0), zombie_2 (−5, 0), zombie_3 (0,
		// 5), zombie_4 (0, −5); a step moves a body by velocity × 0.02, here 0.1 units.
		float[] speedX = { 5, -5, 0, 0 }, speedY = { 0, 0, 5, -5 };
		for (int i = 0; i < 4; i++) {
			atk[i] = Make("atk_" + (i + 1), 0, 0, typeof(game_atk), typeof(Rigidbody2D), typeof(BoxCollider2D));
			atk[i].GetComponent<game_atk>().atk_type = i + 1;
			atk[i].GetComponent<game_atk>().effectHit = textHit;
			// Half-size boxes: two such objects overlap when their centres are under 0.5 apart on
			// both axes, one against a default 1×1 box under 0.75.
			atk[i].GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
			zombie[i] = Make("zombie_" + (i + 1), 0, 0, typeof(game_zombie), typeof(Rigidbody2D), typeof(BoxCollider2D));
			zombie[i].GetComponent<game_zombie>().speed_x = speedX[i];
			zombie[i].GetComponent<game_zombie>().speed_y = speedY[i];
			zombie[i].GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
		}
		enemy.compAtkObj1 = atk[0];
		enemy.compAtkObj2 = atk[1];
		enemy.compAtkObj3 = atk[2];
		enemy.compAtkObj4 = atk[3];
		box = Make("box", 0, 0, typeof(game_item), typeof(BoxCollider2D));
		moon = Make("moon", 0, 0, typeof(game_item), typeof(BoxCollider2D));
		// Outside a step this loads at once: every object, prefabs included, leaves the scene and
		// Build(0) fills it.
		Application.LoadLevel(0);
	}

	static GameObject Make(string name, float x, float y, params Type[] components)
	{
		// The constructor puts a Transform first and adds the object to Application.scene, so Make
		// during Build fills the new scene.
		GameObject g = new GameObject(name, components);
		g.GetComponent<Transform>().position = new Vector2(x, y);
		return g;
	}

	/// <summary>
	/// Called by Application's Load after the scene is emptied. Creation order here is the order
	/// Screen prints and the order of each step's calls.
	/// </summary>
	static void Build(int level)
	{
		if (level == 0) {
			// Named user like level 1's player, so the command tap user reaches whichever of the
			// two is loaded.
			menu_button start = Make("user", 0, 0, typeof(menu_button)).GetComponent<menu_button>();
			start.charObjL = charL;
			start.charObjR = charR;
			Make("coin_tut", 0, -1.5f, typeof(menu_button));
			Make("button_share", 0, -3, typeof(menu_button));
			Make("display_new", 0, 4, typeof(menu_display), typeof(TextMesh)).GetComponent<TextMesh>().text = "New record!";
			Make("display_best", 0, 3.5f, typeof(TextMesh));
			Make("display_last", 0, 3, typeof(TextMesh));
			Make("ad_banner", 0, 5, typeof(GoogleAdsScript));
		}
		if (level == 1) {
			// Resources.Load returns null without Resources/night.png and Sprite.Create then
			// throws; it also throws if the picture is narrower than 1000 or lower than 800
			// pixels.
			Make("bg", 0, 0, typeof(game_display), typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().sprite = Sprite.Create((Texture2D)Resources.Load("night"), new Rect(0, 0, 1000, 800), new Vector2(0.5f, 0.5f));
			Make("display_day", -5, 6.5f, typeof(game_display), typeof(TextMesh));
			Make("display_hp", -2, 6.5f, typeof(game_display), typeof(TextMesh));
			Make("display_level", 1, 6.5f, typeof(game_display), typeof(TextMesh));
			Make("display_target", 4, 6.5f, typeof(game_display), typeof(TextMesh));
			game_user user = Make("user", 0, 0, typeof(game_user), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(SpriteRenderer)).GetComponent<game_user>();
			user.compObject = comp;
			user.boxObject = box;
			user.moonObject = moon;
			Make("button_up", -1, -2, typeof(game_button));
			Make("button_down", -1, -6, typeof(game_button));
			Make("button_left", -3, -5, typeof(game_button));
			Make("button_right", 1, -5, typeof(game_button));
			game_button attack = Make("button_B", 5, -5, typeof(game_button)).GetComponent<game_button>();
			attack.zombieObject1 = zombie[0];
			attack.zombieObject2 = zombie[1];
			attack.zombieObject3 = zombie[2];
			attack.zombieObject4 = zombie[3];
			// Walls have no body, and Overlap needs one in a pair, so they meet only moving
			// objects. Inner faces lie at ±7 on each axis, as 7.5 − 1/2.
			Make("brick (1)", 0, 7.5f, typeof(BoxCollider2D)).GetComponent<BoxCollider2D>().size = new Vector2(16, 1);
			Make("brick (2)", 0, -7.5f, typeof(BoxCollider2D)).GetComponent<BoxCollider2D>().size = new Vector2(16, 1);
			Make("brick (3)", -7.5f, 0, typeof(BoxCollider2D)).GetComponent<BoxCollider2D>().size = new Vector2(1, 16);
			Make("brick (4)", 7.5f, 0, typeof(BoxCollider2D)).GetComponent<BoxCollider2D>().size = new Vector2(1, 16);
		}
		if (level == 2) {
			Make("tut", 0, 0, typeof(menu_button), typeof(SpriteRenderer));
		}
	}

	/// <summary>Runs one typed command: "step N", "tap NAME" or "esc".</summary>
	public static void Command(string line)
	{
		// At most two parts, so a name with spaces such as brick (1) stays whole.
		string[] words = line.Trim().Split(' ', 2);
		if (words[0] == "step") {
			// No count means one step; a non-number makes int.Parse throw. The loop stops as soon
			// as a step quits.
			int count = words.Length > 1 ? int.Parse(words[1]) : 1;
			for (int i = 0; i < count && !Application.quit; i++) {
				Application.Step();
			}
		}
		if (words[0] == "tap" && words.Length > 1) {
			// Find returns the first scene object with that name. Step sends OnMouseDown after
			// physics and clears tapped at its end, so a tap lasts one step.
			Input.tapped = GameObject.Find(words[1]);
			if (Input.tapped == null) {
				Console.WriteLine("no object " + words[1]);
			} else {
				Application.Step();
			}
		}
		if (words[0] == "esc") {
			// Held for this step only: Step sets keyDown back to None.
			Input.keyDown = KeyCode.Escape;
			Application.Step();
		}
	}

	/// <summary>The level, then each object: "NAME x,y", a body's velocity, its sprite, its text.</summary>
	public static string Screen()
	{
		StringBuilder screen = new StringBuilder("level " + Application.loadedLevel + "\n");
		// Creation order; objects made during the last step are already listed.
		foreach (GameObject g in Application.scene) {
			Vector3 p = g.GetComponent<Transform>().position;
			screen.Append(g.name + " " + Number(p.x) + "," + Number(p.y));
			if (g.GetComponent<Rigidbody2D>() != null) {
				Vector2 v = g.GetComponent<Rigidbody2D>().velocity;
				screen.Append(" v=" + Number(v.x) + "," + Number(v.y));
			}
			// The ?. skips objects without a SpriteRenderer as well as ones without a sprite.
			if (g.GetComponent<SpriteRenderer>()?.sprite != null) {
				screen.Append(" sprite=" + g.GetComponent<SpriteRenderer>().sprite.texture.name);
			}
			if (g.GetComponent<TextMesh>() != null) {
				screen.Append(" text=" + g.GetComponent<TextMesh>().text);
			}
			screen.Append("\n");
		}
		return screen.ToString();
	}

	static string Number(float f)
	{
		// Rounds to two places; adding 0f turns −0 into 0 so "-0" never prints, and "0.##" drops
		// trailing zeros: −0.004 gives 0, 2.50 gives 2.5. Invariant culture keeps the point as
		// decimal mark, apart from the comma between x and y.
		return (MathF.Round(f, 2) + 0f).ToString("0.##", CultureInfo.InvariantCulture);
	}
}
