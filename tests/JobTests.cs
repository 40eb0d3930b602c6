/*
 * Plays the host's scenes through Program.Command and checks the text of Program.Screen, the
 * captured console and the game_class statics. xUnit builds a new JobTests for each test, so the
 * constructor runs before every test: it captures the console, calls game_class.resetVar, sets
 * bestLevel to 1 and starts the host on a fresh temporary save directory, which Dispose deletes
 * afterwards. Play, Spawn and Count are shortcuts for starting a run, copying a prefab into the
 * scene and counting names on a screen.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The twelve jobs, played through the host's scenes and commands, then the rules they rest on.</summary>
public class JobTests : IDisposable
{
	/// <summary>
	/// A new directory per test, so each test starts with no user_info.xml.
	/// </summary>
	readonly string save = Directory.CreateTempSubdirectory().FullName;
	readonly StringWriter output = new StringWriter();

	public JobTests()
	{
		// Collects the Debug.Log, print and OpenURL lines that the share and ad tests search; Do
		// itself writes nothing.
		Console.SetOut(output);
		game_class.resetVar();
		game_class.bestLevel = 1;
		// Scene 0's scripts start only at the first step, so the values set above are what they
		// first read.
		Program.Start(save);
	}

	public void Dispose()
	{
		Directory.Delete(save, true);
	}

	/// <summary>
	/// Unlike Main, returns the screen instead of printing it.
	/// </summary>
	static string Do(string command)
	{
		Program.Command(command);
		return Program.Screen();
	}

	/// <summary>Starts the game and lets game_user reset the run.</summary>
	static game_user Play()
	{
		// The tap's step ends by loading level 1; this step then calls Start on that scene's
		// scripts before the test touches the run.
		Do("tap user");
		Do("step");
		return GameObject.Find("user").GetComponent<game_user>();
	}

	static GameObject Spawn(GameObject prefab, float x, float y)
	{
		// Instantiate shallow-copies each component with MemberwiseClone, names the copy
		// NAME(Clone) and places it at (x, y). The copy is not joined yet, so whatever it overlaps
		// at birth counts as an old contact and raises no collision.
		return (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector2(x, y), Quaternion.identity);
	}

	static int Count(string screen, string part)
	{
		// Split gives one more piece than there are matches: two occurrences leave three pieces,
		// so 2.
		return screen.Split(part).Length - 1;
	}

	[Fact]
	public void Menu_walkers_parade_and_user_starts_the_game()
	{
		// 201 steps are 4.02 s at 0.02 s a step.
		string screen = Do("step 201");
		Assert.Equal(2, Count(screen, "char_l(Clone)"));
		Assert.Contains("v=1,0 sprite=char_", screen);
		Assert.Contains("v=-1,0 sprite=char_", screen);
		Assert.StartsWith("level 1", Do("tap user"));
	}

	[Fact]
	public void Record_is_created_read_beaten_and_kept()
	{
		string file = Path.Combine(save, "user_info.xml");
		string screen = Do("step");
		// The menu's first step is expected to write the file with score 1 and show no new-record
		// line.
		Assert.Contains("<user_score>1</user_score>", File.ReadAllText(file));
		Assert.DoesNotContain("display_new", screen);
		Assert.Contains("text=Best LV1", screen);
		Assert.Contains("text=Current LV1", screen);

		game_class.userLevel = 3;
		// Outside a step this reloads at once; the next Do's step starts the new menu's scripts.
		Application.LoadLevel(0);
		screen = Do("step");
		Assert.Contains("display_new", screen);
		Assert.Contains("text=Best LV3", screen);
		Assert.Contains("<user_score>3</user_score>", File.ReadAllText(file));

		game_class.userLevel = 2;
		// bestLevel is lowered below the file's 3, yet both screen and file are expected to keep
		// 3.
		game_class.bestLevel = 1;
		Application.LoadLevel(0);
		screen = Do("step");
		Assert.DoesNotContain("display_new", screen);
		Assert.Contains("text=Best LV3", screen);
		Assert.Contains("text=Current LV2", screen);
		Assert.Contains("<user_score>3</user_score>", File.ReadAllText(file));
	}

	[Fact]
	public void Tutorial_shows_page_two_then_returns()
	{
		Assert.StartsWith("level 2", Do("tap coin_tut"));
		// Each tap is one step: the first tap on tut is expected to show page two, the second to
		// return to the menu.
		Assert.Contains("tut 0,0 sprite=tut_2", Do("tap tut"));
		Assert.StartsWith("level 0", Do("tap tut"));
	}

	[Fact]
	public void Share_carries_the_best_level()
	{
		Do("step");
		game_class.bestLevel = 4;
		Do("tap button_share");
		Assert.Contains("OpenURL whatsapp://send?text=I%27ve%20passed%204%20level%28s%29", output.ToString());
	}

	[Fact]
	public void Escape_returns_to_the_menu_and_quits_from_it()
	{
		Do("tap user");
		// Escape from level 1 or level 2 is expected to reach the menu, and from the menu to quit.
		Assert.StartsWith("level 0", Do("esc"));
		Do("tap coin_tut");
		Assert.StartsWith("level 0", Do("esc"));
		Do("esc");
		Assert.True(Application.quit);
	}

	[Fact]
	public void Hud_follows_the_run_and_day_and_night_swap()
	{
		game_class.userHP = 5;
		game_class.timeNight = false;
		Play();
		string screen = Do("step");
		Assert.Contains("text=Night:16s", screen);
		Assert.Contains("text=HP:100", screen);
		Assert.Contains("text=LV.1", screen);
		Assert.Contains("text=Target: 5", screen);
		Assert.Contains("bg 0,0 sprite=night", screen);
		Assert.Equal(Color.red, GameObject.Find("display_hp").GetComponent<TextMesh>().color);
		// 800 steps are 800 × 0.02 = 16 s, the length shown on the day/night display.
		screen = Do("step 800");
		Assert.Contains("text=Day:16s", screen);
		Assert.Contains("bg 0,0 sprite=day", screen);
		Assert.Equal(Color.white, GameObject.Find("display_hp").GetComponent<TextMesh>().color);
	}

	[Fact]
	public void Arrows_change_velocity_up_to_eight_and_the_sprite_faces_it()
	{
		Play();
		for (int i = 0; i < 4; i++) {
			// Each tap is its own step; button_up, made at (−1, −2) beside the user at (0, 0), is
			// expected to keep that offset after the move.
			Do("tap button_up");
		}
		Do("tap button_left");
		Assert.Contains("v=-2,6", Do("step"));
		Assert.True(GameObject.Find("user").GetComponent<SpriteRenderer>().flipX);
		Vector3 user = GameObject.Find("user").GetComponent<Transform>().position;
		Vector3 button = GameObject.Find("button_up").GetComponent<Transform>().position;
		Assert.Equal(user.x - 1, button.x);
		Assert.Equal(user.y - 2, button.y);
	}

	[Fact]
	public void Attack_costs_ten_hp_and_shots_time_out()
	{
		Play();
		Do("tap button_B");
		string screen = Do("step");
		Assert.Contains("text=HP:90", screen);
		Assert.Equal(4, Count(screen, "zombie_"));
		Assert.Contains("v=5,0", screen);
		Assert.Contains("v=-5,0", screen);
		Assert.Contains("v=0,5", screen);
		Assert.Contains("v=0,-5", screen);
		// 50 steps, 1 s, are expected to clear every zombie copy.
		Assert.DoesNotContain("zombie_", Do("step 50"));

		// At HP 10 the tap is expected to send nothing and leave HP unchanged.
		game_class.userHP = 10;
		Do("tap button_B");
		Assert.DoesNotContain("zombie_", Do("step"));
		Assert.Equal(10, game_class.userHP);
	}

	[Fact]
	public void Enemies_chase_and_shoot_by_day_flee_by_night_and_spawn()
	{
		game_user user = Play();
		game_class.timeNight = false;
		// Enemy copy at (5, 0), right of the user, so chasing means velocity −1 on x.
		Spawn(user.compObject, 5, 0);
		Assert.Contains("v=-1,0 sprite=char_", Do("step 2"));
		string screen = Do("step 80");
		Assert.Contains("text=HP:85", screen);
		Assert.Contains("text_hit(Clone)", screen);
		Assert.DoesNotContain("atk_", screen);
		game_class.timeNight = true;
		Assert.Contains("v=1,0 sprite=char_", Do("step"));
		screen = Do("step 117");
		Assert.Equal(2, Count(screen, "comp(Clone)"));
		Assert.DoesNotContain("text_hit(Clone)", screen);
	}

	[Fact]
	public void Enemy_ignores_walls_and_boxes_and_by_night_heals_and_is_harmless()
	{
		game_user user = Play();
		// Enemy at 5.2 and a box at 6.4 on one line; the enemy is expected to end near x = 6 with
		// the target unchanged.
		Spawn(user.compObject, 5.2f, 0);
		Spawn(user.boxObject, 6.4f, 0);
		string screen = Do("step 70");
		Assert.Contains("comp(Clone) 6.", screen);
		Assert.Contains("text=Target: 5", screen);

		game_class.userHP = 50;
		Spawn(user.compObject.GetComponent<game_comp>().compAtkObj1, 3, 0);
		screen = Do("step 30");
		Assert.DoesNotContain("atk_", screen);
		Assert.Contains("text_hit(Clone)", screen);
		Assert.Equal(50, game_class.userHP);

		// With target 1, walking left into an enemy at (−2, 0) is expected to raise HP from 50 to
		// 60, level to 2 and target to 6.
		game_class.userTarget = 1;
		Spawn(user.compObject, -2, 0);
		Do("tap button_left");
		screen = Do("step 60");
		Assert.Contains("text=HP:60", screen);
		Assert.Contains("text=LV.2", screen);
		Assert.Contains("text=Target: 6", screen);
	}

	[Fact]
	public void Moon_makes_night_and_any_contact_takes_it_and_items_time_out()
	{
		game_user user = Play();
		game_class.timeNight = false;
		game_class.timeChange = 100;
		Spawn(user.moonObject, 0, 1.5f);
		Do("tap button_B");
		// A shot taking the moon is expected to remove it without making night.
		Assert.DoesNotContain("moon(Clone)", Do("step 10"));
		Assert.False(game_class.timeNight);

		// Walking right into the moon at (1.5, 0) is expected to make night.
		Spawn(user.moonObject, 1.5f, 0);
		GameObject box = Spawn(user.boxObject, -5, -5);
		Do("tap button_right");
		Assert.DoesNotContain("moon(Clone)", Do("step 30"));
		Assert.True(game_class.timeNight);
		Assert.True(game_class.timeChange > 700);
		game_class.timeChange = 3000;
		// 2000 steps are 40 s; the box spawned at (−5, −5) is expected to be gone while level 1
		// stays.
		Assert.StartsWith("level 1", Do("step 2000"));
		Assert.DoesNotContain(box, Application.scene);
	}

	[Fact]
	public void Game_over_returns_to_the_menu_with_the_runs_level()
	{
		game_user user = Play();
		game_class.timeNight = false;
		game_class.userHP = 15;
		game_class.userLevel = 2;
		Spawn(user.compObject.GetComponent<game_comp>().compAtkObj1, 3, 0);
		string screen = Do("step 30");
		Assert.StartsWith("level 0", screen);
		Assert.Contains("text=Current LV2", screen);
	}

	[Fact]
	public void Ad_banner_loads_at_the_top()
	{
		Do("step");
		Assert.Contains("HandleAdLoaded event received.", output.ToString());
		// onScreen counts banners constructed and not destroyed, so 1 means one live banner.
		Assert.Equal(1, GoogleMobileAds.Api.BannerView.onScreen);

		// Back from the game, the menu's new banner replaces the old one.
		Do("tap user");
		Do("esc");
		// The new menu's scripts start on this step.
		Do("step");
		Assert.Equal(1, GoogleMobileAds.Api.BannerView.onScreen);
	}

	[Fact]
	public void Rules_of_speed_target_and_hp()
	{
		Vector2 speed = game_class.speedZ(-5, 3, 4);
		// The third argument rounds both values to three decimals before comparing.
		Assert.Equal(-3, speed.x, 3);
		Assert.Equal(-4, speed.y, 3);
		game_class.decTarget(7);
		Assert.Equal(2, game_class.userLevel);
		Assert.Equal(6, game_class.userTarget);
		game_class.updateHP(50);
		Assert.Equal(100, game_class.userHP);
	}
}
