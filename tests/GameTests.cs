/*
 * Plays the game as a player would. Each test starts a scene through Program.Start or StartLevel
 * and plays commands with Program.Run. It then reads the result from which objects are active,
 * which sounds play, Time.timeScale, the saved preferences and the captured console output. Engine
 * and preferences live in static fields, so tests run one after another, and the constructor
 * resets preferences and intro flags before each one. Loading a scene clears its objects, but
 * Time.timeScale and AudioListener.pause carry over between tests unless a scene sets them.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts share the engine's static state.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// One test a job of the design, played through the host's scenes and commands, then the rules
/// that the jobs rest on.
/// </summary>
public class GameTests {

	/// <summary>
	/// Debug.Log, OpenURL and Quit all write to the console, so their lines land here for the
	/// Contains checks.
	/// </summary>
	StringWriter printed = new StringWriter ();

	/// <summary>
	/// xUnit makes a new instance for each test, so this reset runs before every test.
	/// </summary>
	public GameTests () {
		Console.SetOut (printed);
		Preferences.Instance.Level = 1;
		Preferences.Instance.LevelUnlock = 1;
		Preferences.Instance.RateUs = 0;
		Preferences.Instance.isRate = 0;
		Animation1.playIntro = Animation1.autoHandOver = Animation1.canSkip = true;
	}

	static void Play (params string[] commands) {
		foreach (string command in commands) {
			Program.Run (command);
		}
	}

	/// <summary>
	/// The unlock is set before the menu loads. playbtn loads scene 1 at the end of its frame, and
	/// the level click then asks for scene 2 if that level is unlocked.
	/// </summary>
	static void StartLevel (int level, int unlocked) {
		Preferences.Instance.LevelUnlock = unlocked;
		Program.Start ();
		Play ("click playbtn", "click Level" + level);
	}

	/// <summary>
	/// True only while the object and all its parents are active; hidden or absent objects give
	/// false.
	/// </summary>
	static bool Shown (string name) {
		return GameObject.Find (name) != null;
	}

	/// <summary>
	/// Throws if the object is hidden, since Find then returns null.
	/// </summary>
	static AudioSource Sound (string name) {
		return GameObject.Find (name).GetComponent<AudioSource> ();
	}

	/// <summary>
	/// FindObjectOfType also returns disabled scripts, so the car's enabled flag can be read while
	/// it is held.
	/// </summary>
	static RCCCarControllerV2 Car () {
		return UnityEngine.Object.FindObjectOfType<RCCCarControllerV2> ();
	}

	static string Timer () {
		return GameObject.Find ("timer").GetComponent<Text> ().text;
	}

	[Fact]
	public void MainMenuOpensWithDialogsHiddenAndCountsTheVisit () {
		// Both values are set wrong before the menu loads, to show that opening the menu sets time
		// running and sound on.
		Time.timeScale = 0;
		AudioListener.pause = true;
		Program.Start ();
		Assert.True (Shown ("mainMenu"));
		Assert.False (Shown ("exitDial") || Shown ("rateUsDial") || Shown ("HelpScreen"));
		Assert.Equal (1, Time.timeScale);
		Assert.False (AudioListener.pause);
		Assert.Contains ("ads: show banner", printed.ToString ());
		Assert.Contains ("ads: show ad 0", printed.ToString ());
		Assert.Contains ("ads: screen MenuScene", printed.ToString ());
		// Opening the menu once raises the visit count from 0 to 1.
		Assert.Equal (1, Preferences.Instance.RateUs);
	}

	[Fact]
	public void MenuButtonsOpenTheirDialogsPagesAndTheLevelSelection () {
		Preferences.Instance.RateUs = 1;
		Program.Start ();
		Play ("click RateUsLater", "click Help");
		Assert.False (Shown ("rateUsDial"));
		Assert.True (Shown ("HelpScreen"));
		Play ("click CloseHelp", "click Exit");
		Assert.False (Shown ("HelpScreen"));
		Assert.True (Shown ("exitDial"));
		Play ("click NoExit");
		Assert.False (Shown ("exitDial"));
		// The Animator's state is the last name passed to Play, so these checks read which
		// animation the menu asked for last.
		Play ("key Escape", "click Open");
		Assert.True (Shown ("exitDial"));
		Assert.Equal ("MainMenu 1", GameObject.Find ("MainMenuUI").GetComponent<Animator> ().state);
		Play ("click Close", "click MoreFun", "click CloseLevelSelection");
		Assert.Equal ("MainMenu 2", GameObject.Find ("MainMenuUI").GetComponent<Animator> ().state);
		Assert.Contains ("OpenURL " + ConsoliAds.Instance.MoreFunURL (), printed.ToString ());
		Play ("click RateUs");
		Assert.Equal (1, Preferences.Instance.isRate);
		Assert.Contains ("OpenURL " + ConsoliAds.Instance.RateUsURL (), printed.ToString ());
		Play ("click YesExit");
		Assert.Contains ("Application.Quit", printed.ToString ());
		Play ("click playbtn");
		Assert.Equal (1, Application.loadedLevel);

		Preferences.Instance.isRate = 0;
		Program.Start ();
		Play ("click RateUsNow");
		Assert.False (Shown ("rateUsDial"));
		Assert.Equal (1, Preferences.Instance.isRate);
	}

	[Fact]
	public void MenuBackgroundAndPlayButtonScaleBackAndForth () {
		Program.Start ();
		// After 50 frames the background's x scale is near 0.9 and the play button's near 0.5;
		// after 50 more, both are back near 1.
		Play ("wait 1");
		Assert.InRange (GameObject.Find ("backgrnd").transform.localScale.x, 0.89f, 0.91f);
		Assert.InRange (GameObject.Find ("playbtn").transform.localScale.x, 0.45f, 0.55f);
		Play ("wait 1");
		Assert.InRange (GameObject.Find ("backgrnd").transform.localScale.x, 0.99f, 1f);
		Assert.InRange (GameObject.Find ("playbtn").transform.localScale.x, 0.95f, 1.05f);
	}

	[Fact]
	public void LevelSelectionLoadsTheChosenLevelAndGoesBack () {
		Preferences.Instance.LevelUnlock = 2;
		Program.Start ();
		Play ("click playbtn", "click backBtn_Method");
		Assert.Equal (0, Application.loadedLevel);
		Play ("click playbtn", "click Level2");
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (2, Preferences.Instance.Level);
	}

	[Fact]
	public void CountdownFallsEachSecondTakesAddedTimeAndEndsTheGame () {
		StartLevel (2, 2);
		// 3.5 s holds three one-second ticks, hence 197.
		Play ("wait 3.5");
		Assert.Equal ("197", Timer ());
		// Without the added time, one more second would read 196; the click takes it to 226.
		Play ("click addtimer", "wait 1");
		Assert.Equal ("226", Timer ());
		// A zero levelTime ends the game at the next tick: the dialog shows and time stops.
		UnityEngine.Object.FindObjectOfType<GameLogic> ().levelTime = 0;
		Play ("wait 1");
		Assert.True (Shown ("GameOverDial"));
		Assert.Equal (0, Time.timeScale);
		// The ad still comes about two seconds after game over, with timeScale at 0.
		Play ("wait 2.1");
		Assert.Contains ("ads: show ad 3", printed.ToString ());
	}

	[Fact]
	public void PauseStopsTimeAndTheCountdownAndResumeUndoesIt () {
		StartLevel (2, 2);
		// One tick falls in the first 1.5 s. With timeScale 0 each frame's deltaTime is 0, so
		// three more seconds leave 199.
		Play ("wait 1.5", "click OnGamePause", "wait 3");
		Assert.True (Shown ("pausedDial"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("199", Timer ());
		Assert.False (Sound ("BG").isPlaying || Sound ("Car").isPlaying || Shown ("tut_Canvas"));
		Assert.Contains ("ads: show ad 2", printed.ToString ());
		Play ("click OnGameResume", "wait 1");
		Assert.False (Shown ("pausedDial"));
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("198", Timer ());
		Assert.True (Sound ("BG").isPlaying && Sound ("Car").isPlaying && Shown ("tut_Canvas"));
	}

	[Fact]
	public void BarrierHitEndsTheGameASecondLaterAndTheDialogButtonsWork () {
		StartLevel (1, 1);
		// The fence hit plays the crash sound at once but holds the game-over dialog back about a
		// second, hence the 1.1 s wait.
		Play ("click skip", "hit Car Fence");
		Assert.True (Sound ("NEWCOLLISION").isPlaying);
		Assert.False (Sound ("BG").isPlaying || Shown ("GameOverDial"));
		Play ("wait 1.1");
		Assert.True (Shown ("GameOverDial") && Sound ("GAMEOVER").isPlaying);
		Assert.Equal (0, Time.timeScale);
		Play ("click Btn_Watch_Video_For_Resume");
		Assert.Equal (1, Time.timeScale);
		Assert.True (Shown ("GameOverDial") && Sound ("BG").isPlaying);
		// Replay reloads scene 2, so the intro runs again with the car held and the skip button
		// shown.
		Play ("click OnGameReplay");
		Assert.Equal (2, Application.loadedLevel);
		Assert.True (Shown ("skip"));
		Assert.False (Car ().enabled || Shown ("GameOverDial"));
		Play ("hit Car Wall", "wait 1.1");
		Assert.True (Sound ("COLLISION").isPlaying);
		Play ("click MainMenu");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void BothFrontWheelsInTheGoalCompleteTheLevelOnceTheCarStands () {
		StartLevel (1, 1);
		// Both front wheels are in the goal but the car moves at 3 along x, so nothing completes.
		// speed 0 runs one frame, and the level completes within it.
		Play ("click skip", "speed 3", "enter Wheel_FR Goal", "enter Wheel_FL Goal", "wait 0.1");
		Assert.False (Shown ("LevelCompleteDial") || Sound ("GAMECOMPLETE").isPlaying || Shown ("levelComplete"));
		Play ("speed 0");
		Assert.True (Shown ("LevelCompleteDial") && Sound ("GAMECOMPLETE").isPlaying && Shown ("levelComplete"));
		Assert.False (Sound ("BG").isPlaying || Sound ("Car").isPlaying || Car ().enabled);
		Play ("click OnGamePause", "click OnGameResume", "wait 3.1");
		Assert.False (Shown ("levelComplete"));
		Assert.True (Car ().enabled);
	}

	[Fact]
	public void CompletingTheHighestLevelUnlocksTheNextAndNextLevelLoadsIt () {
		StartLevel (2, 2);
		// Level 2 is the highest unlocked, so completing it raises the unlock to 3. The next-level
		// button stores 3 and reloads scene 2.
		Play ("hit Car check", "click OnNextLevel");
		Assert.Equal (3, Preferences.Instance.LevelUnlock);
		Assert.Equal (3, Preferences.Instance.Level);
		Assert.Equal (2, Application.loadedLevel);
		Assert.False (Shown ("LevelCompleteDial"));
	}

	/// <summary>
	/// Each row is a level and how long its intro holds the car after loading. For level 1 the car
	/// is held at 10.8 s and handed over by 11.2 s.
	/// </summary>
	[Theory]
	[InlineData (1, "10.8")]
	[InlineData (2, "2.8")]
	[InlineData (3, "6.3")]
	[InlineData (4, "3.8")]
	public void LevelIntroHoldsTheCarThenHandsOverControl (int level, string beforeHandOver) {
		StartLevel (level, 6);
		Play ("wait " + beforeHandOver);
		Assert.False (Car ().enabled);
		Play ("wait 0.4");
		Assert.True (Car ().enabled && Shown ("HUD"));
	}

	[Fact]
	public void TutorialTasksOpenInTurnThenTheTipsShowFiveSecondsEach () {
		StartLevel (1, 1);
		Play ("click skip", "wait 0.2");
		Assert.True (Shown ("TaskPanel1"));
		// A 2.5 s hold completes a task and opens the next panel; after the third, the tips follow
		// at five seconds each.
		Play ("hold Task1 2.5", "wait 0.1");
		Assert.False (Shown ("TaskPanel1"));
		Assert.True (Shown ("TaskPanel2"));
		Play ("hold Task2 2.5", "wait 0.1", "hold Task3 2.5", "wait 0.1");
		Assert.False (Shown ("TaskPanel3"));
		Play ("wait 2.5");
		Assert.True (Shown ("Tip1"));
		Play ("wait 5");
		Assert.False (Shown ("Tip1"));
		Assert.True (Shown ("Tip2"));
		Play ("wait 5");
		Assert.False (Shown ("Tip2"));
	}

	[Fact]
	public void NoSoundZonePlaysTheCollisionSoundOncePerEntry () {
		StartLevel (2, 2);
		// Entering again without leaving stays silent, and a leave re-arms the zone.
		Play ("enter Car nosound");
		Assert.True (Sound ("COLLISION").isPlaying);
		Sound ("COLLISION").Stop ();
		Play ("enter Car nosound");
		Assert.False (Sound ("COLLISION").isPlaying);
		Play ("leave Car nosound", "enter Car nosound");
		Assert.True (Sound ("COLLISION").isPlaying);
	}

	[Fact]
	public void CollisionWithCheckCompletesTheLevel () {
		StartLevel (2, 2);
		// With one second left, completing the level must stop the countdown, so no game over
		// comes 2.1 s later.
		UnityEngine.Object.FindObjectOfType<GameLogic> ().levelTime = 1;
		Play ("hit Car check");
		Assert.True (Shown ("LevelCompleteDial") && Sound ("GAMECOMPLETE").isPlaying);
		Assert.False (Sound ("BG").isPlaying);
		Play ("wait 2.1");
		Assert.False (Shown ("GameOverDial"));
	}

	[Fact]
	public void Level3StagesLeadToTheFinalParkAndAWheelShowsTheArrows () {
		StartLevel (3, 3);
		Play ("hit Car Stage1");
		Assert.True (Shown ("Stage2") && Shown ("stageComplete"));
		Play ("wait 5.1");
		Assert.False (Shown ("Stage1") || Shown ("stageComplete"));
		Play ("hit Car Stage2", "enter Wheel_FL ArrowZone");
		Assert.True (Shown ("LevelCompleteDial") && Shown ("arrows"));
	}

	[Fact]
	public void NavmeshAgentHeadsForItsTarget () {
		StartLevel (2, 2);
		Assert.Equal (GameObject.Find ("Target").transform.position, UnityEngine.Object.FindObjectOfType<NavMeshAgent> ().destination);
	}

	// The rules that the jobs rest on.

	[Theory]
	[InlineData (0, 0, false)]
	[InlineData (3, 0, true)]
	[InlineData (7, 1, true)]
	[InlineData (8, 1, false)]
	public void RateUsDialogFollowsTheVisitRule (int visits, int rated, bool shown) {
		// Each row gives the stored visit count and rated flag, and whether the rate dialog is up
		// once the menu has opened.
		Preferences.Instance.RateUs = visits;
		Preferences.Instance.isRate = rated;
		Program.Start ();
		Assert.Equal (shown, Shown ("rateUsDial"));
	}

	[Fact]
	public void LevelsPastTheUnlockedOneAreLockedAndCantBeOpened () {
		// Level 3 is past the unlocked 2, so the click leaves scene 1 loaded; Level3's Lock is on
		// with the lock sprite and Level2's is off.
		StartLevel (3, 2);
		Assert.Equal (1, Application.loadedLevel);
		Image locked = GameObject.Find ("Level3").transform.FindChild ("Lock").GetComponent<Image> ();
		Assert.True (locked.enabled);
		Assert.Equal ("lock", locked.sprite.name);
		Assert.False (GameObject.Find ("Level2").transform.FindChild ("Lock").GetComponent<Image> ().enabled);
	}

	[Fact]
	public void UnlockingMovesOnlyFromTheHighestLevelAndNotPastSix () {
		// Completing level 2 with 3 unlocked leaves the unlock at 3. At level 6 the unlock stays 6
		// and the next-level button stays hidden.
		StartLevel (2, 3);
		Play ("hit Car check");
		Assert.Equal (3, Preferences.Instance.LevelUnlock);
		Assert.True (Shown ("OnNextLevel"));
		StartLevel (6, 6);
		Play ("hit Car check");
		Assert.Equal (6, Preferences.Instance.LevelUnlock);
		Assert.False (Shown ("OnNextLevel"));
	}

	[Fact]
	public void SkipHandsOverAtOnceAndOnlyOnce () {
		StartLevel (1, 1);
		Play ("click skip");
		Assert.True (Car ().enabled && Shown ("HUD"));
		Assert.False (Shown ("skip"));
		Play ("wait 1.5");
		Assert.True (Shown ("dialoguebox"));
		Play ("wait 11");
		Assert.False (Shown ("dialoguebox"));
		// After a game over and a trip through the menu, level 1 shows skip again with the car
		// held, so a skip covers one play only.
		Play ("hit Car Wall", "wait 1.1", "click MainMenu", "click playbtn", "click Level1");
		Assert.True (Shown ("skip"));
		Assert.False (Car ().enabled);
	}

	[Fact]
	public void ATaskButtonLetGoEarlyDrains () {
		StartLevel (1, 1);
		// Two holds of 1 s and 1.8 s with 2 s between never complete the first task.
		Play ("click skip", "wait 0.2", "hold Task1 1", "wait 2", "hold Task1 1.8", "wait 0.1");
		Assert.True (Shown ("TaskPanel1"));
		Assert.False (Shown ("TaskPanel2"));
	}

	[Fact]
	public void AWheelLeavingTheGoalClearsBothWheels () {
		StartLevel (2, 2);
		// Wheel_FR leaving cleared both, so only Wheel_FR counts at the end; the car stands still,
		// so the wheels alone keep the level open.
		Play ("enter Wheel_FR Goal", "leave Wheel_FL Goal", "enter Wheel_FL Goal", "leave Wheel_FR Goal", "enter Wheel_FR Goal");
		Assert.False (Shown ("LevelCompleteDial"));
	}

	[Fact]
	public void HitBeforeTheBarrierReArmsOnlyPlaysTheCrashAgain () {
		StartLevel (2, 2);
		// A hit right after resuming only plays the crash sound and time keeps running; one about
		// 3.1 s after resuming ends the game again.
		Play ("hit Car Wall", "wait 1.1", "click Btn_Watch_Video_For_Resume");
		Sound ("COLLISION").Stop ();
		Play ("hit Car Wall", "wait 1.1");
		Assert.True (Sound ("COLLISION").isPlaying);
		Assert.Equal (1, Time.timeScale);
		Play ("wait 2", "hit Car Wall", "wait 1.1");
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void ArrowsShowOnLevel3Only () {
		StartLevel (2, 2);
		// On level 2 a wheel entering the arrow zone leaves the arrows hidden.
		Play ("enter Wheel_FR ArrowZone");
		Assert.False (Shown ("arrows"));
	}
}
