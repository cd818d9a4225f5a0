// Unity's part, not a game rule: the prefabs and scenes that the editor would hold, built in code
// and wired as the scripts expect. Textures and sprites are blank, named after what they show.
using System.Linq;
using UnityEngine;

public static partial class Game {
	static GameObject missile, monster, rainbow, winMessage;
	static bool ready;

	/// <summary>Registers the prefabs and the scenes in build order, once.</summary>
	public static void Setup() {
		if (ready) return;
		ready = true;
		Resources.prefabs["Player"] = PlayerPrefab();
		Resources.prefabs["Menu"] = PauseMenu();
		Resources.prefabs["Menu2"] = SettingsMenu();
		missile = Missile();
		monster = Monster();
		rainbow = Rainbow();
		winMessage = WinMessage();
		Engine.AddLevel("MenuScene", MenuScene);
		Engine.AddLevel("GameScene", GameScene);
		Engine.AddLevel("TutorialScene", TutorialScene);
	}

	static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged") {
		GameObject g = new GameObject(name) { tag = tag };
		g.transform.parent = parent?.transform;
		g.transform.localPosition = new Vector3(x, y);
		return g;
	}

	static Texture Tex(string name) { return new Texture { name = name }; }

	static UITexture Picture(GameObject g, string texture) {
		UITexture t = g.AddComponent<UITexture>();
		t.mainTexture = Tex(texture);
		return t;
	}

	static UILabel Label(GameObject parent, string name, float x, float y) {
		return Make(name, x, y, parent).AddComponent<UILabel>();
	}

	static Sprite[] Sprites(string[] names) { return names.Select(n => new Sprite { name = n }).ToArray(); }

	// Four frames a colour: red, then green, then blue.
	static Sprite[] Frames(string what) {
		return Sprites(new[] { "red", "green", "blue" }.SelectMany(c => Enumerable.Range(1, 4).Select(i => c + "_" + what + "_" + i)).ToArray());
	}

	static AudioSource Sound(GameObject parent, string name, float length, bool loop = false) {
		AudioSource a = Make(name, 0, 0, parent).AddComponent<AudioSource>();
		a.clipLength = length;
		a.loop = loop;
		return a;
	}

	static GameObject PlayerPrefab() {
		GameObject g = Make("Player");
		PlayerScript p = g.AddComponent<PlayerScript>();
		p.sound = new[] { Sound(g, "ClickSound", 0.2f), Sound(g, "KillSound", 0.5f), Sound(g, "ResultSound", 2),
			Sound(g, "ShotSound", 0.3f), Sound(g, "RainbowSound", 1.5f) };
		p.music = Sound(g, "GameMusic", 60, true);
		p.vMusic = Sound(g, "MenuMusic", 60, true);
		return g;
	}

	static GameObject PauseMenu() {
		GameObject menu = Make("Menu");
		menu.AddComponent<MenuAppear>();
		Make("Resume", 0, 0.4f, menu).AddComponent<CloseMenuScript>();
		Make("Replay", 0, 0.2f, menu).AddComponent<ReplayButton>();
		Make("ToMenu", 0, 0, menu).AddComponent<BackToMenuButton>().SceneName = "MenuScene";
		foreach (bool isSound in new[] { false, true }) {
			GameObject g = Make(isSound ? "SoundVolume" : "MusicVolume", 0, isSound ? -0.4f : -0.2f, menu);
			UISlider slider = g.AddComponent<UISlider>();
			SetVolume volume = g.AddComponent<SetVolume>();
			volume.isSound = isSound;
			slider.onChange.Add(volume.setVolume);
		}
		return menu;
	}

	static GameObject SettingsMenu() {
		GameObject menu = Make("Menu2");
		Make("Close", 0.8f, 0.6f, menu).AddComponent<CloseMenuScript>();
		GameObject music = Make("Music", 0, 0.4f, menu);
		music.AddComponent<MusicController>().scroll = music.AddComponent<UISlider>();
		GameObject sound = Make("Sound", 0, 0.2f, menu);
		sound.AddComponent<SoundController>().scroll = sound.AddComponent<UISlider>();
		foreach (bool isMusic in new[] { true, false }) {
			GameObject g = Make(isMusic ? "MuteMusic" : "MuteSound", 0.6f, isMusic ? 0.4f : 0.2f, menu);
			Picture(g, isMusic ? "music_icon" : "sound_icon");
			g.AddComponent<MuteScript>().isMusic = isMusic;
		}
		GameObject brightness = Make("Brightness", 0, -0.2f, menu);
		UISlider slider = brightness.AddComponent<UISlider>();
		GameObject shade = Make("Shade", 0, 0, brightness);
		Picture(shade, "shade");
		slider.onChange.Add(shade.AddComponent<ColorChanger>().ChangeColor);
		return menu;
	}

	static GameObject Missile() {
		GameObject g = Make("Missile", tag: "Missle");
		UISprite sprite = g.AddComponent<UISprite>();
		sprite.spriteName = "yadro_red";
		Rigidbody2D body = g.AddComponent<Rigidbody2D>();
		g.AddComponent<BoxCollider2D>().size = new Vector2(0.1f, 0.1f);
		g.AddComponent<MissleEventAgregator>();
		g.AddComponent<MissleSpawn>().self = sprite;
		g.AddComponent<MissleMove>().rig = body;
		g.AddComponent<MissleAnimate>().spr = sprite;
		g.AddComponent<MissleKey>();
		g.AddComponent<MissleCollider>();
		return g;
	}

	static GameObject Monster() {
		GameObject g = Make("Monster", tag: "Enemy");
		UI2DSprite sprite = g.AddComponent<UI2DSprite>();
		Rigidbody2D body = g.AddComponent<Rigidbody2D>();
		g.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.4f);
		g.AddComponent<MonsterEvents>();
		g.AddComponent<MonsterSpawn>();
		g.AddComponent<MonsterMove>().self = body;
		MonsterAnimate animate = g.AddComponent<MonsterAnimate>();
		animate.spr = sprite;
		animate.moves = Frames("walk");
		animate.bangs = Frames("burst");
		GameObject health = Make("Health", 0, 0.3f, g);
		UIProgressBar bar = health.AddComponent<UIProgressBar>();
		bar.backgroundWidget = Make("HealthBack", 0, 0, health).AddComponent<UISprite>();
		bar.foregroundWidget = Make("HealthFront", 0, 0, health).AddComponent<UISprite>();
		g.AddComponent<MonsterDamage>().hBar = bar;
		g.AddComponent<MonsterDie>();
		g.AddComponent<MonsterTimer>();
		return g;
	}

	static GameObject Rainbow() {
		GameObject g = Make("Rainbow", tag: "Rainbow");
		RainbowAnimate animate = g.AddComponent<RainbowAnimate>();
		animate.spr = g.AddComponent<UI2DSprite>();
		animate.box = g.AddComponent<BoxCollider2D>();
		animate.frames = Sprites(Enumerable.Range(1, 5).Select(i => "rainbow_" + i).ToArray());
		return g;
	}

	static GameObject WinMessage() {
		GameObject g = Make("WinMessage");
		WinMessageController c = g.AddComponent<WinMessageController>();
		c.yourScore = Label(g, "YourScore", 0, 0.3f);
		c.hiScore = Label(g, "HiScore", 0, 0.1f);
		c.record = Label(g, "Record", 0, -0.1f);
		Make("Replay", -0.5f, -0.5f, g).AddComponent<ReplayButton>();
		Make("ToMenu", 0, -0.5f, g).AddComponent<BackToMenuButton>().SceneName = "MenuScene";
		Make("Next", 0.5f, -0.5f, g).AddComponent<NextLevelScript>();
		return g;
	}

	static Camera MainCamera() {
		GameObject g = Make("Camera", tag: "MainCamera");
		g.AddComponent<DenieFullScreen>();
		return g.AddComponent<Camera>();
	}

	static void Fonts() {
		FontSelector fonts = Make("FontSelector").AddComponent<FontSelector>();
		fonts._ArialFont = new Font { name = "Arial" };
		fonts._DefaultFont = new Font { name = "DefaultFont" };
	}

	static void MenuScene() {
		MainCamera();
		Make("Serializer").AddComponent<Serializer>();
		Fonts();
		foreach (string scene in new[] { "GameScene", "TutorialScene" }) {
			GameObject g = Make(scene == "GameScene" ? "Play" : "Tutorial", 0, scene == "GameScene" ? 0.2f : -0.2f);
			g.AddComponent<LoadScene>().sceneName = scene;
			g.AddComponent<ButtonPressing>();
		}
		Make("Settings", 1.6f, 0.9f).AddComponent<ShowMenuButton>().toggleByEsc = true;
		Make("Home", -1.6f, 0.9f).AddComponent<BackToMenuButton>().SceneName = "MenuScene";
	}

	/// <summary>What the play levels share; gives the Red, Green, Blue and Rainbow buttons.</summary>
	static GameObject[] PlayField() {
		Camera cam = MainCamera();
		Fonts();
		GameObject launcher = Make("Launcher", -1.3f, 0);
		LaunchScript launch = launcher.AddComponent<LaunchScript>();
		launch.cam = cam;
		launch.missle = missile;
		launch.canonSprite = Make("Cannon", 0, 0, launcher).AddComponent<UISprite>();
		launch.canonSprite.spriteName = "red_cannon1";
		string[] names = { "Red", "Green", "Blue" };
		GameObject[] buttons = new GameObject[4];
		launch.buttons = new SetColor[3];
		for (int i = 0; i < 3; i++) {
			buttons[i] = Make(names[i], -1.2f + 0.3f * i, -0.8f);
			Picture(buttons[i], names[i].ToLower() + "_button");
			launch.buttons[i] = buttons[i].AddComponent<SetColor>();
			launch.buttons[i].key = names[i].Substring(0, 1);
			launch.buttons[i].controller = launch;
		}
		Make("Field", 0.2f, 0).AddComponent<ShootingScript>();

		GameObject hare = Make("Hare", -1.5f, 0);
		HareAnimate animate = hare.AddComponent<HareAnimate>();
		animate.main = Picture(hare, "hare");
		animate.shot = new[] { Tex("hare"), Tex("hare_shot") };
		animate.die = new[] { Tex("hare_die_1"), Tex("hare_die_2"), Tex("hare_die_3") };
		animate.winMessage = winMessage;
		hare.AddComponent<DieScript>();
		hare.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.5f);

		GameObject rainbowButton = buttons[3] = Make("Rainbow", -1.5f, 0.8f);
		Picture(rainbowButton, "rainbow_button");
		RainbowButton button = rainbowButton.AddComponent<RainbowButton>();
		button.lab = Label(rainbowButton, "RainbowCount", 0.1f, -0.1f);
		GameObject locker = Make("Locker", 0, 0, rainbowButton);
		Picture(locker, "lock");
		button.locker = locker.transform;
		button.rainbowPref = rainbow;

		GameObject score = Make("Score", 1.2f, 0.85f);
		ScoreController scoreController = score.AddComponent<ScoreController>();
		scoreController.lab = score.AddComponent<UILabel>();
		scoreController.butt = button;
		GameObject combo = Make("Combo", 0, 0.6f);
		ComboController comboController = combo.AddComponent<ComboController>();
		comboController.tex = Picture(Make("ComboPicture", 0, 0, combo), "combo");
		comboController.lab = Label(combo, "ComboLabel", 0, 0);
		comboController.hider = Make("ComboHider", 0, 5).transform;
		comboController.scrCon = scoreController;

		Make("Pause", 1.6f, 0.9f).AddComponent<ShowMenuButton>().toggleByEsc = true;
		Make("Barrier", 2.2f, 0, tag: "MissleBarrier").AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 100);
		GameObject viewport = Make("Viewport");
		viewport.AddComponent<Camera>();
		UIViewport view = viewport.AddComponent<UIViewport>();
		view.topLeft = Make("TopLeft", 1, 0.9f, viewport).transform;
		view.bottomRight = Make("BottomRight", 1.7f, 0.5f, viewport).transform;
		return buttons;
	}

	static void GameScene() {
		PlayField();
		foreach (float timeZero in new[] { 1f, 15f }) {
			MonsterSpawner spawner = Make(timeZero < 10 ? "Spawner" : "Spawner2", 1.9f, 0).AddComponent<MonsterSpawner>();
			spawner.mobPattern = monster;
			spawner.timeZero = timeZero;
		}
	}

	static void TutorialScene() {
		GameObject[] buttons = PlayField();
		TutorialController controller = Make("TutorialController").AddComponent<TutorialController>();
		GameObject hide = Make("HideScreen");
		Picture(hide, "hide_screen").depth = 10;
		controller.hideScreen = hide.transform;
		// The script's order: Red, Blue, Green, Rainbow.
		controller.button = new[] { 0, 2, 1, 3 }.Select(i => buttons[i].GetComponent<UIWidget>()).ToArray();
		GameObject cursor = Make("Cursor");
		Picture(Make("CursorImage", 0, 0, cursor), "cursor");
		controller.cursor = cursor.transform;
		controller.spawner = new[] { "Spawner", "Spawner2" }.Select(n => Make(n, 1.9f, 0).AddComponent<TutorialSpawner>()).ToArray();
		foreach (TutorialSpawner spawner in controller.spawner) spawner.mobPattern = monster;
		// Green waits on press 0, Red on 1, Blue on 2, Rainbow on 3.
		int[] numbers = { 1, 0, 2, 3 };
		for (int i = 0; i < 4; i++) {
			TutorialButton button = buttons[i].AddComponent<TutorialButton>();
			button.con = controller;
			button.number = numbers[i];
		}
	}
}
