/*
 * Plays the game's scenes through text commands sent to Game.Do, then checks the objects,
 * components, labels, saved settings and static fields they leave behind. Each test starts with
 * Begin, which shuts the engine down, clears saved settings and loads a scene. The test then
 * drives the scene with Do and advances simulated time with WaitUntil, which repeats short waits
 * until a condition holds. NextMonster, ColourButton and ShootAt build on these to find, aim at
 * and hit monsters. Tests share static fields such as Serializer.lvlNum, LaunchScript.key and
 * DieScript.dieing, along with PlayerPrefs and Time.timeScale, so the assembly turns off parallel
 * test runs.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A test a job of shared/jobs.md, played through the scenes of example/ with typed commands.</summary>
public class JobTests {
	// Quits whatever ran before, forgets the saved settings and opens the scene.
	internal static void Begin(string scene) {
		Game.Setup();
		Engine.Quit();
		// Clearing the prefs gives each test the defaults it checks: volumes of 0.5 and a best
		// result of 0.
		PlayerPrefs.DeleteAll();
		Application.LoadLevel(scene);
		// The two frames step the engine after the load, so tests can find spawned objects such as
		// Player(Clone) right after Begin.
		Engine.Frame();
		Engine.Frame();
	}

	internal static void Do(params string[] commands) {
		// Each command must return an empty string; any other text fails the test and shows up as
		// the actual value.
		foreach (string command in commands) Assert.Equal("", Game.Do(command));
	}

	internal static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	internal static void WaitUntil(Func<bool> done, float seconds = 20) {
		// The condition is checked before the first wait, so a condition that already holds costs
		// no time. The limit grows by Engine.frameTime per step, while each step asks for a 0.02
		// wait.
		for (float t = 0; !done(); t += Engine.frameTime) {
			Assert.True(t < seconds, "timed out");
			Do("wait 0.02");
		}
	}

	internal static GameObject NextMonster() {
		// Uses the default 20-second limit and returns whichever Monster(Clone) the scene finds
		// first.
		WaitUntil(() => GameObject.Find("Monster(Clone)") != null);
		return GameObject.Find("Monster(Clone)");
	}

	/// <summary>
	/// Any key other than "R" or "G" maps to Blue, including "B".
	/// </summary>
	internal static string ColourButton(string key) { return key == "R" ? "Red" : key == "G" ? "Green" : "Blue"; }

	// Clicks the field at the monster's height and a little right of it.
	internal static void ShootAt(GameObject target) {
		Vector3 p = Find<Camera>("Camera").WorldToScreenPoint(target.transform.position);
		// The invariant culture keeps a dot as the decimal mark in the command, even when a test
		// has switched the machine to a Russian locale. The 10-pixel shift puts the click to the
		// right of the monster's centre.
		Do(string.Format(CultureInfo.InvariantCulture, "click Field {0} {1}", p.x + 10, p.y));
	}

	/// <summary>
	/// The player is looked up on every use, so after a reload it refers to the new Player(Clone)
	/// and not the old one.
	/// </summary>
	static PlayerScript Player => GameObject.Find("Player(Clone)").GetComponent<PlayerScript>();

	[Fact]
	public void StartMakesTheLastingPlayerWithTheSavedSettings() {
		// Zero is not NeverSleep, so the later check shows that loading the menu set the timeout.
		Screen.sleepTimeout = 0;
		Begin("MenuScene");
		GameObject player = GameObject.Find("Player(Clone)");
		Assert.Equal((0.5f, 0.5f, false, false), (Player.mVolume, Player.sVolume, Player.mMute, Player.vMute));
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.True(Player.vMusic.isPlaying);
		Assert.False(Player.music.isPlaying);
		Do("click Play", "wait 0.1");
		// The same object is still present after Play, so the player outlives the scene change.
		Assert.Same(player, GameObject.Find("Player(Clone)"));

		Do("click Pause", "click ToMenu", "click Settings", "slide Music 0.3", "click MuteMusic", "click MuteSound");
		// This reload skips PlayerPrefs.DeleteAll, so the settings saved through the menu must
		// survive into the new player.
		Engine.Quit();
		Application.LoadLevel("MenuScene");
		Engine.Frame();
		Engine.Frame();
		Assert.NotSame(player, GameObject.Find("Player(Clone)"));
		Assert.Equal((0.3f, true, true), (Player.mVolume, Player.mMute, Player.vMute));
		// Both sources read 0 even though mVolume holds 0.3, because the music and sound mutes
		// were both saved.
		Assert.Equal((0f, 0f), (Player.vMusic.volume, Player.sound[0].volume));
		Assert.True(Player.vMusic.isPlaying);
	}

	[Fact]
	public void ButtonsLoadTheLevels() {
		Begin("MenuScene");
		// Setting the level to 3 first lets the next check show that Play resets it to 0.
		Serializer.lvlNum = 3;
		Do("click Play", "wait 0.1");
		Assert.Equal(("GameScene", 0), (Application.loadedLevelName, Serializer.lvlNum));
		Assert.True(Player.music.isPlaying);
		Assert.False(Player.vMusic.isPlaying);
		GameObject launcher = GameObject.Find("Launcher");
		Do("click Pause", "click Replay", "wait 0.1");
		Assert.Equal("GameScene", Application.loadedLevelName);
		// Replay from the pause menu builds a new Launcher and brings time back to 1, even though
		// pausing had stopped it.
		Assert.NotSame(launcher, GameObject.Find("Launcher"));
		Assert.Equal(1, Time.timeScale);
		Do("click Pause", "click ToMenu", "wait 0.1");
		Assert.Equal("MenuScene", Application.loadedLevelName);
		Assert.False(Player.music.isPlaying);
		Assert.True(Player.vMusic.isPlaying);
		Do("click Tutorial", "wait 0.1");
		Assert.Equal("TutorialScene", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsMenuSetsSavesAndMutes() {
		Begin("MenuScene");
		Do("click Settings", "slide Music 0.8", "slide Sound 0.3", "wait 0.1");
		Assert.Equal((0.8f, 0.3f), (PlayerPrefs.GetFloat("musicVolume"), PlayerPrefs.GetFloat("soundVolume")));
		Assert.Equal((0.8f, 0.3f), (Player.vMusic.volume, Player.sound[0].volume));

		Do("click MuteMusic");
		// Muting music silences both the menu source and the game source, and unmuting restores
		// them to the slider's 0.8.
		Assert.Equal((0f, 0f), (Player.vMusic.volume, Player.music.volume));
		Assert.Equal(new Color(.5f, .5f, .5f), Find<UITexture>("MuteMusic").color);
		Do("click MuteMusic");
		Assert.Equal((0.8f, 0.8f), (Player.vMusic.volume, Player.music.volume));
		Assert.Equal(Color.white, Find<UITexture>("MuteMusic").color);
		Do("click MuteSound");
		Assert.True(Player.sound.All(s => s.volume == 0));

		Do("slide Brightness 0.4");
		Assert.Equal(0.4f, Find<UITexture>("Shade").color.a);
		Do("click Close");
		Assert.Null(GameObject.Find("Menu2(Clone)"));
		Do("key Escape");
		// After Close, Escape brings Menu2 back, and a second click on Settings closes it again.
		Assert.NotNull(GameObject.Find("Menu2(Clone)"));
		Do("click Settings");
		Assert.Null(GameObject.Find("Menu2(Clone)"));
	}

	[Fact]
	public void PauseMenuStopsTimeAndShowsTheSavedVolumes() {
		Begin("MenuScene");
		// In the menu scene, neither ad command opens a menu.
		Do("ad banner", "ad interstitial");
		Assert.Null(GameObject.Find("Menu(Clone)"));
		Assert.Null(GameObject.Find("Menu2(Clone)"));

		Do("click Play", "wait 0.1", "click Pause", "wait 0.02");
		Assert.Equal(0, Time.timeScale);
		Do("slide MusicVolume 0.7", "slide SoundVolume 0.2", "click Resume");
		Assert.Null(GameObject.Find("Menu(Clone)"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal((0.7f, 0.2f), (PlayerPrefs.GetFloat("musicVolume"), PlayerPrefs.GetFloat("soundVolume")));

		// In the game scene an interstitial ad brings up the pause menu, whose sliders read back
		// the volumes saved before Resume.
		Do("ad interstitial");
		Assert.Equal((0.7f, 0.2f), (Find<UISlider>("MusicVolume").value, Find<UISlider>("SoundVolume").value));
		Do("key Escape");
		Assert.Null(GameObject.Find("Menu(Clone)"));
		// Escape closes that menu, while two banner commands leave a menu open with time stopped.
		Do("ad banner", "ad banner");
		Assert.NotNull(GameObject.Find("Menu(Clone)"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void ColourButtonsChooseTheMissileColour() {
		Begin("GameScene");
		// Red is the starting colour: its button is enlarged to 1.1 and the cannon shows the red
		// sprite.
		Assert.Equal(("R", 1.1f, "red_cannon1"), (LaunchScript.key, Find<Transform>("Red").localScale.x, Find<UISprite>("Cannon").spriteName));
		Do("click Blue");
		Assert.Equal(("B", "blue_cannon1"), (LaunchScript.key, Find<UISprite>("Cannon").spriteName));
		Assert.Equal((1f, 1f, 1.1f), (Find<Transform>("Red").localScale.x, Find<Transform>("Green").localScale.x, Find<Transform>("Blue").localScale.x));
		// The missile takes the key chosen before the shot.
		Do("click Field 900 360");
		GameObject missile = GameObject.Find("Missile(Clone)");
		Assert.Equal(("B", "yadro_blue"), (missile.GetComponent<MissleKey>().keyString, missile.GetComponent<UISprite>().spriteName));
	}

	[Fact]
	public void FieldClickFiresFromTheCannonTowardTheClick() {
		Begin("GameScene");
		// A click this far left fires nothing and plays no shot sound.
		Do("click Field 100 360");
		Assert.Null(GameObject.Find("Missile(Clone)"));
		Assert.False(Player.sound[3].isPlaying);

		Do("click Field 1000 720");
		GameObject missile = GameObject.Find("Missile(Clone)");
		Assert.Equal("yadro_red", missile.GetComponent<UISprite>().spriteName);
		Vector2 v = missile.GetComponent<Rigidbody2D>().velocity;
		Assert.Equal(1 / 2.3, v.y / v.x, 3); // toward (1, 1) from the cannon at (-1.3, 0)
		// The missile starts near the cannon, left of x -1.2.
		Assert.True(missile.transform.position.x < -1.2f);
		Assert.True(Player.sound[3].isPlaying);
		Assert.Equal("hare_shot", Find<UITexture>("Hare").mainTexture.name);
		Do("wait 0.2");
		// The shot texture lasts under 0.2 seconds before the plain hare returns.
		Assert.Equal("hare", Find<UITexture>("Hare").mainTexture.name);
	}

	[Fact]
	public void SpawnersSendMonstersOfTheirColourFromTheRight() {
		Begin("GameScene");
		GameObject monster = NextMonster();
		string key = monster.GetComponent<MonsterSpawn>().monsterName;
		Assert.Contains(key, new[] { "R", "G", "B" });
		Assert.Equal("Spawner", monster.transform.parent.gameObject.name);
		float speed = monster.GetComponent<Rigidbody2D>().velocity.x;
		// Speed is rounded to 3 places, since it may not be exactly -0.3 or -0.2.
		Assert.Contains(Math.Round(speed, 3), new[] { -0.3, -0.2 });
		Do("wait 0.5");
		// With speed -0.2 the bound is 1.9 - 0.09 = 1.81, and with -0.3 it is 1.9 - 0.135 = 1.765.
		// The 0.45 factor leaves slack below the 0.5 seconds waited.
		Assert.True(monster.transform.position.x < 1.9f + speed * 0.45f);
		string colour = ColourButton(key).ToLower();
		Assert.StartsWith(colour + "_walk_", monster.GetComponent<UI2DSprite>().sprite2D.name);
		// The health bar stays hidden while the monster has not been hit.
		Assert.False(monster.GetComponent<MonsterDamage>().hBar.foregroundWidget.enabled);
	}

	[Fact]
	public void MissileOfTheMonstersColourKillsIt() {
		Begin("GameScene");
		GameObject monster = NextMonster();
		Do("click " + ColourButton(monster.GetComponent<MonsterSpawn>().monsterName));
		ShootAt(monster);
		MonsterDamage damage = monster.GetComponent<MonsterDamage>();
		// Matching the button to the monster's key makes the missile the monster's colour.
		WaitUntil(() => damage.health <= 0, 3);
		Assert.Null(GameObject.Find("Missile(Clone)"));
		Assert.Equal(0, damage.hBar.value);
		Assert.False(monster.GetComponent<BoxCollider2D>().enabled);
		Assert.Equal(Vector2.zero, monster.GetComponent<Rigidbody2D>().velocity);
		Assert.Contains("_burst_", monster.GetComponent<UI2DSprite>().sprite2D.name);
		Assert.True(Player.sound[1].isPlaying);
		Do("wait 0.5");
		// Unity's overloaded == treats a destroyed object as null, while the C# reference here is
		// not null, so Assert.Null would not fit.
		Assert.True(monster == null);
	}

	[Fact]
	public void CloseKillsAddUpInTheComboAndMoveToTheScore() {
		Begin("GameScene");
		ComboController.Got(1);
		Do("wait 0.5");
		// The second point arrives 0.5 seconds after the first and joins the same combo, which
		// shows +2.
		ComboController.Got(1);
		Assert.Equal("+2", Find<UILabel>("ComboLabel").text);
		Assert.Equal(new Vector3(0, 0.6f), Find<Transform>("Combo").position);
		Do("wait 0.9");
		Assert.Equal("+2", Find<UILabel>("ComboLabel").text);
		// At 0.9 seconds after the second point, nothing has reached the score. By 1.1 seconds it
		// reads 2/5 and the combo has moved up to y 5.
		Assert.Equal("0/5", Find<UILabel>("Score").text);
		Do("wait 0.2");
		Assert.Equal("2/5", Find<UILabel>("Score").text);
		Assert.Equal(5f, Find<Transform>("Combo").position.y);

		ComboController.Got(3);
		Do("click Field 1279 719"); // over the monsters, to the barrier
		WaitUntil(() => GameObject.Find("Missile(Clone)") == null, 3);
		// 2 + 3 = 5 reaches the goal of 5, which then doubles to 10.
		Assert.Equal("5/10", Find<UILabel>("Score").text);
		Assert.Equal("3", Find<UILabel>("RainbowCount").text);
	}

	[Fact]
	public void RainbowAfterItsCooldownKillsTheMonsters() {
		Begin("GameScene");
		Do("click Rainbow");
		// Before the cooldown runs out, a click on Rainbow spawns nothing.
		Assert.Null(GameObject.Find("Rainbow(Clone)"));
		Do("wait 10.1", "click Rainbow");
		Assert.NotNull(GameObject.Find("Rainbow(Clone)"));
		Assert.Equal("1", Find<UILabel>("RainbowCount").text);
		MonsterDamage[] monsters = Find<Transform>("Spawner").GetComponentsInChildren<MonsterDamage>();
		Assert.NotEmpty(monsters);
		Do("wait 1");
		Assert.All(monsters, m => Assert.True(m.health <= 0));
		// The rainbow kills the monsters without ending the round.
		Assert.False(DieScript.dieing);
		// A second click within the cooldown spawns nothing and leaves the count at 1.
		Do("click Rainbow", "wait 1");
		Assert.Equal("1", Find<UILabel>("RainbowCount").text);
		Assert.Null(GameObject.Find("Rainbow(Clone)"));
	}

	[Fact]
	public void MonsterAtTheHareEndsTheRoundWithTheResult() {
		Begin("GameScene");
		ComboController.Got(4);
		Do("wait 1.1");
		// Nothing is shot, so the test waits up to 30 seconds for a monster to reach the hare.
		WaitUntil(() => DieScript.dieing, 30);
		Assert.Equal("hare_die_1", Find<UITexture>("Hare").mainTexture.name);
		WaitUntil(() => GameObject.Find("WinMessage(Clone)") != null, 1);
		Do("wait 0.02");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("Your result : 4", Find<UILabel>("YourScore").text);
		Assert.Equal("Best result : 0", Find<UILabel>("HiScore").text);
		// 4 beats the best of 0 left by Begin, so it counts as a record and is saved as BEST.
		Assert.Equal("New record!", Find<UILabel>("Record").text);
		Assert.Equal("DefaultFont", Find<UILabel>("Record").trueTypeFont.name);
		Assert.Equal(4, PlayerPrefs.GetInt("BEST"));
		Assert.True(Player.sound[2].isPlaying);
		Assert.False(Player.music.isPlaying);
		Do("click Field 1000 360");
		// A field click while the result is showing fires nothing.
		Assert.Null(GameObject.Find("Missile(Clone)"));
		Do("wait 2.1");
		// The game music comes back within 2.1 seconds.
		Assert.True(Player.music.isPlaying);
		Do("click Next", "wait 0.1");
		// Next restores normal time while it loads a fresh game.
		Assert.Equal(("GameScene", 1f), (Application.loadedLevelName, Time.timeScale));
		Assert.Null(GameObject.Find("WinMessage(Clone)"));
	}

	[Fact]
	public void TutorialTeachesColoursAndTheRainbowThenStartsTheGame() {
		Begin("TutorialScene");
		Transform hide = Find<Transform>("HideScreen"), cursor = Find<Transform>("Cursor");
		foreach (string button in new[] { "Green", "Red" }) {
			// In each step, HideScreen sits at its local origin while a monster of the button's
			// colour stands still, and the cursor points at that raised button.
			WaitUntil(() => hide.localPosition == Vector3.zero, 5);
			GameObject monster = GameObject.Find("Monster(Clone)");
			Assert.Equal(button.Substring(0, 1), monster.GetComponent<MonsterSpawn>().monsterName);
			Assert.Equal(Find<Transform>(button).position, cursor.position);
			Assert.Equal(11, Find<UIWidget>(button).depth);
			Do("wait 1");
			Assert.Equal(Vector2.zero, monster.GetComponent<Rigidbody2D>().velocity);
			Do("click " + button, "wait 0.02");
			// After the button click the cursor moves to the monster and HideScreen moves away, so
			// the player can shoot.
			Assert.Equal(monster.transform.position, cursor.position);
			Assert.NotEqual(Vector3.zero, hide.localPosition);
			ShootAt(monster);
			WaitUntil(() => monster == null, 3);
		}
		WaitUntil(() => hide.localPosition == Vector3.zero, 10);
		Assert.Equal(Find<Transform>("Rainbow").position, cursor.position);
		// The rainbow step fills both spawners with 8 monsters between them.
		Assert.Equal(8, new[] { "Spawner", "Spawner2" }.Sum(n => Find<Transform>(n).GetComponentsInChildren<MonsterSpawn>().Length));
		Do("click Rainbow");
		WaitUntil(() => Application.loadedLevelName == "GameScene", 3);
	}

	[Fact]
	public void PressedButtonSinksAndClicks() {
		Begin("MenuScene");
		Do("press Play");
		// Pressing moves the button by (-2, -2) from its rest position of (0, 0.2) and plays sound
		// 0.
		Assert.Equal(new Vector3(0, 0.2f) + new Vector3(-2, -2), Find<Transform>("Play").localPosition);
		Assert.True(Player.sound[0].isPlaying);
		Do("release Play");
		Assert.Equal(new Vector3(0, 0.2f), Find<Transform>("Play").localPosition);
		// A press followed by a release through these commands does not load the game, unlike
		// click Play.
		Assert.Equal("MenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void ViewportCameraFollowsItsMarkers() {
		Begin("GameScene");
		Camera view = Find<Camera>("Viewport");
		Assert.True(view.enabled);
		Rect r = view.rect;
		// The viewport rect and size are compared after rounding to 3 places.
		Assert.Equal(new[] { 0.781, 0.75, 0.197, 0.2, 0.2 }, new[] { r.x, r.y, r.width, r.height, view.orthographicSize }.Select(v => Math.Round(v, 3)));
		GameObject.Find("TopLeft").SetActive(false);
		Do("wait 0.02");
		// Turning off the TopLeft marker turns off the camera by the next frame.
		Assert.False(view.enabled);
	}

	[Fact]
	public void MonsterTimerDeliversItsMessageAfterTheDelay() {
		Begin("GameScene");
		MonsterEvents events = NextMonster().GetComponent<MonsterEvents>();
		string message = null;
		events.onMessage += m => message = m;
		events.StartTimer(0.5f, "turn");
		Do("wait 0.46");
		Assert.Null(message);
		// The checks bracket the 0.5-second delay: no message at 0.46 seconds, and the message by
		// 0.52 seconds.
		Do("wait 0.06");
		Assert.Equal("turn", message);
	}

	[Fact]
	public void BuildParamsCopiesTheStaticValues() {
		ConfigsParser.BuildParamsInside.bundle = "b";
		ConfigsParser.BuildParamsInside.unlock = true;
		ConfigsParser.BuildParamsInside.language = new[] { "EN", "RU" };
		ConfigsParser.BuildParams copy = new ConfigsParser.BuildParams();
		// Changing the static array after the copy does not show in copy.language, so the
		// constructor copies the array and does not share it.
		ConfigsParser.BuildParamsInside.language[0] = "DE";
		Assert.Equal(("b", true), (copy.bundle, copy.unlock));
		Assert.Equal(new[] { "EN", "RU" }, copy.language);
		ConfigsParser.BuildParamsInside.language = null;
		// A null static language becomes an empty array in a new copy.
		Assert.Empty(new ConfigsParser.BuildParams().language);
	}
}
