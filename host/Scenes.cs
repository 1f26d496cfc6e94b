/*
 * Builds the three scenes out of named objects, wires the game's scripts to them by setting their
 * fields, and hooks buttons to script methods. Engine.Frame calls these builders with building
 * set, so Engine.Awake does nothing while they run; every field set here is therefore in place
 * before any script's Awake or Start. Make, Button, Buttons and Dialog are the helpers that create
 * objects, attach click listeners and hide dialogs. Because the host can find and click only
 * active objects, whether an object is created shown or hidden decides what a command can reach.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The game's three scenes, by build index, built with the real scripts. Objects that a script finds
/// carry the name it looks for; every other button is named after the method its click calls.
/// </summary>
public static class Scenes {

	public static void MainMenu () {
		// The menu page, its background and buttons hang under mainMenu. The three dialogs hang
		// directly under the root and start hidden.
		GameObject ui = Make ("MainMenuUI", null, true);
		MainMenuUI menu = ui.AddComponent<MainMenuUI> ();
		ui.AddComponent<AudioSource> ();
		ui.AddComponent<Animator> ();
		ui.AddComponent<scaleBounceEffect> ();
		menu.mainMenu = Make ("mainMenu", ui, true);
		Make ("backgrnd", menu.mainMenu, true).AddComponent<Image> ();
		// Each of these becomes a button named after its method, such as MoreFun, which is the
		// name a click command uses.
		Buttons (menu.mainMenu, menu.MoreFun, menu.RateUs, menu.Help, menu.Exit, menu.CloseLevelSelection, menu.RemoveAds, menu.Restore, menu.Open, menu.Close);
		// This button is named playbtn rather than after its method, so commands click playbtn.
		Button ("playbtn", menu.mainMenu, menu.Play);
		menu.HelpScreen = Dialog ("HelpScreen", ui, menu.CloseHelp);
		menu.exitDial = Dialog ("exitDial", ui, menu.NoExit, menu.YesExit);
		menu.rateUsDial = Dialog ("rateUsDial", ui, menu.RateUsNow, menu.RateUsLater);
	}

	public static void LevelSelection () {
		GameObject ui = Make ("LevelSelection", null, true);
		LevelSelection selection = ui.AddComponent<LevelSelection> ();
		ui.AddComponent<AudioSource> ();
		// The lock sprite carries a name so that a Lock image showing it can be told apart.
		selection.lockSprite = new Sprite { name = "lock" };
		selection.pleaseWait = Make ("pleaseWait", ui, true);
		// Each level button is named Level1 to Level6 after its method and gets a child Lock image
		// that starts disabled. The buttons are appended to selectionButtons in that order.
		foreach (UnityAction level in new UnityAction[] { selection.Level1, selection.Level2, selection.Level3, selection.Level4, selection.Level5, selection.Level6 }) {
			Button button = Button (level.Method.Name, ui, level);
			Make ("Lock", button.gameObject, true).AddComponent<Image> ().enabled = false;
			selection.selectionButtons.Add (button);
		}
		Buttons (ui, selection.backBtn_Method);
	}

	public static void Gameplay () {
		// The background music plays from the start. The four effect sounds below exist but stay
		// silent until a script plays them.
		Make ("BG", null, true).AddComponent<AudioSource> ().Play ();
		foreach (string sound in new string[] { "GAMEOVER", "GAMECOMPLETE", "COLLISION", "NEWCOLLISION" }) {
			Make (sound, null, true).AddComponent<AudioSource> ();
		}

		// The host's speed command looks the car up by the name Car. Its AudioSource is the one
		// the controller's EngineSoundOff and EngineSoundOn stop and play, and it plays from the
		// start.
		GameObject car = Make ("Car", null, true);
		car.tag = "Player";
		car.AddComponent<RCCCarControllerV2> ();
		car.AddComponent<Rigidbody> ();
		car.AddComponent<Animator> ();
		car.AddComponent<AudioSource> ().Play ();
		car.AddComponent<Collider> ();
		// The front wheels are children of the car with their own Colliders, so enter commands can
		// name Wheel_FR or Wheel_FL.
		foreach (string wheel in new string[] { "Wheel_FR", "Wheel_FL" }) {
			GameObject tyre = Make (wheel, car, true);
			tyre.tag = "tyre collider";
			tyre.AddComponent<Collider> ();
		}
		GameObject camera = Make ("Camera", null, true);
		camera.AddComponent<RCCCarCamera> ();
		camera.AddComponent<Animator> ();

		GameLogic logic = Make ("Gamelogic", null, true).AddComponent<GameLogic> ();
		GameObject hud = Make ("HUD", null, true);
		logic.timerText = Make ("timer", hud, true).AddComponent<Text> ();
		Buttons (hud, logic.OnGamePause, logic.addtimer);
		// The three dialogs are hidden root objects, and each of their buttons is named after its
		// GameLogic method.
		logic.pausedDial = Dialog ("pausedDial", null, logic.OnGameResume);
		logic.GameOverDial = Dialog ("GameOverDial", null, logic.Btn_Watch_Video_For_Resume, logic.OnGameReplay, logic.MainMenu);
		logic.LevelCompleteDial = Dialog ("LevelCompleteDial", null, logic.OnNextLevel);
		// FindChild also matches inactive children, so the next-level button is found inside the
		// hidden dialog. This line must follow the Dialog call that created the button under the
		// name OnNextLevel.
		logic.nxtBtn = logic.LevelCompleteDial.transform.FindChild ("OnNextLevel").gameObject;
		logic.loading = Make ("loading", null, true);
		logic.levelComplete = Make ("levelComplete", null, false);
		logic.tut_Canvas = Make ("tut_Canvas", null, true);

		// The intro script sits on skipbtn and points at its own object through skipbtn; the
		// button the player clicks is the separate skip object.
		Animation1 intro = Make ("skipbtn", null, true).AddComponent<Animation1> ();
		intro.skipbtn = intro.gameObject;
		intro.canvas = hud;
		intro.canvas1 = logic.tut_Canvas;
		intro.skipbutton = Button ("skip", null, intro.skip).gameObject;
		intro.arrow = Make ("arrow", null, true);
		intro.arrow1 = Make ("arrow1", null, true);
		intro.arrow2 = Make ("arrow2", null, true);
		intro.image = Make ("image", null, true);
		intro.dialoguebox = Make ("dialoguebox", null, false);

		GameObject tutorial = Make ("Tutorial_Manager", logic.tut_Canvas, true);
		Tutorial_Manager manager = tutorial.AddComponent<Tutorial_Manager> ();
		manager.task_Btns = new GameObject[3];
		manager.task_tut = new GameObject[3];
		// Each task gets a hidden panel TaskPanelN and a button TaskN that starts
		// non-interactable, with its hold script disabled and time set to 1. The host's hold
		// command reaches the hold script only once it is enabled.
		for (int i = 0; i < 3; i++) {
			manager.task_tut [i] = Make ("TaskPanel" + (i + 1), tutorial, false);
			manager.task_Btns [i] = Make ("Task" + (i + 1), tutorial, true);
			manager.task_Btns [i].AddComponent<Button> ().interactable = false;
			Btn_Tut hold = manager.task_Btns [i].AddComponent<Btn_Tut> ();
			hold.enabled = false;
			hold.time = 1;
		}
		manager.simple_tut = new GameObject[] { Make ("Tip1", tutorial, false), Make ("Tip2", tutorial, false) };

		// The goal, the fence with its child Barrier, the wall, the no-sound zone and check are
		// all root objects that hit and enter commands name.
		Make ("Goal", null, true).AddComponent<Ontriggerenter> ();
		GameObject fence = Make ("Fence", null, true);
		fence.AddComponent<gameovercheck> ();
		Make ("Barrier", fence, true);
		Make ("Wall", null, true).AddComponent<gameovercheck> ();
		Make ("nosound", null, true).AddComponent<nosound> ();
		GameObject finish = Make ("check", null, true);
		finish.tag = "car Collider";
		finish.AddComponent<check> ();

		// Stage1 starts visible and Stage2 hidden. Both stages share Stage2 as level3 along with
		// the same stageComplete and stageDialog, and only Stage2 has finalpark set.
		GameObject stage1 = Make ("Stage1", null, true);
		GameObject stage2 = Make ("Stage2", null, false);
		GameObject stageComplete = Make ("stageComplete", null, false);
		GameObject stageDialog = Make ("stageDialog", null, false);
		foreach (GameObject stage in new GameObject[] { stage1, stage2 }) {
			stage.tag = "Car Collider";
			level3Logic logic3 = stage.AddComponent<level3Logic> ();
			logic3.currLevel = stage;
			logic3.level3 = stage2;
			logic3.finalpark = stage == stage2;
			logic3.LevelComplete = stageComplete;
			logic3.Dialoguebox = stageDialog;
		}

		// The arrows object is created visible, and the zone carries the arrow script.
		Make ("ArrowZone", null, true).AddComponent<arrow> ().arrows = Make ("arrows", null, true);
		GameObject agent = Make ("Agent", null, true);
		agent.AddComponent<NavMeshAgent> ();
		Navmesh navmesh = agent.AddComponent<Navmesh> ();
		navmesh.target = Make ("Target", null, true);
		// The agent's target sits at (12, 0, 30).
		navmesh.target.transform.position = new Vector3 (12, 0, 30);
	}

	/// <summary>
	/// Creating the object adds it to the engine's object list at once. SetActive calls
	/// Engine.Awake, which returns at once while a scene is being built.
	/// </summary>
	static GameObject Make (string name, GameObject parent, bool active) {
		GameObject made = new GameObject (name);
		made.transform.parent = parent == null ? null : parent.transform;
		made.SetActive (active);
		return made;
	}

	/// <summary>
	/// The button's object is always active and gets one listener.
	/// </summary>
	static Button Button (string name, GameObject parent, UnityAction onClick) {
		Button button = Make (name, parent, true).AddComponent<Button> ();
		button.onClick.AddListener (onClick);
		return button;
	}

	/// <summary>One button for each call, named after its method.</summary>
	static void Buttons (GameObject parent, params UnityAction[] calls) {
		foreach (UnityAction call in calls) {
			// The name is the delegate's method name, so a method group such as menu.Exit gives a
			// button named Exit.
			Button (call.Method.Name, parent, call);
		}
	}

	static GameObject Dialog (string name, GameObject parent, params UnityAction[] calls) {
		// Dialogs start inactive, so their buttons can't be found or clicked until a script shows
		// the dialog.
		GameObject dialog = Make (name, parent, false);
		Buttons (dialog, calls);
		return dialog;
	}
}
