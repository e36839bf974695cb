/*
 * Checks the game's behaviour by building scenes through Scenes.Build and driving them with the
 * same text commands Main reads. Open resets PlayerPrefs and Host.quit, applies pref commands,
 * then loads the level, so each test starts from a known state. Do runs commands and fails on any
 * reply; Get and Texts read components and label text by object name. Tests run one at a time
 * because they share the static Host and PlayerPrefs.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test for each thing the game does, then the rules they rest on; each starts a scene as
// the start does and gives it the start's typed commands.
public class GameTests {

	static void Open(string level, params string[] prefs) {
		PlayerPrefs.DeleteAll();
		Host.quit = false;
		Host.build = Scenes.Build;
		// Prefs go in before the load so the scene's scripts can read them as they start.
		Do(prefs);
		Application.LoadLevel(level);
	}

	static void Do(params string[] commands) {
		// A nonempty reply, such as no active object, fails the test; exceptions are not caught as
		// Main catches them.
		foreach (string command in commands) Assert.Equal("", Program.Command(command));
	}

	static T Get<T>(string name) where T : Component {
		// GameObject.Find sees only active objects, so a hidden object makes this throw.
		return GameObject.Find(name).GetComponent<T>();
	}

	static string Texts(string names) {
		return string.Join(" ", names.Split(' ').Select(name => Get<UILabel>(name).text));
	}

	[Fact]
	public void StartButtonsLoadMain() {
		Open("menu");
		Do("release StsrtGameButton");
		Assert.Equal("main", Application.loadedLevelName);
		Open("menu");
		// A press alone keeps the menu; the button acts on release.
		Do("press play");
		Assert.Equal("menu", Application.loadedLevelName);
		Do("release play");
		Assert.NotNull(GameObject.Find("hunter"));
	}

	[Fact]
	public void GameCenterOpensLoginAndMarksTheScoreBoard() {
		Open("menu");
		Do("release gameCenter");
		Assert.Equal("login", Application.loadedLevelName);
		// Opened from the menu the mark stays unset, read back as the empty string.
		Assert.Equal("", PlayerPrefs.GetString("callFromScoreBoard"));
		Open("scoreScene");
		Do("release gameCenter");
		Assert.Equal("login", Application.loadedLevelName);
		Assert.Equal("true", PlayerPrefs.GetString("callFromScoreBoard"));
	}

	[Fact]
	public void SoundButtonShowsAndFlipsMute() {
		// mute 1 must show as sound-off and pause audio at load; each release flips both.
		Open("menu", "pref mute 1");
		Assert.Equal("sound-off", Get<UIButton>("soundButton").normalSprite);
		Assert.True(AudioListener.pause);
		Do("release soundButton");
		Assert.Equal(0, PlayerPrefs.GetInt("mute"));
		Assert.Equal("sound-on", Get<UISprite>("sound_bg").spriteName);
		Assert.False(AudioListener.pause);
		Do("release soundButton");
		Assert.Equal("sound-off", Get<UIButton>("soundButton").normalSprite);
		Assert.True(AudioListener.pause);
	}

	[Fact]
	public void LanguagePicksTheSprite() {
		Open("menu", "pref language english");
		Assert.Equal("title_en", Get<UISprite>("title").spriteName);
		// The match is case-sensitive: English with a capital falls back to the Farsi title.
		Open("menu", "pref language English");
		Assert.Equal("title_fa", Get<UISprite>("title").spriteName);
	}

	[Fact]
	public void PlayerNameIsShown() {
		Open("scoreScene", "pref playername Sara");
		Assert.Equal("Sara", Texts("showPlayerName"));
	}

	[Fact]
	public void DrawAndFire() {
		Open("main");
		Do("wait 0.1", "press shotButton");
		Hunter hunter = Get<Hunter>("hunter");
		Rigidbody shot = hunter.newArrow.GetComponent<Rigidbody>();
		Do("release shotButton", "wait 0.1");
		// 0.1 s after release the arrow is still; by 0.2 s it moves at 15 and is free of the bow.
		Assert.Equal(0, shot.velocity.magnitude);
		Do("wait 0.1");
		Assert.Equal(15, shot.velocity.magnitude, 3);
		Assert.Null(shot.transform.parent);
		// One arrow spent: 5 becomes 4.
		Assert.Equal(4, Get<ammuButtons>("ammo0").ammuCount);
		Assert.True(hunter.audio.isPlaying);
		Do("press shotButton");
		// A press right after a shot keeps the flown arrow as newArrow; after the waits and a tap
		// of e a new one is drawn and the count drops to 3.
		Assert.Same(shot.gameObject, hunter.newArrow);
		Do("wait 0.5", "keydown e", "wait 0.02", "keyup e", "wait 0.3");
		Assert.NotSame(shot.gameObject, hunter.newArrow);
		Assert.Equal(3, Get<ammuButtons>("ammo0").ammuCount);
	}

	[Fact]
	public void EmptyTypeMovesToTheNextAndAddAmmoAddsFour() {
		Open("main");
		Get<ammuButtons>("ammo0").ammuCount = 0;
		Do("press shotButton");
		Hunter hunter = Get<Hunter>("hunter");
		// Type 0 is empty, so the draw moves to type 1 and copies arrow1; only the middle button
		// shows a lit sprite.
		Assert.Equal(1, hunter.arrowNumber);
		Assert.Equal("arrow1(Clone)", hunter.newArrow.name);
		Assert.Equal("kaman1_off kaman3 kaman2_off", string.Join(" ", System.Array.ConvertAll(hunter.ammuButtons[0].uiAmmuButtons, b => b.normalSprite)));
		hunter.AddAmmo(0);
		// AddAmmo(0) adds four: 0 becomes 4.
		Assert.Equal(4, Get<ammuButtons>("ammo0").ammuCount);
	}

	[Fact]
	public void WindGrowsWithTheLevel() {
		Open("main");
		Hunter hunter = Get<Hunter>("hunter");
		Do("wait 0.1");
		int level = hunter.playerLevel;
		Do("wait 5");
		// Five seconds raise the level by one; sixty more bring it to 10.
		Assert.Equal(level + 1, hunter.playerLevel);
		Do("wait 60");
		Assert.Equal(10, hunter.playerLevel);
		for (int i = 0; i < 8; i++) {
			Do("press shotButton", "release shotButton", "wait 0.7");
			// At level 10 each shot's wind is within -10 to 9, and the sprite shows that number,
			// or noWindFa for 0.
			Assert.InRange(hunter.randomWind, -10, 9);
			Assert.Equal(hunter.randomWind == 0 ? "noWindFa" : hunter.randomWind.ToString(), hunter.windSprite.spriteName);
		}
	}

	[Fact]
	public void LastArrowEndsTheGame() {
		Open("main");
		Get<ammuButtons>("ammo1").ammuCount = 0;
		Get<ammuButtons>("ammo2").ammuCount = 0;
		Get<ammuButtons>("ammo0").ammuCount = 1;
		Do("press shotButton", "release shotButton", "wait 3");
		// 3 s after the last shot the game is still on; by 3.5 s the score scene is loaded.
		Assert.Equal("main", Application.loadedLevelName);
		Do("wait 0.5");
		Assert.Equal("scoreScene", Application.loadedLevelName);
	}

	[Fact]
	public void StickTurnsTheHunterWithinItsLimits() {
		Open("main");
		Transform hunter = GameObject.Find("hunter").transform;
		Do("stick -0.3 0", "wait 0.5");
		// A push of -0.3 leaves yaw at 90, as does letting go; a full push for 2 s stops at pitch
		// -70 and yaw 135.
		Assert.Equal(90, hunter.eulerAngles.y, 2);
		Do("stick", "wait 0.5");
		Assert.Equal(90, hunter.eulerAngles.y, 2);
		Do("stick 1 1", "wait 2");
		Assert.Equal(-70, hunter.eulerAngles.x, 2);
		Assert.Equal(135, hunter.eulerAngles.y, 2);
	}

	[Fact]
	public void HitBirdFallsAndScores() {
		Open("main");
		Transform bird = GameObject.Find("bird0").transform;
		float x = bird.position.x;
		Do("wait 1");
		// bird0 flies at speed 2, so one second moves it 2 along x.
		Assert.Equal(x + 2, bird.position.x, 3);
		Do("press shotButton", "hit bird0");
		// The hit destroys the arrow; a bullet tag leaves a feather but no explosion.
		Assert.False(Get<Hunter>("hunter").newArrow);
		Assert.NotNull(GameObject.Find("feather(Clone)"));
		Assert.Null(GameObject.Find("explosion(Clone)"));
		Assert.Equal(new[] { 1, 0, 0 }, Get<huntedBirds>("birds").hunted);
		Rigidbody body = bird.GetComponent<Rigidbody>();
		Assert.True(!body.isKinematic && body.useGravity);
		// The hit bird falls under gravity at speed 5 and is gone between 2.9 s and 3.1 s.
		Assert.Equal(5, body.velocity.magnitude, 3);
		Do("wait 2.9");
		Assert.True(bird);
		Do("wait 0.2");
		Assert.False(bird);
		Assert.NotNull(GameObject.Find("bird1"));
		Do("wait 11");
		// bird1, never hit, is gone within 11 more seconds.
		Assert.Null(GameObject.Find("bird1"));
	}

	[Fact]
	public void GameEndSavesTheScores() {
		Open("main", "pref mainscore 15");
		Do("press shotButton", "hit bird0", "release shotButton", "wait 1", "press shotButton", "hit bird2");
		Get<huntedBirds>("birds").finishGame();
		Assert.Equal("scoreScene", Application.loadedLevelName);
		// 10 for bird0 plus 30 for bird2 gives 40, above the stored 15, so mainscore becomes 40.
		Assert.Equal(new[] { 1, 0, 1, 40, 40 }, "bird_1 bird_2 bird_3 currentScore mainscore".Split(' ').Select(PlayerPrefs.GetInt));
		Application.LoadLevel("main");
		Get<huntedBirds>("birds").finishGame();
		// A second game scoring 0 leaves mainscore at 40 and adds 0 after 40 in HighScores.
		Assert.Equal(40, PlayerPrefs.GetInt("mainscore"));
		Assert.Equal(new List<int> { 40, 0 }, new BinaryFormatter().Deserialize(new MemoryStream(System.Convert.FromBase64String(PlayerPrefs.GetString("HighScores")))));
	}

	[Fact]
	public void ClockCountsDownAndEndsTheGame() {
		Open("main");
		Get<timer>("timer").max_time = 62;
		Do("wait 1");
		// 62 s less the one waited leaves 61: 1 minute, 1 second.
		Assert.Equal("1 1", Texts("minutes seconds"));
		Get<timer>("timer").max_time = 2;
		Do("wait 1");
		Assert.Equal("main", Application.loadedLevelName);
		Do("wait 1");
		// With the limit at 2 the game ends only after the second further wait.
		Assert.Equal("scoreScene", Application.loadedLevelName);
	}

	[Fact]
	public void LocalBoardShowsTenNewestScores() {
		MemoryStream saved = new MemoryStream();
		new BinaryFormatter().Serialize(saved, new List<int> { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 });
		Open("scoreScene", "pref bird_2 3", "pref currentScore 12", "pref HighScores " + System.Convert.ToBase64String(saved.ToArray()));
		Do("wait 0.06");
		// At 0.06 s the labels are still empty; by 0.12 s they are filled.
		Assert.Equal("", Texts("playerScore"));
		Do("wait 0.06");
		Assert.Equal("0 3 0 12", Texts("bird_1 bird_2 bird_3 playerScore"));
		// Twelve saved scores show the ten newest first: row 0 holds 12 and row 9 holds 3.
		Assert.Equal("12 3", Texts("score0 score9"));
	}

	[Fact]
	public void OnlineBoardFillsTheRows() {
		Open("login");
		Do("wait 0.2");
		string[] names = new string[10], scores = new string[10];
		for (int i = 0; i < 10; i++) { names[i] = "p" + i; scores[i] = "" + (100 - i); }
		SetLeaderBoards board = Get<SetLeaderBoards>("board");
		board.ShowScoreAndRank("3", "50", names, scores);
		// Row 9 gets p9 and 100 - 9 = 91; ShowRank and ShowScore then change only the player's
		// labels.
		Assert.Equal("p9 91 50 3", Texts("name9 score9 playerScore playerRank"));
		board.ShowRank("2");
		board.ShowScore("60");
		Assert.Equal("60 2", Texts("playerScore playerRank"));
	}

	[Fact]
	public void StatusPanelShowsThePlayerOrTheGuest() {
		Open("login", "pref mainscore 7");
		Get<savedUserPanel>("playeAsGust").gust_panel.SetActive(true);
		// With no received name the panel shows Gust, the stored mainscore and rank 0.
		Assert.Equal("Gust 7 0", Texts("playerName highScore rank"));
		Open("login");
		accountManager acm = Get<accountManager>("ACM");
		acm.recivedName = "Sara";
		acm.recivedScore = 50;
		acm.recivedRank = 2;
		Get<savedUserPanel>("playeAsGust").gust_panel.SetActive(true);
		Assert.Equal("Sara 50 2", Texts("playerName highScore rank"));
	}

	[Fact]
	public void SavedUserPanelButtons() {
		foreach (string[] step in new[] { new[] { "anotherAccount", "loginPanel" }, new[] { "backToRegister", "registerPanel" }, new[] { "playeAsGust", "gustPanel" } }) {
			Open("login");
			Do("release " + step[0]);
			// Each button hides the saved-user panel and shows its own target; the guest one also
			// sets the received name to Gust.
			Assert.NotNull(GameObject.Find(step[1]));
			Assert.Null(GameObject.Find("savedUserPanel"));
		}
		Assert.Equal("Gust", Get<accountManager>("ACM").recivedName);
		Open("login", "pref callFromScoreBoard false");
		// callFromScoreBoard false hides the guest button; true keeps it.
		Assert.Null(GameObject.Find("playeAsGust"));
		Open("login", "pref callFromScoreBoard true");
		Assert.NotNull(GameObject.Find("playeAsGust"));
	}

	[Fact]
	public void ScorePageButtons() {
		Open("scoreScene");
		Do("release returnGame");
		Assert.Equal("login", Application.loadedLevelName);
		Open("scoreScene");
		Do("release exit");
		// exit sets Host.quit, which ends Main's read loop.
		Assert.True(Host.quit);
	}

	[Fact]
	public void NoArrowWhenAllAmmoIsEmpty() {
		Open("main");
		for (int i = 0; i < 3; i++) Get<ammuButtons>("ammo" + i).ammuCount = 0;
		Do("press shotButton");
		// With every type empty nothing is drawn.
		Assert.False(Get<Hunter>("hunter").catch_);
		Assert.Null(Get<Hunter>("hunter").newArrow);
	}

	[Fact]
	public void OnlyBullet3ExplodesAndOtherTagsDoNothing() {
		Open("main");
		Hunter hunter = Get<Hunter>("hunter");
		hunter.arrowNumber = 2;
		Do("press shotButton", "hit bird1");
		// arrowNumber 2 draws the bullet3 arrow, whose hit leaves an explosion.
		Assert.NotNull(GameObject.Find("explosion(Clone)"));
		Do("release shotButton", "wait 1", "press shotButton");
		hunter.newArrow.tag = "Player";
		Do("hit bird2");
		Assert.True(hunter.newArrow);
		// An arrow tagged Player does nothing: it stays, bird2 goes on, and only bird1's earlier
		// hit is counted.
		Assert.False(Get<seaHen>("bird2").finished);
		Assert.Equal(new[] { 0, 1, 0 }, Get<huntedBirds>("birds").hunted);
	}

	[Fact]
	public void NoWindSpriteFollowsTheLanguage() {
		Open("main", "pref language english");
		// Under English the no-wind sprite is nowinden.
		Assert.Equal("nowinden", GameObject.Find("wind").GetComponent<UISprite>().spriteName);
	}
}
