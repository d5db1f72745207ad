// The example's part of Unity: the scenes, which are not written as scene files, built in code
// with the references the inspector would set, and a player's clicks and touches.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host {
	/// <summary>
	/// Number of stage buttons the chooser gets. Stages sit at build indices 1 to 3, so a stage
	/// number is also its build index.
	/// </summary>
	public const int stageCount = 3;
	// Scene names by build index: the title, the stages, the stage chooser.
	public static readonly string[] build = { "TitleScene", "Stage1", "Stage2", "Stage3", "ChooseStageScene" };

	// Starts the engine's part with the scene of that build index.
	public static void Load (int buildIndex) {
		// Engine.build must be set before LoadScene, which rejects an index outside it.
		// sceneLoaded makes LoadPending call Build for the new scene.
		Engine.build = build;
		Engine.sceneLoaded = Build;
		SceneManager.LoadScene (buildIndex);
		// LoadScene only queues the scene, so this call performs the load at once and the objects
		// exist before the first frame. Their Start still waits for a frame, a click or a touch.
		Engine.LoadPending ();
	}

	public static GameObject Find (string name) {
		// Searches only the loaded scene's objects, inactive ones included, and gives the first
		// one made with that name, or null.
		return Engine.objects.Find (o => o.name == name);
	}

	// A button that is closed or not interactable ignores the click. Gives an error or null.
	public static string Click (string name) {
		// The result is null both when no object has the name and when the object has no Button.
		Button button = Find (name)?.GetComponent<Button> ();
		if (button == null) {
			return "no button " + name;
		}
		// Runs any Start still due, so a click made straight after Load reaches behaviours that
		// have started.
		Engine.StartPending ();
		// activeInHierarchy also checks the parents, so buttons under an inactive PauseMenu are
		// ignored. An ignored click still returns null.
		if (button.gameObject.activeInHierarchy && button.interactable) {
			button.onClick ();
		}
		return null;
	}

	// The collider of by enters the trigger of name. Gives an error or null.
	public static string Touch (string name, string by = "Player") {
		GameObject target = Find (name);
		// Only the toucher's collider is passed on; Goal, for one, ignores a collider whose object
		// is not tagged Player.
		Collider2D collider = Find (by)?.GetComponent<Collider2D> ();
		if (target == null || collider == null) {
			return target == null ? "no object " + name : "no collider " + by;
		}
		// Every behaviour on target gets OnTriggerEnter2D, whether or not target has a collider or
		// is active.
		Engine.Trigger (target, collider);
		return null;
	}

	/// <summary>
	/// Any scene other than the title and the chooser is built as a stage numbered by its build
	/// index, so Stage2 shows "Stage 2".
	/// </summary>
	private static void Build (Scene scene) {
		if (scene.name == "TitleScene") {
			BuildTitle ();
		} else if (scene.name == "ChooseStageScene") {
			BuildChooser ();
		} else {
			BuildStage (scene.buildIndex);
		}
		Console.WriteLine ("scene: {0} (build index {1})", scene.name, scene.buildIndex);
	}

	private static void BuildTitle () {
		CtrlTitle title = Add<CtrlTitle> ("CtrlTitle", 0, 0);
		title.bgmController = Music ();
		title.sfxController = Sound ();
		title.title = Label ("Title", "Platformer", 0, 320);
		title.titleA = Label ("Subtitle", "a small 2D game", 0, 160);
		title.imgLine = Add<RawImage> ("Line", 0, 190);
		title.imgLine.transform.localScale = new Vector3 (0, 1, 1);
		title.btStartText = MakeButton ("Start", 0, 0, title.StartClicked).gameObject.AddComponent<Text> ();
		title.btStartText.text = "Start";
		title.btSelectStage = MakeButton ("Stage", 0, -80, title.StageClicked);
		title.imgBtMusic = MakeButton ("Music", -60, -160, title.MusicClicked).gameObject.AddComponent<Image> ();
		title.imgBtSound = MakeButton ("Sound", 60, -160, title.SoundClicked).gameObject.AddComponent<Image> ();
	}

	private static void BuildChooser () {
		CtrlChooseStage chooser = Add<CtrlChooseStage> ("CtrlChooseStage", 0, 0);
		chooser.stages = new StageNumber[stageCount];
		for (int i = 0; i < stageCount; i++) {
			// For i = 0, 1 and 2 the buttons sit at x -100, 0 and 100.
			StageNumber stage = Add<StageNumber> ("Stage" + (i + 1), -100 + 100 * i, 0);
			stage.stageNumber = i + 1;
			stage.gameObject.AddComponent<Text> ().text = stage.stageNumber.ToString ();
			// stage is declared inside the loop, so each lambda keeps its own button rather than
			// the last one made.
			stage.gameObject.AddComponent<Button> ().onClick = () => chooser.StageClicked (stage);
			chooser.stages[i] = stage;
		}
	}

	// One small layout for every stage.
	private static void BuildStage (int stage) {
		CtrlUi ui = Add<CtrlUi> ("CtrlUi", 0, 0);
		CtrlGame game = Add<CtrlGame> ("CtrlGame", 0, 0);
		game.ctrlUi = ui;
		ui.ctrlGame = game;
		ui.ctrlBgm = Music ();
		ui.ctrlSfx = Sound ();

		// CtrlGame.Start finds this object by the Player tag and keeps (-6, 0) as the point a
		// reset returns to.
		GameObject player = Make ("Player", -6, 0);
		player.tag = "Player";
		player.AddComponent<Rigidbody2D> ();
		player.AddComponent<Collider2D> ();
		Make ("CamRig", 0, 0).tag = "CamRig";
		ui.blackScreen = Add<SpriteRenderer> ("BlackScreen", 0, 0);
		ui.blackScreen.color = new Color (0, 0, 0, 0);
		ui.blackScreen.gameObject.SetActive (false);

		// The texts wait at their out positions.
		ui.txtTitle = Label ("StageTitle", "Stage " + stage, 0, 450);
		ui.txtFailedTitle = Label ("FailedTitle", "Failed", 0, 450);
		ui.txtGoalTitle = Label ("GoalTitle", "Goal", 0, 450);
		ui.txtTotalAttempt = Label ("TotalAttempt", "Attempts", -80, 250);
		ui.txtTotalAttemptNum = Label ("TotalAttemptNum", "", 80, 250);
		ui.txtBestAttempt = Label ("BestAttempt", "Best", -80, 150);
		ui.txtBestAttemptNum = Label ("BestAttemptNum", "", 80, 150);

		ui.viewPauseMenu = Make ("PauseMenu", 0, 0);
		Transform menu = ui.viewPauseMenu.transform;
		ui.imgFade = Add<Image> ("Fade", 0, 0, menu);
		ui.imgFade.color = new Color (0, 0, 0, 0);
		ui.imgBtContinue = MakeButton ("Continue", 0, 100, ui.ContinueClicked, menu).gameObject.AddComponent<Image> ();
		ui.imgBtRestart = MakeButton ("Restart", 0, 0, ui.RestartClicked, menu).gameObject.AddComponent<Image> ();
		ui.imgBtMusic = MakeButton ("PauseMusic", -60, -100, ui.MusicClicked, menu).gameObject.AddComponent<Image> ();
		ui.imgBtSound = MakeButton ("PauseSound", 60, -100, ui.SoundClicked, menu).gameObject.AddComponent<Image> ();
		ui.imgBtMenu = MakeButton ("Menu", 0, -200, ui.MenuClicked, menu).gameObject.AddComponent<Image> ();
		// Turned off after its children are made. While it is off, its children count as inactive,
		// so Click ignores them.
		ui.viewPauseMenu.SetActive (false);
		// These two are not under PauseMenu, so they stay clickable while the menu is closed.
		MakeButton ("Pause", 300, 200, ui.PauseClicked);
		MakeButton ("QuickRestart", 240, 200, ui.QuickRestartClicked);

		// The platform and its top sit at the origin of the rig, between its two points.
		Moving moving = Add<Moving> ("MovingPlatform", 0, -1);
		Transform rig = moving.transform;
		// With the rig at (0, -1), the platform sits at (0, -1) and its top at (0, -0.75). The two
		// ends come out at (-2, -1) and (2, -1).
		Set (moving, "platform", Add<Rigidbody2D> ("Platform", 0, 0, rig).transform);
		Set (moving, "platformTop", Add<Rigidbody2D> ("PlatformTop", 0, 0.25f, rig).transform);
		Set (moving, "startPlatform", Make ("PlatformStart", -2, 0, rig).transform);
		Set (moving, "endPlatform", Make ("PlatformEnd", 2, 0, rig).transform);
		Set (moving, "speed", 2f);
		Set (moving, "gizmosScale", new Vector3 (1, 0.5f, 1));

		MovingDeath hazard = Add<MovingDeath> ("Hazard", 3, 2);
		hazard.gameObject.AddComponent<Rigidbody2D> ();
		hazard.gameObject.AddComponent<Collider2D> ();
		// The hazard moves its own transform between (3, 1) and (3, 3). Its Rigidbody2D and
		// Collider2D also let tests use it as a toucher.
		Set (hazard, "platform", hazard.transform);
		Set (hazard, "startPlatform", Make ("HazardStart", 3, 1).transform);
		Set (hazard, "endPlatform", Make ("HazardEnd", 3, 3).transform);
		Set (hazard, "speed", 1f);
		Set (hazard, "gizmosScale", new Vector3 (0.5f, 0.5f, 1));
		Set (hazard, "ctrlGame", game);

		Add<Timer> ("Timer", 5, 1);
		ParticleTrigger trigger = Add<ParticleTrigger> ("ParticleTrigger", 6, 0);
		trigger.gameObject.AddComponent<Collider2D> ();
		trigger.particle = Make ("Particle", 6, 1);
		trigger.particle.SetActive (false);
		Goal goal = Add<Goal> ("Goal", 8, 0);
		goal.gameObject.AddComponent<Collider2D> ();
		Set (goal, "ctrlGame", game);
	}

	/// <summary>
	/// The AudioSource is added first because CtrlBgm.Start fetches it with GetComponent.
	/// </summary>
	private static CtrlBgm Music () {
		GameObject music = Make ("Bgm", 0, 0);
		music.AddComponent<AudioSource> ();
		return music.AddComponent<CtrlBgm> ();
	}

	private static CtrlSfx Sound () {
		CtrlSfx sound = Add<AudioSource> ("Sfx", 0, 0).gameObject.AddComponent<CtrlSfx> ();
		// CtrlSfx.PlayClip matches clips by name, so only "jump" can play.
		sound.clips = new AudioClip[] { new AudioClip ("jump") };
		return sound;
	}

	private static GameObject Make (string name, float x, float y, Transform parent = null) {
		GameObject made = new GameObject (name);
		// The parent is set before the position, which is then local to that parent; with no
		// parent it is the world position.
		made.transform.parent = parent;
		made.transform.localPosition = new Vector3 (x, y);
		return made;
	}

	private static T Add<T> (string name, float x, float y, Transform parent = null) where T : Component, new() {
		return Make (name, x, y, parent).AddComponent<T> ();
	}

	// A text that is not shown yet.
	private static Text Label (string name, string text, float x, float y) {
		Text label = Add<Text> (name, x, y);
		label.text = text;
		label.color = new Color (1, 1, 1, 0);
		return label;
	}

	private static Button MakeButton (string name, float x, float y, Action onClick, Transform parent = null) {
		Button button = Add<Button> (name, x, y, parent);
		button.onClick = onClick;
		return button;
	}

	// As the inspector sets a [SerializeField] field.
	private static void Set (object target, string field, object value) {
		// With these flags GetField finds only fields declared on the runtime type, not private
		// fields of base classes. A missing name gives null and the call then throws, and SetValue
		// throws when the value's type does not fit the field.
		target.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue (target, value);
	}
}
