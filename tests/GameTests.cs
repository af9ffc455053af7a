using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps its state in statics.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Runs the game's scripts through the example's scenes and the engine stand-in's frames, with the
/// commands a player types.
/// </summary>
public abstract class GameTest {
	/// <summary>
	/// Console.SetOut in the constructor sends every Host.Log line here, which is where Count reads
	/// from.
	/// </summary>
	readonly StringWriter output = new StringWriter ();

	protected GameTest () {
		Host.Reset ();
		levelcomplete.isnextclick = false;
		// This uses up an ad left ready by an earlier test. Its "shown" line is printed before
		// SetOut, so it does not count in this test's output.
		if (admob.Admob.Instance ().isInterstitialReady ()) admob.Admob.Instance ().showInterstitial ();
		// Registering again replaces each builder under the same name, so this is harmless on
		// every run.
		Scenes.Register ();
		Console.SetOut (output);
	}

	protected static void Open (string scene) {
		Host.Load (scene);
		// Open adds 4 frames (0.125 s) so that Awake and Start have run before a test acts.
		Play ("wait 0.1");
	}

	protected static void Play (string commands) {
		foreach (var line in commands.Split ('\n')) {
			Scenes.Command (line);
		}
	}

	/// <summary>
	/// Shown throws NullReferenceException when no object has that name.
	/// </summary>
	protected static bool Shown (string name) { return Host.Find (name).activeSelf; }

	/// <summary>How many printed lines start with the text.</summary>
	protected int Count (string start) { return output.ToString ().Split ('\n').Count (l => l.StartsWith (start)); }
}

public class MenuTests : GameTest {
	[Fact]
	public void SplashOpensTheMenuAfterSixSeconds () {
		Open ("splash");
		// Open's 0.125 s plus wait 5.8 (186 frames, 5.8125 s) makes 5.9375 s. Wait 0.2 adds 7
		// frames, reaching 6.15625 s, and the scene it asked for loads at the end of that frame.
		Play ("wait 5.8");
		Assert.Null (Host.Find ("menu"));
		Play ("wait 0.2");
		Assert.NotNull (Host.Find ("menu"));
	}

	[Fact]
	public void MenuUnlocksLevelsUpToTheSavedProgress () {
		PlayerPrefs.SetInt ("level_number", 7);
		Open ("gui");
		var buttons = Host.Find ("menu").GetComponent<jui_scrip> ().Levelbtn;
		Assert.Equal (7, PlayerPrefs.GetInt ("levelCount"));
		// A saved level of 7 leaves buttons 0 to 7 unlocked, which is 8 buttons.
		Assert.Equal (8, buttons.Count (b => b.interactable));
		Assert.True (buttons [7].interactable);
		Assert.Equal (Color.green, buttons [7].GetComponent<Image> ().color);
		Assert.False (Shown ("selectcarone"));
		Assert.True (Shown ("selectcartwo"));
		Assert.True (Shown ("MainPanel"));
	}

	[Fact]
	public void CarSelectionStaysWithinTheThreeCarsAndSavesTheChoice () {
		PlayerPrefs.SetInt ("level_number", 2);
		Open ("gui");
		Play ("click menu onsetplay\nclick menu PreviousModleBtn\nwait 0.1");
		Assert.True (Shown ("carselection"));
		Assert.True (Shown ("CarModle0"));
		Play ("click menu NextModleBtn\nwait 0.1");
		Assert.True (Shown ("backcar") && Shown ("nextcar") && Shown ("selectcarone"));
		Play ("click menu NextModleBtn\nwait 0.1\nclick menu NextModleBtn\nwait 0.1");
		Assert.True (Shown ("CarModle2"));
		Assert.False (Shown ("CarModle1"));
		Play ("click menu PreviousModleBtn\nwait 0.1\nclick menu ModleSelctionBtn");
		Assert.True (Shown ("CarModle1") && Shown ("nextcar"));
		Assert.Equal (1, PlayerPrefs.GetInt ("ModleNum"));
		Assert.True (Shown ("Levelselection"));
		Assert.False (Shown ("carselection"));
	}

	[Fact]
	public void SelectingALevelSavesItLoadsTheGameplayAndTriesOneAd () {
		Open ("gui");
		// Selecting twice plays the sound twice but loads only one ad. The gameplay scene appears
		// after the next frame ends.
		Play ("click menu select 3\nclick menu select 3");
		Assert.Equal (3, PlayerPrefs.GetInt ("level_number"));
		Assert.True (Shown ("loading_panel"));
		Assert.Equal (2, Count ("sound Soundplay"));
		Assert.Equal (1, Count ("ad: interstitial loaded"));
		Play ("wait 0.1");
		Assert.NotNull (Host.Find ("car"));
	}

	[Fact]
	public void MenuPanelsPopUpsAndPages () {
		Open ("gui");
		Play ("click menu nex");
		Assert.True (Shown ("Levelselection_two"));
		Play ("click menu backing");
		Assert.True (Shown ("Levelselection"));
		Assert.False (Shown ("Levelselection_two"));
		Play ("click menu back\nclick menu backingg");
		Assert.False (Shown ("Levelselection") || Shown ("vhcile"));
		Assert.True (Shown ("MainPanel"));
		// Wait 0.9 runs 29 frames (0.90625 s), and the next wait 0.2 runs 7 more.
		Play ("click menu inste\nclick menu insteee\nwait 0.9");
		Assert.True (Shown ("inst") && Shown ("inst1"));
		Play ("wait 0.2");
		Assert.False (Shown ("inst") || Shown ("inst1"));
		Play ("click menu rate\nclick menu privce");
		Assert.Equal (2, Count ("open https://"));
	}
}

public class GameplayTests : GameTest {
	[Fact]
	public void GameplayPlacesTheChosenCarThenSwitchesToTheDrivingCamera () {
		PlayerPrefs.SetInt ("level_number", 2);
		PlayerPrefs.SetInt ("ModleNum", 1);
		Open ("gameplay");
		Assert.True (Shown ("carmodel1") && Shown ("levels2") && Shown ("main_rcccam"));
		Assert.Equal (new Vector3 (472, 14, 27), Host.Find ("carmodel1").transform.position);
		Assert.False (Shown ("rccam"));
		// Wait 4 is exactly 128 frames.
		Play ("wait 4");
		Assert.True (Shown ("rccam") && Shown ("can") && Shown ("checkpint"));
		Assert.False (Shown ("main_rcccam") || Shown ("main_rcccam13"));
	}

	[Fact]
	public void ASavedLevelOutsideTheLevelsEnablesNothing () {
		// Only levels0 to levels13 exist, so saved level 14 matches none of them.
		PlayerPrefs.SetInt ("level_number", 14);
		Open ("gameplay");
		Play ("wait 5");
		Assert.DoesNotContain (Host.Find ("car").GetComponent<game_play> ().levels, level => level.activeSelf);
		Assert.False (Shown ("rccam"));
	}

	[Fact]
	public void PassengerPickupAndTheDropMessage () {
		Open ("gameplay");
		Play ("trigger car s");
		Assert.True (Shown ("black_panel"));
		Assert.False (Shown ("wheel") || Shown ("canvacee") || Shown ("checkpint14"));
		Play ("wait 2");
		Assert.True (Shown ("picking_view"));
		Assert.False (Shown ("rccam") || Shown ("black_panel") || Shown ("runing_person"));
		Play ("collide car coli\nwait 2.9");
		Assert.True (Shown ("droptext") && Shown ("rccam") && Shown ("wheel") && Shown ("soundicoil"));
		Assert.False (Shown ("picking_view") || Shown ("halicopter14") || Shown ("soundi"));
		Play ("wait 0.2");
		Assert.False (Shown ("droptext"));
	}

	[Fact]
	public void LevelCompleteAdvancesTheLevelOnceAndReturnsToLevelSelection () {
		PlayerPrefs.SetInt ("level_number", 3);
		Open ("gameplay");
		Play ("trigger car comp\ntrigger car comp");
		Assert.Equal (4, PlayerPrefs.GetInt ("level_number"));
		Assert.True (Shown ("Levelcomplete_view"));
		Assert.Equal (0, AudioListener.volume);
		// Wait 11.9 runs 381 frames (11.90625 s). The following wait 0.2 adds 7 more.
		Play ("wait 11.9");
		Assert.False (Shown ("Levelcomplete"));
		Play ("wait 0.2");
		Assert.True (Shown ("Levelcomplete") && Shown ("canvace"));
		Assert.Equal (1, Count ("ad: interstitial loaded"));
		Play ("click car next\nwait 0.1");
		Assert.True (Shown ("Levelselection"));
		Assert.False (Shown ("MainPanel"));
	}

	[Fact]
	public void LevelCompleteSavesNoLevelPastTheLast () {
		PlayerPrefs.SetInt ("level_number", 14);
		Open ("gameplay");
		Play ("trigger car comp");
		Assert.Equal (14, PlayerPrefs.GetInt ("level_number"));
	}

	[Fact]
	public void FailShowsThePanelAndTriesOneAd () {
		Open ("gameplay");
		Play ("trigger car fail\ntrigger car fail");
		Assert.True (Shown ("failpanel"));
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal (1, Count ("ad: interstitial loaded"));
		Assert.Equal (0, Count ("ad: interstitial shown"));
	}

	[Fact]
	public void TheFifthHitFailsTheLevelAndShowsTheLoadedAd () {
		Open ("gameplay");
		// The ad is made ready before any hits, so the fifth hit has one to show. The
		// constructor's earlier "shown" line is not in this test's output.
		admob.Admob.Instance ().loadInterstitial ();
		Play ("collide car hit\ncollide car hit\ncollide car hit\ncollide car hit");
		Assert.Equal (4, Host.Find ("healthbaract").GetComponent<Slider> ().value);
		Assert.True (Shown ("healthbar"));
		Assert.False (Shown ("Failpanel"));
		Play ("collide car hit");
		Assert.True (Shown ("Failpanel"));
		Assert.False (Shown ("healthbar"));
		Assert.Equal (1, Count ("ad: interstitial shown"));
	}

	[Fact]
	public void SoundButtonPausesThenResumesAudio () {
		Open ("gameplay");
		Play ("click sound switching");
		Assert.True (AudioListener.pause);
		Assert.True (Shown ("soundon"));
		Assert.False (Shown ("soundoff"));
		Play ("click sound switching");
		Assert.False (AudioListener.pause);
		Assert.True (Shown ("soundoff"));
		Assert.False (Shown ("soundon"));
	}

	[Fact]
	public void FollowerGoesRoundThePathAndLoops () {
		Open ("gameplay");
		var follower = Host.Find ("follower").GetComponent<pathtofollow> ();
		var targets = new List<int> { follower.CurrentWayPointID };
		// Each Run(deltaTime) is exactly one frame, so 224 frames cover 7 seconds. A target is
		// recorded only when it changes, and 0 after 2 shows that the follower wraps round the
		// path.
		for (var frame = 0; frame < 7 * 32; frame++) {
			Host.Run (Time.deltaTime);
			if (targets.Last () != follower.CurrentWayPointID) targets.Add (follower.CurrentWayPointID);
		}
		Assert.Equal (new[] { 1, 2, 0, 1 }, targets);
	}

	[Fact]
	public void WaterTextureMovesWithTime () {
		Open ("gameplay");
		var material = Host.Find ("water").GetComponent<Renderer> ().material;
		var before = material.mainTextureOffset.x;
		// Wait 1 is 32 frames. The offset's change is compared to 3 decimal places.
		Play ("wait 1");
		Assert.Equal (0.105, material.mainTextureOffset.x - before, 3);
		Assert.Equal (new Vector2 (3, 3), material.mainTextureScale);
	}
}
