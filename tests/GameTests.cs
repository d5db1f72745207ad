using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static state: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts with no saved data and plays scenes as the example builds them.
public class GameTests : IDisposable {
	/// <summary>
	/// The red value the tests expect on a music or sound button that is switched off.
	/// </summary>
	private const float dark = 45f / 255f;
	/// <summary>
	/// A new random folder for each test; xUnit makes a fresh instance for each test, so no test
	/// starts with saved files.
	/// </summary>
	private readonly string dataPath = Path.Combine (Path.GetTempPath (), Path.GetRandomFileName ());
	private readonly StringWriter output = new StringWriter ();
	private readonly TextWriter console = Console.Out;
	/// <summary>
	/// Reads the same folder, because persistentDataPath reads the environment variable on every
	/// access.
	/// </summary>
	private readonly ApiSaveLoad saved = new ApiSaveLoad ();

	public GameTests () {
		Environment.SetEnvironmentVariable ("PERSISTENT_DATA_PATH", dataPath);
		Console.SetOut (output);
	}

	public void Dispose () {
		Console.SetOut (console);
		// The folder exists only once something has been saved.
		if (Directory.Exists (dataPath)) {
			Directory.Delete (dataPath, true);
		}
	}

	private static void Frames (int count) {
		for (int i = 0; i < count; i++) {
			Engine.Frame ();
		}
	}

	/// <summary>
	/// Throws NullReferenceException when no object has the name.
	/// </summary>
	private static T Get<T> (string name) where T : Component {
		return Host.Find (name).GetComponent<T> ();
	}

	private static int ActiveScene () {
		return SceneManager.GetActiveScene ().buildIndex;
	}

	private void SaveGame (int currentStage, int clearedStage, int stageBest = 0) {
		DataGame dataGame = new DataGame { currentStage = currentStage, clearedStage = clearedStage };
		// Only stage 1 gets a best; every other entry stays 0, which means no record.
		dataGame.bestRecord[1] = stageBest;
		saved.SaveGameData (dataGame);
	}

	private int Count (string text) {
		// Counts matches that do not overlap: "a-a" split on "a" gives three pieces, so the count
		// is 2.
		return output.ToString ().Split (text).Length - 1;
	}

	// Data

	[Fact]
	public void SaveLoad_NothingSavedGivesNull_SavedDataComesBack () {
		Assert.Null (saved.LoadSetting ());
		Assert.Null (saved.LoadGameData ());

		saved.SaveSetting (new DataSetting { isMusic = false, isSfx = true });
		SaveGame (2, 1, 3);

		DataSetting setting = saved.LoadSetting ();
		DataGame game = saved.LoadGameData ();
		Assert.False (setting.isMusic);
		Assert.True (setting.isSfx);
		Assert.Equal (2, game.currentStage);
		Assert.Equal (1, game.clearedStage);
		Assert.Equal (3, game.bestRecord[1]);
		// The whole array of 100 entries comes back.
		Assert.Equal (100, game.bestRecord.Length);
	}

	// Title scene

	[Fact]
	public void Title_NewPlayer_StartAsPlaced_StageLocked_StartLoadsStage1_BannerRequestedThenDestroyed () {
		Host.Load (0);
		// One frame runs every Start, which sets up the title from the empty save.
		Frames (1);
		Assert.Equal ("Start", Get<Text> ("Start").text);
		Assert.False (Get<Button> ("Stage").interactable);
		Assert.Contains ("at Bottom requested, nothing fetched", output.ToString ());

		// The Stage button is not interactable, so this click is ignored.
		Host.Click ("Stage");
		Assert.Null (Host.Click ("Start"));
		// 150 frames are 2.5 seconds.
		Frames (150);
		Assert.Equal (1, ActiveScene ());
		Assert.Contains ("banner YOUR_AD_UNIT_ID destroyed", output.ToString ());
	}

	[Fact]
	public void Title_Opening_TitleSlidesAndFadesIn_ThenLineGrowsAndSubtitleFades () {
		Host.Load (0);
		Frames (61);
		Assert.Equal (220, Get<Text> ("Title").transform.localPosition.y);
		Assert.InRange (Get<Text> ("Title").color.a, 0.99f, 1f);
		Assert.Equal (0, Get<Text> ("Subtitle").color.a);
		Assert.Equal (0, Get<RawImage> ("Line").transform.localScale.x);

		Frames (52);
		Assert.InRange (Get<RawImage> ("Line").transform.localScale.x, 1f, 1.02f);
		Assert.InRange (Get<Text> ("Subtitle").color.a, 0.96f, 1.02f);
		// CtrlBgm's Update raises the volume 0.01 a frame from 0, so it reached 1 at frame 100 of
		// these 113.
		Assert.Equal (1, Get<AudioSource> ("Bgm").volume);
	}

	[Fact]
	public void Title_SavedGame_Continue_WaitsForTheMusic_ThenLoadsSavedStage_OnlyOnce () {
		SaveGame (2, 1);
		Host.Load (0);
		Frames (120);
		Assert.Equal ("Continue", Get<Text> ("Start").text);
		Assert.True (Get<Button> ("Stage").interactable);

		Host.Click ("Start");
		// The second click must not play a second jump sound.
		Host.Click ("Start");
		Assert.Equal (1, Count ("plays \"jump\""));
		Frames (60);
		Assert.Equal (0, Get<RawImage> ("Line").transform.localScale.x);
		Assert.True (Get<AudioSource> ("Bgm").volume > 0);
		// Still on the title after 60 frames; the load comes within the next 45.
		Assert.Equal (0, ActiveScene ());

		Frames (45);
		Assert.Equal (2, ActiveScene ());
	}

	[Fact]
	public void Title_SelectStage_LoadsTheChooser () {
		SaveGame (1, 0);
		Host.Load (0);
		Frames (120);
		Host.Click ("Stage");
		Frames (105);
		Assert.Equal ("ChooseStageScene", SceneManager.GetActiveScene ().name);
	}

	[Fact]
	public void Title_MusicAndSoundButtons_TintSaveAndSilence_ReadAtNextStart () {
		Host.Load (0);
		Frames (120);
		Host.Click ("Music");
		Host.Click ("Sound");
		Assert.Equal (dark, Get<Image> ("Music").color.r);
		Assert.Equal (dark, Get<Image> ("Sound").color.r);
		Assert.False (saved.LoadSetting ().isMusic);
		Assert.False (saved.LoadSetting ().isSfx);
		// 101 frames are enough for CtrlBgm's 0.01 steps to bring the volume from 1 down to 0.
		Frames (101);
		Assert.Equal (0, Get<AudioSource> ("Bgm").volume);
		Host.Click ("Start");
		Assert.Equal (0, Count ("plays \"jump\""));

		// Reloading runs Start again, which reads the saved settings.
		Host.Load (0);
		Frames (120);
		Assert.Equal (dark, Get<Image> ("Music").color.r);
		Assert.Equal (0, Get<AudioSource> ("Bgm").volume);
		Host.Click ("Music");
		Assert.Equal (1, Get<Image> ("Music").color.r);
		Assert.True (saved.LoadSetting ().isMusic);
		// Both settings are saved together, so sound stays off.
		Assert.False (saved.LoadSetting ().isSfx);
	}

	// Stage chooser

	[Fact]
	public void Chooser_ActiveUpToClearedStagePlusOne_ClickLoadsStage () {
		SaveGame (1, 1);
		Host.Load (4);
		Frames (1);
		// With stage 1 cleared, stages up to 2 are shown.
		Assert.True (Host.Find ("Stage1").activeInHierarchy);
		Assert.True (Host.Find ("Stage2").activeInHierarchy);
		Assert.False (Host.Find ("Stage3").activeInHierarchy);

		// Stage3 is inactive, so the click is ignored and the chooser stays loaded.
		Host.Click ("Stage3");
		Frames (1);
		Assert.Equal (4, ActiveScene ());
		Host.Click ("Stage2");
		Frames (1);
		Assert.Equal (2, ActiveScene ());
	}

	// Stage scene

	[Fact]
	public void Stage_StartSavesCurrentStage_TitleSlidesInStaysAndOut () {
		Host.Load (2);
		Frames (61);
		// The stage's Start has saved its build index as the current stage.
		Assert.Equal (2, saved.LoadGameData ().currentStage);
		Assert.Equal (350, Get<Text> ("StageTitle").transform.localPosition.y);
		Frames (58);
		Assert.Equal (350, Get<Text> ("StageTitle").transform.localPosition.y);
		Frames (82);
		Assert.Equal (450, Get<Text> ("StageTitle").transform.localPosition.y);
		Assert.Equal (0, Get<Text> ("StageTitle").color.a);
	}

	[Fact]
	public void Pause_FreezesPlay_ContinueFadesOutAndPlayGoesOn () {
		Host.Load (1);
		Frames (10);
		Host.Click ("Pause");
		Frames (30);
		Assert.True (Host.Find ("PauseMenu").activeInHierarchy);
		Assert.Equal (150f / 255f, Get<Image> ("Fade").color.a);
		Assert.Equal (0, Time.timeScale);
		Vector3 frozen = Host.Find ("Platform").transform.position;
		Frames (10);
		Assert.Equal (frozen, Host.Find ("Platform").transform.position);

		Host.Click ("Continue");
		Frames (31);
		Assert.False (Host.Find ("PauseMenu").activeInHierarchy);
		Assert.Equal (1, Time.timeScale);
		Assert.NotEqual (frozen, Host.Find ("Platform").transform.position);
	}

	[Fact]
	public void Restart_AndQuickRestart_ResetThePlayerAndCountAttempts_IgnoredOnceEnded () {
		Host.Load (1);
		Frames (1);
		Transform player = Host.Find ("Player").transform;
		player.position = new Vector3 (1, 1);
		// QuickRestart takes effect at once, with no frame.
		Host.Click ("QuickRestart");
		Assert.Equal (new Vector3 (-6, 0), player.position);

		player.position = new Vector3 (1, 1);
		Host.Click ("Pause");
		Frames (30);
		Host.Click ("Restart");
		Frames (30);
		Assert.False (Host.Find ("PauseMenu").activeInHierarchy);
		Assert.Equal (new Vector3 (-6, 0), player.position);

		// Once the goal ends the game, QuickRestart and Pause must change nothing.
		Host.Touch ("Goal");
		player.position = new Vector3 (1, 1);
		Host.Click ("QuickRestart");
		Host.Click ("Pause");
		Frames (150);
		Assert.Equal (new Vector3 (1, 1), player.position);
		Assert.False (Host.Find ("PauseMenu").activeInHierarchy);
		// Attempts are 1 at the start, 2 after QuickRestart and 3 after Restart, so the goal shows
		// 3.
		Assert.Equal ("3", Get<Text> ("TotalAttemptNum").text);
	}

	[Fact]
	public void Menu_FadesToBlackWithTheMusic_ThenLoadsTitle () {
		Host.Load (1);
		Frames (120);
		Host.Click ("Pause");
		Frames (30);
		Host.Click ("Menu");
		Frames (50);
		Assert.True (Host.Find ("BlackScreen").activeInHierarchy);
		// Fifty frames in, the black screen's alpha and the music volume are both near 0.5.
		Assert.InRange (Get<SpriteRenderer> ("BlackScreen").color.a, 0.45f, 0.55f);
		Assert.InRange (Get<AudioSource> ("Bgm").volume, 0.45f, 0.55f);

		Frames (51);
		Assert.Equal ("TitleScene", SceneManager.GetActiveScene ().name);
		// CtrlGame.OnDestroy runs when the stage unloads and sets timeScale back to 1 after the
		// pause.
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void PauseMenu_MusicAndSoundButtons_TintAndSave () {
		Host.Load (1);
		Frames (1);
		Host.Click ("Pause");
		Frames (30);
		Host.Click ("PauseMusic");
		Host.Click ("PauseSound");
		Assert.Equal (dark, Get<Image> ("PauseMusic").color.r);
		Assert.Equal (dark, Get<Image> ("PauseSound").color.r);
		Assert.False (saved.LoadSetting ().isMusic);
		Assert.False (saved.LoadSetting ().isSfx);

		// Clicking again turns sound back on and removes the tint.
		Host.Click ("PauseSound");
		Assert.Equal (1, Get<Image> ("PauseSound").color.r);
		Assert.True (saved.LoadSetting ().isSfx);
		Host.Load (1);
		Frames (1);
		// After the reload, the pause menu shows the saved music setting.
		Assert.Equal (dark, Get<Image> ("PauseMusic").color.r);
	}

	[Fact]
	public void Hazard_TouchedByPlayer_ShowsFailedTitleThenResets_OtherCollidersAndGoalIgnored () {
		Host.Load (1);
		Frames (200);
		// The toucher is Goal, not Player, so the failed title must stay out.
		Host.Touch ("Hazard", "Goal");
		Frames (61);
		Assert.Equal (450, Get<Text> ("FailedTitle").transform.localPosition.y);

		Host.Find ("Player").transform.position = new Vector3 (3, 2);
		// The first touch fails the game; the second touch and the goal touch must do nothing
		// while isGameEnd holds.
		Host.Touch ("Hazard");
		Host.Touch ("Hazard");
		Host.Touch ("Goal");
		Frames (61);
		Assert.Equal (350, Get<Text> ("FailedTitle").transform.localPosition.y);
		Assert.Equal (450, Get<Text> ("GoalTitle").transform.localPosition.y);
		Assert.True (Get<CtrlGame> ("CtrlGame").isGameEnd);

		Frames (125);
		// After the failed title, the player is back at the start and play goes on.
		Assert.Equal (new Vector3 (-6, 0), Host.Find ("Player").transform.position);
		Assert.False (Get<CtrlGame> ("CtrlGame").isGameEnd);
		Host.Touch ("Goal");
		Frames (100);
		Assert.Equal ("2", Get<Text> ("TotalAttemptNum").text);
	}

	[Fact]
	public void Goal_ShowsAttemptsAndBest_SavesRecord_ThenNextStageLoads_HazardIgnoredAfter () {
		SaveGame (1, 0, 5);
		Host.Load (1);
		Frames (1);
		// Goal ignores a collider not tagged Player, so the game does not end.
		Host.Touch ("Goal", "Hazard");
		Assert.False (Get<CtrlGame> ("CtrlGame").isGameEnd);
		Host.Click ("QuickRestart");

		Host.Touch ("Goal");
		Host.Touch ("Goal");
		// Only the first goal touch counts; the second goal touch and the hazard touch must change
		// nothing.
		Host.Touch ("Hazard");
		Frames (61);
		Assert.Equal (450, Get<Text> ("FailedTitle").transform.localPosition.y);
		Frames (89);
		Assert.Equal ("2", Get<Text> ("TotalAttemptNum").text);
		// 2 attempts beat the saved best of 5, so the best becomes 2, and the cleared stage rises
		// from 0 to 1.
		Assert.Equal ("2", Get<Text> ("BestAttemptNum").text);
		Assert.Equal (1, saved.LoadGameData ().clearedStage);
		Assert.Equal (2, saved.LoadGameData ().bestRecord[1]);

		// Waits up to 600 frames for GameWon to load build index 1 + 1.
		for (int i = 0; i < 600 && ActiveScene () == 1; i++) {
			Frames (1);
		}
		Assert.Equal (2, ActiveScene ());
	}

	[Fact]
	public void Goal_WorseAttemptKeepsTheBest_LowerClearedStageStays () {
		SaveGame (1, 3, 1);
		Host.Load (1);
		Frames (1);
		Host.Click ("QuickRestart");
		Host.Touch ("Goal");
		Frames (150);
		Assert.Equal ("2", Get<Text> ("TotalAttemptNum").text);
		// 2 attempts do not beat the saved 1, and cleared stage 3 is already above 1, so both
		// stay.
		Assert.Equal ("1", Get<Text> ("BestAttemptNum").text);
		Assert.Equal (1, saved.LoadGameData ().bestRecord[1]);
		Assert.Equal (3, saved.LoadGameData ().clearedStage);
	}

	[Fact]
	public void Platform_GoesBackAndForth_SnappingAtEachEndWithItsTop () {
		Host.Load (1);
		Transform platform = Host.Find ("Platform").transform;
		Transform top = Host.Find ("PlatformTop").transform;
		Frames (60);
		// After 60 frames the platform is at its start end, x -2, with its top 0.25 above at y
		// -0.75.
		Assert.Equal (-2f, platform.position.x);
		Assert.Equal (new Vector3 (-2, -0.75f), top.position);

		Frames (60);
		Assert.True (platform.position.x > -0.1f);
		Frames (60);
		Assert.Equal (2f, platform.position.x);
		Assert.Equal (new Vector3 (2, -0.75f), top.position);
		Frames (1);
		// One frame after reaching the end, it is heading back.
		Assert.True (platform.position.x < 2f);
	}

	[Fact]
	public void Timer_HiddenForStartTime_ThenShownAndHiddenByFrames () {
		Host.Load (1);
		Transform timer = Host.Find ("Timer").transform;
		Frames (29);
		// The timer is hidden at x -9999 through frame 29, shown from frame 30 to frame 89, and
		// hidden again at frame 90.
		Assert.Equal (-9999, timer.localPosition.x);
		Frames (1);
		Assert.Equal (new Vector3 (5, 1), timer.localPosition);
		Frames (59);
		Assert.Equal (new Vector3 (5, 1), timer.localPosition);
		Frames (1);
		Assert.Equal (-9999, timer.localPosition.x);
	}

	[Fact]
	public void ParticleTrigger_AnyColliderTurnsTheParticleOn () {
		Host.Load (1);
		Frames (1);
		Assert.False (Host.Find ("Particle").activeInHierarchy);
		// The toucher is Hazard, not Player, and the particle still turns on.
		Host.Touch ("ParticleTrigger", "Hazard");
		Assert.True (Host.Find ("Particle").activeInHierarchy);
	}

	[Fact]
	public void Gizmos_DrawStartEndAndTriggerCubes () {
		Host.Load (1);
		// Called without a frame, so no Start has run yet.
		Engine.DrawGizmos ();
		// Expects a green cube at the platform's start end (-2, -1), a red one at the hazard's end
		// (3, 3) and a cyan one at the particle trigger (6, 0). Colours print as r, g, b, a.
		Assert.Contains ("wire cube at (-2.00, -1.00, 0.00) size (1.00, 0.50, 1.00) colour (0.00, 1.00, 0.00, 1.00)", output.ToString ());
		Assert.Contains ("wire cube at (3.00, 3.00, 0.00) size (0.50, 0.50, 1.00) colour (1.00, 0.00, 0.00, 1.00)", output.ToString ());
		Assert.Contains ("wire cube at (6.00, 0.00, 0.00) size (1.00, 1.00, 1.00) colour (0.00, 1.00, 1.00, 1.00)", output.ToString ());
	}
}
