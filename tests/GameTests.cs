/*
 * Plays the game through Program.Run, the same commands the host reads, and checks the result in
 * Game's static fields, in animator parameters and in lines counted from the captured console. The
 * helpers build on each other: Load waits until a level is built, Menu adds a press that opens the
 * title menu, and Play then starts a game past the nickname panel. Level changes, Start and Invoke
 * only take effect while frames run, so most presses are followed by a wait.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The game's jobs, played on the host's scenes with its own commands.
public class GameTests : EngineTest {
	static string Run (string command) { return Program.Run(command); }
	static T One<T> () where T : Object { return (T)Object.FindObjectsOfType(typeof(T)).First(); }
	static Animator Animator (string name) { return GameObject.Find(name).GetComponent<Animator>(); }

	/// <summary>
	/// LoadLevel only queues the name. At 50 frames a second, "wait 0.1" runs 5 frames of 0.02 s,
	/// so the scene is built and every Start has run before a test asserts anything.
	/// </summary>
	static void Load (string level) {
		Application.LoadLevel(level);
		Run("wait 0.1");
	}

	/// <summary>
	/// A tap with no name presses the centre of the screen, 320 x 480 on the stub's 640 x 960
	/// screen, so it hits no named button.
	/// </summary>
	static void Menu () {
		Load("Game");
		Run("tap");
	}

	/// <summary>
	/// With "s" at 1, the Game scene opens without the nickname panel; the nickname test loads once
	/// without it and once through here, and sees Chage set true only once.
	/// </summary>
	static void Play () {
		PlayerPrefs.SetInt("s", 1);
		Menu();
		Run("tap artes_separadas_001_5");
		Run("wait 0.1");
	}

	// Once a beetle is out, moves it in front of the frog that frogFor names for its colour, and has
	// that frog shoot.
	static (GameObject beetle, string frog) Shoot (Func<string, string> frogFor) {
		// The host gives each launcher freq 2, so after 2.1 s at least one beetle is out.
		Run("wait 2.1");
		GameObject beetle = One<Besouro>().gameObject;
		string frog = frogFor(beetle.name);
		Vector3 at = GameObject.Find(frog).transform.position;
		// The beetle is moved into the lane on the frog's side (x ±1.3) and onto the frog's row,
		// inside the frog's 2-unit ray.
		beetle.transform.position = new Vector3(Math.Sign(at.x) * 1.3f, at.y);
		Run("tap " + frog);
		Run("wait 0.4");
		return (beetle, frog);
	}

	[Fact]
	public void IntroShowsASlideEveryFiveSecondsThenTheGameAndAPressSkips () {
		Load("Splash");
		Assert.Equal(1, Application.loadedLevel);
		Run("wait 5");
		// Each slide lasts 5 s: after 5 s the second slide shows, and after 15 s the Game level
		// (index 2) has loaded.
		Assert.Equal(1, One<Tuto>().I);
		Run("wait 10");
		Assert.Equal(2, Application.loadedLevel);
		Load("Tuto");
		Run("tap");
		// The tap only queues the load, so one more frame must run before the level index changes.
		Run("wait 0.02");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void TitleShowsTheBannerSignsInAndAPressOpensTheMenu () {
		Load("Game");
		// Lines counts whole log lines, so this requires exactly one banner call on loading.
		Assert.Equal(1, Lines("AdMob.createBanner SMART_BANNER BOTTOM_CENTER"));
		Assert.True(PlayGameServices.isSignedIn());
		Assert.Equal(0, Game.GameState);
		Run("tap");
		Assert.Equal(1, Game.GameState);
		Assert.True(Animator("Game").parameters["Menu"]);
	}

	[Fact]
	public void PlayGoesThroughTheTutorialTheFirstTimeOnly () {
		Menu();
		Run("tap artes_separadas_001_5");
		Run("wait 0.1");
		Assert.True(Game.tuto);
		// The StartTuto clip names the tutorial beetle after SAPO R's colour, so the first shot by
		// SAPO R is the right one.
		Assert.Equal("R", One<Besouro1>().name);
		Assert.Equal(1, Game.GameState);
		// Game.tuto is static and survives a level load, so it is cleared by hand to see the
		// second run skip the tutorial.
		Game.tuto = false;
		Menu();
		Run("tap artes_separadas_001_5");
		Run("wait 0.1");
		Assert.Equal(2, Game.GameState);
		Assert.Equal(2, Object.FindObjectsOfType(typeof(Laucher)).Length);
		Assert.Empty(Object.FindObjectsOfType(typeof(Besouro1)));
	}

	[Fact]
	public void TutorialEndsAfterARightShotAndAWrongShotBySapoR () {
		Menu();
		Run("tap artes_separadas_001_4");
		Run("wait 0.1");
		Run("tap SAPO R");
		Run("wait 0.4");
		Assert.True(Animator("Game").parameters["Kill"]);
		Assert.Equal(6, Game.Scorre);
		Run("wait 1");
		// The 1 s wait clears the shot cooldown, and by now the Kill clip has renamed the beetle
		// "B", so this shot is a wrong one.
		Run("tap SAPO R");
		Run("wait 0.4");
		Assert.True(Animator("Game").parameters["Kill2"]);
		Assert.Empty(Object.FindObjectsOfType(typeof(Besouro1)));
		Assert.False(Game.tuto);
		Assert.Equal(2, Game.GameState);
		Assert.Equal(0, Game.Scorre);
		// Six "Reset" lines are expected, as many as there are frogs.
		Assert.Equal(6, Lines("Reset"));
		Assert.False(Animator("SAPO R").parameters["Morreu"]);
		foreach (Sapo s in Object.FindObjectsOfType(typeof(Sapo))) Assert.Same(s.Bar[0], s.Life.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void ARightShotRemovesTheBeetleAndScoresSpWithAPopUpThatFades () {
		Play();
		var (beetle, frog) = Shoot(colour => "SAPO " + colour);
		Assert.DoesNotContain(beetle, Engine.scene);
		// A right shot renews the shooting frog's life: LifeTime must lie within 0.2 s of now.
		Assert.InRange(Time.time - GameObject.Find(frog).GetComponent<Sapo>().LifeTime, 0, 0.2f);
		Assert.Equal(6, Game.Scorre);
		Assert.Equal("6", One<Game>().ScorreT.text);
		Assert.Equal("+ 6", GameObject.Find("ADS(Clone)").guiText.text);
		Run("wait 1");
		Assert.Null(GameObject.Find("ADS(Clone)"));
	}

	[Fact]
	public void AWrongShotKillsTheFrogShortensTheOthersLivesAndTheDeadFrogShootsNoMore () {
		Play();
		var (beetle, frog) = Shoot(colour => colour == "R" ? "SAPO G" : "SAPO R");
		Assert.DoesNotContain(beetle, Engine.scene);
		Assert.Equal(5, Game.sp);
		Assert.True(Animator(frog).parameters["Morreu"]);
		// With one of six frogs dead, every other frog's NTotalLife is 100 × 5 / 6, about 83.333,
		// checked to 3 places.
		Assert.Equal(100 * 5 / 6f, GameObject.Find("SAPO Y").GetComponent<Sapo>().NTotalLife, 3);
		Run("wait 1");
		// This tap comes after the cooldown, so only the frog's death can explain why no second
		// "shot" line appears.
		Run("tap " + frog);
		Assert.Equal(1, Lines("Animator " + frog + ": shot"));
	}

	[Fact]
	public void ALifeBarRunsDownAndItsEndKillsTheFrog () {
		Play();
		Sapo sapo = One<Sapo>();
		// With a 10 s life, after 3.5 s the bar must show sprite 3 of the 11; by 10.5 s the life
		// has run out.
		sapo.TotalLife = 10;
		sapo.LifeTime = Time.time;
		Run("wait 3.5");
		Assert.Same(sapo.Bar[3], sapo.Life.GetComponent<SpriteRenderer>().sprite);
		Run("wait 7");
		Assert.Equal(5, Game.sp);
		Assert.True(sapo.GetComponent<Animator>().parameters["Morreu"]);
	}

	[Fact]
	public void GameOverAtSpZeroOpensThePanelSubmitsOnceAndItsButtonsWork () {
		Play();
		// The test relies on all six default lives running out within 101 s, which brings sp to 0.
		Run("wait 101");
		Assert.Equal(0, Game.sp);
		Assert.True(Game.Pause);
		Assert.NotNull(GameObject.Find("OGO"));
		Run("wait 1");
		Assert.Equal(1, Lines("PlayGameServices.submitScore YOUR_LEADERBOARD_ID 0"));
		Run("tap bt_highscores");
		Assert.Equal(1, Lines("PlayGameServices.showLeaderboards"));
		Run("tap bt_exit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TimedModeEndsAfter120SecondsOnTheTimedBoard () {
		Menu();
		Run("tap artes_separadas_001_1");
		// Lives of 1000 s keep every frog alive, so only the 120 s clock can end the game: nothing
		// at 119 s, the game-over panel at 121 s.
		foreach (Sapo s in Object.FindObjectsOfType(typeof(Sapo))) s.TotalLife = 1000;
		Run("wait 119");
		Assert.Null(GameObject.Find("OGO"));
		Run("wait 2");
		Assert.NotNull(GameObject.Find("OGO"));
		Assert.Equal(1, Lines("PlayGameServices.submitScore YOUR_TIMED_LEADERBOARD_ID 0"));
		Assert.DoesNotContain("Exception in SAPO", log.ToString());
	}

	[Fact]
	public void PauseStopsTimeAndShotsThenResumesOrGoesBackToTheTitle () {
		Play();
		Run("tap bt_pause");
		float paused = Time.time;
		Run("tap SAPO R");
		Run("wait 5");
		// Pausing sets the time scale to 0, so Time.time stays put across 5 s of frames and the
		// tap on the frog gives no shot.
		Assert.Equal(paused, Time.time, 3);
		Assert.Equal(0, Lines("Animator SAPO R: shot"));
		Run("tap bt_backtogame");
		Assert.False(Game.Pause);
		Assert.Equal(1, Time.timeScale);
		Run("tap bt_pause");
		Run("tap bt_menu");
		Run("wait 0.1");
		Assert.Equal(0, Game.GameState);
		Assert.False(Game.Pause);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void LeaderboardsItemShowsTheBoards () {
		Menu();
		Run("tap artes_separadas_001_7");
		Assert.Equal(1, Lines("PlayGameServices.showLeaderboards"));
	}

	[Fact]
	public void CreditsOpenFromTheMenuAndAPressGoesBack () {
		Menu();
		Run("tap artes_separadas_001_2");
		Run("wait 0.1");
		Assert.Equal(3, Application.loadedLevel);
		Run("tap");
		Run("wait 0.1");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void QuitItemQuits () {
		Menu();
		Run("tap artes_separadas_001_3");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void NicknamePanelOpensOnTheFirstRunOnlyAndExitOrPlayClosesIt () {
		Load("Game");
		Assert.True(Animator("Nick").parameters["Chage"]);
		Run("tap exit");
		Assert.False(Animator("Nick").parameters["Chage"]);
		Play();
		Assert.False(Animator("Nick").parameters["Chage"]);
		Assert.Equal(1, Lines("Animator Nick: Chage = True"));
	}

	[Fact]
	public void LaunchersSpawnFasterBeetlesOverTimeAndBeetlesLeavePastTheTop () {
		Play();
		Run("wait 2.1");
		Besouro first = One<Besouro>();
		// A new beetle climbs at 0.5 to 0.53. Put at y 5.45, it is still there 0.04 s later and
		// gone 0.2 s after that; after 60 s more, the fastest beetle climbs at 1.1 to 1.2.
		Assert.InRange(first.Vel, 0.5f, 0.53f);
		first.transform.position = new Vector3(-1.3f, 5.45f);
		Run("wait 0.04");
		Assert.Contains(first.gameObject, Engine.scene);
		Run("wait 0.2");
		Assert.DoesNotContain(first.gameObject, Engine.scene);
		Run("wait 60");
		Assert.InRange(Object.FindObjectsOfType(typeof(Besouro)).Cast<Besouro>().Max(b => b.Vel), 1.1f, 1.2f);
	}

	[Fact]
	public void AShotInsideTheOneSecondCooldownDoesNothing () {
		Play();
		Run("tap SAPO R");
		Run("wait 0.5");
		// This second tap comes 0.5 s after the first, inside the 1 s cooldown, so it is ignored;
		// the third comes 1.1 s after the first and fires.
		Run("tap SAPO R");
		Run("wait 0.6");
		Assert.Equal(1, Lines("Animator SAPO R: shot"));
		Run("tap SAPO R");
		Assert.Equal(2, Lines("Animator SAPO R: shot"));
	}
}
