/*
 * Builds each level the scripts load by name out of plain GameObjects. Build picks one builder by
 * name and does nothing for any other name. Every builder makes objects through Add and then fills
 * the game classes' public fields by hand, so the references a scene file would hold are set
 * before the scripts run. Prefab makes template objects kept out of Host.objects; birds' effects
 * and the arrows the hunter copies come from these.
 */
using UnityEngine;

/// <summary>
/// The four scenes that the scripts load by name, built from the game's classes with their inspector
/// fields wired as a scene would; art is only sprite names.
/// </summary>
public static class Scenes {

	public static void Build(string level) {
		if (level == "menu") MenuScene();
		else if (level == "main") MainScene();
		else if (level == "scoreScene") ScoreScene();
		else if (level == "login") LoginScene();
	}

	/// <summary>
	/// Makes a named object under parent, or at the root when parent is null, and returns its new
	/// component of type T.
	/// </summary>
	static T Add<T>(string name, Transform parent = null) where T : Component, new() {
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		return g.AddComponent<T>();
	}

	// A prefab is an asset: it is not in the scene, only copied into it.
	static GameObject Prefab(string name, string tag) {
		GameObject g = new GameObject(name) { tag = tag };
		// Removing it keeps the template out of show listings and away from the hit command, which
		// looks only in Host.objects.
		Host.objects.Remove(g);
		return g;
	}

	static void MenuScene() {
		Add<StsrtGameButton>("StsrtGameButton");
		Add<Four_Button>("play").play = true;
		Add<Four_Button>("gameCenter").gameCenter = true;
		soundButton sound = Add<soundButton>("soundButton");
		// The button sprite sits on the soundButton object itself, where the tests read
		// normalSprite.
		sound.gameObject.AddComponent<UIButton>();
		sound.sound_bg = Add<UISprite>("sound_bg");
		sound.sndController_ = Add<soundController>("soundController");
		SetMyLanguage title = Add<SetMyLanguage>("title");
		title.gameObject.AddComponent<UISprite>();
		title.farsiName = "title_fa";
		title.englishName = "title_en";
	}

	static void MainScene() {
		Hunter hunter = Add<Hunter>("hunter");
		Animation clips = hunter.gameObject.AddComponent<Animation>();
		foreach (string clip in new[] { "idle", "idle2", "delay", "ready", "shot" }) clips.AddClip(clip, 1);
		hunter.gameObject.AddComponent<AudioSource>();
		hunter.gameObject.AddComponent<HunterRotationControll>();
		hunter.instantiatePos = hunter.transform;
		Add<shotButton>("shotButton").hunter_ = hunter;
		hunter.ammuButtons = new ammuButtons[3];
		UIButton[] lights = new UIButton[3];
		for (int i = 0; i < 3; i++) {
			hunter.ammuButtons[i] = Add<ammuButtons>("ammo" + i);
			// Five arrows of each type; one shot takes a count to 4.
			hunter.ammuButtons[i].ammuCount = 5;
			lights[i] = hunter.ammuButtons[i].gameObject.AddComponent<UIButton>();
			// Only the third type carries the tag bullet3, the one whose hit leaves an explosion.
			hunter.arrowArray[i] = Prefab("arrow" + i, i == 2 ? "bullet3" : "bullet");
			hunter.arrowArray[i].AddComponent<arrow>();
			// Kinematic until arrow.ThrowArrow turns that off and turns gravity on.
			hunter.arrowArray[i].AddComponent<Rigidbody>().isKinematic = true;
			hunter.arrowArray[i].AddComponent<Collider>();
		}
		hunter.ammuButtons[0].uiAmmuButtons = lights;
		hunter.windSprite = Add<UISprite>("wind");

		huntedBirds birds = Add<huntedBirds>("birds");
		hunter.huntedBirds_ = birds;
		GameObject feather = Prefab("feather", "Untagged"), explosion = Prefab("explosion", "Untagged");
		for (int i = 0; i < 3; i++) {
			seaHen bird = Add<seaHen>("bird" + i, birds.transform);
			// Birds start at x = -20, 0 and 20 and y = 15, 20 and 25, all at z = 60, each turned
			// 90 degrees about y.
			bird.transform.position = new Vector3(-20 + 20 * i, 15 + 5 * i, 60);
			bird.transform.eulerAngles = new Vector3(0, 90, 0);
			// myIndex selects the count and points in huntedBirds: bird0 is worth 10, bird1 20,
			// bird2 30.
			bird.myIndex = i;
			// Speeds 2, 3 and 4; the tests see bird0 move 2 along x in one second.
			bird.speed = 2 + i;
			// All three birds share one feather template and one explosion template.
			bird.feather = feather;
			bird.explosion = explosion;
			Animation wings = bird.gameObject.AddComponent<Animation>();
			wings.AddClip("fly", 1);
			wings.AddClip("die", 1);
			bird.gameObject.AddComponent<Rigidbody>().isKinematic = true;
			bird.gameObject.AddComponent<Collider>();
		}

		timer clock = Add<timer>("timer");
		clock.huntedBirds_ = birds;
		clock.minutes_lb = Add<UILabel>("minutes");
		clock.secound_lb = Add<UILabel>("seconds");
		// The name must be joystick, the object the stick command looks up.
		Add<EasyJoystick>("joystick");
	}

	static SetLeaderBoards Board(bool local) {
		SetLeaderBoards board = Add<SetLeaderBoards>("board");
		board.local = local;
		// Ten rows of name and score labels, all children of the board.
		for (int i = 0; i < 10; i++) {
			board.names_labels[i] = Add<UILabel>("name" + i, board.transform);
			board.scores_labels[i] = Add<UILabel>("score" + i, board.transform);
		}
		// The names bird_1 to bird_3 match the PlayerPrefs keys that finishGame writes.
		board.birdsCount = new[] { Add<UILabel>("bird_1", board.transform), Add<UILabel>("bird_2", board.transform), Add<UILabel>("bird_3", board.transform) };
		board.playerScore_label = Add<UILabel>("playerScore", board.transform);
		board.playerRank_label = Add<UILabel>("playerRank", board.transform);
		return board;
	}

	static void ScoreScene() {
		Board(true);
		Add<showPlayerName>("showPlayerName").gameObject.AddComponent<UILabel>();
		Add<Four_Button>("gameCenter").gameCenter = true;
		Add<scorePageButtons>("exit").exit = true;
		Add<scorePageButtons>("returnGame").returnGame = true;
	}

	static void LoginScene() {
		accountManager acm = Add<accountManager>("ACM");
		// The tag marks it as the object accountManager sits on.
		acm.gameObject.tag = "ACM";
		GameObject saved = new GameObject("savedUserPanel"), loginPanel = new GameObject("loginPanel"), registerPanel = new GameObject("registerPanel");
		// Login and register panels start hidden; a saved-user button shows one of them.
		loginPanel.SetActive(false);
		registerPanel.SetActive(false);
		SetStatePanelInfo state = Add<SetStatePanelInfo>("gustPanel");
		// Starts hidden; in the tests, showing it fills its three labels.
		state.gameObject.SetActive(false);
		state.acm_ = acm;
		state.nameUiLB = Add<UILabel>("playerName", state.transform);
		state.highScorLB = Add<UILabel>("highScore", state.transform);
		state.rankLB = Add<UILabel>("rank", state.transform);
		// Three buttons under the saved-user panel, each with only the flag of its own name set,
		// all wired to the same manager and panels.
		foreach (string action in new[] { "anotherAccount", "backToRegister", "playeAsGust" }) {
			savedUserPanel button = Add<savedUserPanel>(action, saved.transform);
			button.anotherAccount = action == "anotherAccount";
			button.backToRegister = action == "backToRegister";
			button.playeAsGust = action == "playeAsGust";
			button.acm_ = acm;
			button.loginPanel = loginPanel;
			button.registerPanel = registerPanel;
			button.gust_panel = state.gameObject;
		}
		// false makes this the online board, where the score scene's is local.
		Board(false);
		Add<Four_Button>("play").play = true;
	}
}
