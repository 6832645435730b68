/*
 * These tests check the gameplay scripts from outside, by running the example program once per
 * test and reading what it prints. Play starts the program with a saved level, feeds it host
 * events one per line and returns all of its output. Shown cuts that output into the blocks
 * printed by each show of one object, or by the globals line, in order. Most tests then check
 * positions, colours, component lists or globals at chosen moments. They never see private fields,
 * only what show prints.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Xunit;

// Each test plays the built example in a process of its own, as the game runs: a saved level, host
// events on its input, and checks on what show prints.
public class GameTests {

	/// <summary>
	/// The whole input is written and then closed, so the program's ReadLine gets null and Main
	/// returns if no scene change ended the run earlier. Output is read to the end before
	/// WaitForExit, so the program never blocks on a full output pipe.
	/// </summary>
	static string Play(int level, params string[] lines) {
		ProcessStartInfo start = new ProcessStartInfo("dotnet", "example.dll " + level) {
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			WorkingDirectory = AppContext.BaseDirectory
		};
		using Process game = Process.Start(start);
		game.StandardInput.Write(string.Join("\n", lines) + "\n");
		game.StandardInput.Close();
		string output = game.StandardOutput.ReadToEnd();
		game.WaitForExit();
		return output;
	}

	// What each show of the object printed, in order: its line and its components' lines.
	static string[] Shown(string output, string name) {
		// Splitting on a newline followed by the name and a space finds each printed block;
		// Skip(1) drops the text before the first one. Each block keeps its first line plus the
		// indented component lines after it. Shown(output, "timeScale") therefore yields the
		// globals lines with that word removed, for example "0 audioPaused True ...".
		return output.Split("\n" + name + " ").Skip(1).Select(b => string.Join("\n", b.Split('\n').TakeWhile((line, i) => i == 0 || line.StartsWith("  ")))).ToArray();
	}

	/// <summary>
	/// These match the printed colour of fully transparent and fully opaque white.
	/// </summary>
	const string Clear = "color=RGBA(1, 1, 1, 0)", Opaque = "color=RGBA(1, 1, 1, 1)";

	[Theory]
	[InlineData(1, "00:49", "mapIcon1", "mapIcon1 active True")]
	[InlineData(2, "00:59", "mapIcon1", "mapIcon1 active True")]
	[InlineData(3, "01:29", "PakingPoint", "position (226.8, 31, 770.4)")]
	[InlineData(4, "01:49", "Model_Trucks_Flatbed", "position (-76.2, 35.1, 619) localPosition (-76.2, 35.1, 619) angles (0, -166.3, 0)")]
	[InlineData(5, "01:39", "mapIcon0", "mapIcon0 active True")]
	[InlineData(6, "03:09", "DeliveryPoint", "position (633.49, -70, 362.28)")]
	[InlineData(7, "02:04", "boat3", "pathContainer=path")]
	[InlineData(8, "02:54", "DeliveryPoint", "arrowPos=True")]
	public void LevelSetsItsCountdownAndParts(int level, string time, string name, string expected) {
		// The bare show prints the globals, which contain GameManager's fields. That lets the
		// level 8 case find arrowPos=True.
		string output = Play(level, "show timeTxt", "show levelB" + level, "show " + name, "show");
		Assert.Contains("text=" + time, Shown(output, "timeTxt")[0]);
		Assert.Contains("active True", Shown(output, "levelB" + level)[0]);
		Assert.Contains(expected, output);
	}

	[Fact]
	public void PlayStartsWithHudAudioMapAndLateControls() {
		// control1 is still transparent half a second in and opaque by one second.
		string output = Play(1, "wait 0.5", "show control1", "wait 0.5", "show control1", "show pause", "show Timer", "show map", "show");
		string[] control = Shown(output, "control1");
		Assert.Contains(Clear, control[0]);
		Assert.Contains(Opaque, control[1]);
		Assert.Contains("localPosition (0, 0.33, 0)", Shown(output, "pause")[0]);
		Assert.Contains("localPosition (0, 2.25, 0)", Shown(output, "Timer")[0]);
		Assert.Contains("map active True", output);
		Assert.Contains("timeScale 1 audioPaused False", output);
	}

	[Fact]
	public void LevelOutsideOneToEightStartsNothing() {
		// Level 9 leaves the countdown at 00:00, the controls hidden and the audio paused.
		string output = Play(9, "wait 1", "show timeTxt", "show control1", "show");
		Assert.Contains("text=00:00", Shown(output, "timeTxt")[0]);
		Assert.Contains(Clear, Shown(output, "control1")[0]);
		Assert.Contains("audioPaused True", output);
	}

	[Fact]
	public void TimeOverShowsGameOverAndFreezes() {
		// On level 1's 00:49 countdown, 48.9 s leaves 00:01 showing. The next 1.5 s run past zero,
		// so GameOver moves from y 10 to 1 and time freezes.
		string output = Play(1, "wait 48.9", "show timeTxt", "show GameOver", "wait 1.5", "show timeTxt", "show GameOver", "show pause", "show control1", "show");
		string[] timer = Shown(output, "timeTxt"), gameOver = Shown(output, "GameOver");
		Assert.Contains("text=00:01 " + Opaque, timer[0]);
		Assert.Contains(Clear, timer[1]);
		Assert.Contains("position (0, 10, 0)", gameOver[0]);
		Assert.Contains("position (0, 1, 0)", gameOver[1]);
		Assert.Contains("position (0, 10, 0)", Shown(output, "pause")[0]);
		Assert.Contains(Clear, Shown(output, "control1")[0]);
		Assert.Contains("TsAdsManager.ShowUnityAd", output);
		Assert.Contains("timeScale 0 audioPaused True", output);
	}

	[Fact]
	public void WaterCrashShowsCrashed() {
		// The stub's vibrate call is printed, which is how the crash is detected.
		string output = Play(2, "wait 1", "enter water NoseSphere", "wait 1.1", "show Crashed", "show GameOver", "show");
		Assert.Contains("Handheld.Vibrate", output);
		Assert.Contains("position (0, 1, 0)", Shown(output, "Crashed")[0]);
		Assert.Contains("position (0, 10, 0)", Shown(output, "GameOver")[0]);
		Assert.Contains("timeScale 0 audioPaused True", output);
	}

	[Theory]
	[InlineData("enter water DeliveryPoint")]
	[InlineData("wait 49.5\nenter water Colliders")]
	public void WaterDoesNothingForOtherNamesOrAfterTimeOver(string events) {
		// Each InlineData string holds its own newline, so "wait 49.5" and the enter event arrive
		// as two separate lines.
		string output = Play(1, events, "wait 1.1", "show Crashed");
		Assert.DoesNotContain("Handheld.Vibrate", output);
		Assert.Contains("position (0, 10, 0)", Shown(output, "Crashed")[0]);
	}

	[Fact]
	public void PauseFreezesAndResumeBringsPlayBack() {
		// The globals are read in order: paused with time frozen, resumed with the audio still
		// paused, and audio back once the controls return. Equal timer blocks show that the
		// countdown stood still while paused.
		string output = Play(3, "wait 1.5", "send Track pausetime", "wait 0.6", "show", "show Resume", "show timeTxt", "wait 2", "show timeTxt",
			"send Track resumefunc", "show", "wait 0.8", "show control1", "wait 0.5", "show", "show pause", "show Resume",
			"send Track pausetime", "wait 0.2", "send Track resumefunc", "wait 1", "show");
		string[] timer = Shown(output, "timeTxt"), resume = Shown(output, "Resume");
		string[] globals = Shown(output, "timeScale");
		Assert.Contains("0 audioPaused True", globals[0]);
		Assert.Contains("localPosition (0, 0.4, 0)", resume[0]);
		Assert.Equal(timer[0], timer[1]);
		Assert.Contains("1 audioPaused True", globals[1]);
		Assert.Contains(Opaque, Shown(output, "control1")[0]);
		Assert.Contains("1 audioPaused False", globals[2]);
		Assert.Contains("localPosition (0, 0.33, 0)", Shown(output, "pause")[0]);
		Assert.Contains("localPosition (0, 12, 0)", resume[1]);
		// A pause that is resumed within 0.2 s still leaves time scale 1.
		Assert.StartsWith("1 ", globals[3]);
	}

	[Theory]
	[InlineData("wait 50")]
	[InlineData("enter water Colliders")]
	public void PauseIsIgnoredAfterTimeOverOrCrash(string events) {
		// A pause sent after time over or a crash leaves the pause flag false.
		string output = Play(1, events, "send Track pausetime", "show Track");
		Assert.Contains(" pause=False", Shown(output, "Track")[0]);
	}

	[Fact]
	public void ReplayReloadsTheSameLevel() {
		// "forthLevel" is printed once per load, so two occurrences mean the level loaded and then
		// reloaded once.
		string output = Play(4, "wait 5", "send Track replayfunc", "show timeTxt", "show");
		Assert.Equal(2, output.Split("forthLevel").Length - 1);
		Assert.Contains("text=01:49", Shown(output, "timeTxt")[0]);
		Assert.Contains("level 4 scene 3gamePlay", output);
	}

	[Fact]
	public void NextLevelAdvancesOnceForTwoCalls() {
		// The bare show reports level 5 while still in gameplay. The wait then lets the 2Levels
		// request end the run, which reports level 5 again.
		string output = Play(4, "send Track nextfunc", "send Track nextfunc", "show", "wait 1");
		Assert.Contains("level 5 scene 3gamePlay", output);
		Assert.Contains("level 5 scene 2Levels", output);
	}

	[Theory]
	[InlineData("menufunc")]
	[InlineData("menufunc1")]
	public void MenuShowsAdsAndLoadsMainMenu(string message) {
		// The two ad calls must be printed back to back, interstitial first.
		string output = Play(4, "send Track " + message);
		Assert.Contains("TsAdsManager.ShowAdmobInterstitial\nTsAdsManager.VisibleAdmob\n", output);
		Assert.Contains("scene 1MainMenu", output);
	}

	[Fact]
	public void QuitDialogYesQuits() {
		Assert.Contains("scene Quit", Play(4, "send Track yesfunc"));
	}

	[Fact]
	public void QuitDialogNoClosesItAndPlaysOn() {
		// MainBox sits at y 0 while the dialog is open and moves to y 12 once it closes.
		string output = Play(4, "wait 1", "send Track hideControls", "send Track nofunc", "wait 0.4", "show MainBox", "wait 1.2", "show MainBox", "show control1", "show Track");
		string[] box = Shown(output, "MainBox");
		Assert.Contains("position (0, 0, 0)", box[0]);
		Assert.Contains("position (0, 12, 0)", box[1]);
		Assert.Contains(Opaque, Shown(output, "control1")[0]);
		Assert.Contains("starttime=True", Shown(output, "Track")[0]);
	}

	[Fact]
	public void EscapeRunsTimeAndLoadsLevels() {
		// Escape while paused restores time scale 1 but leaves the audio paused when 2Levels
		// loads.
		string output = Play(4, "send Track pausetime", "wait 1", "key Escape");
		Assert.Contains("timeScale 1 audioPaused True level 4 scene 2Levels", output);
	}

	[Fact]
	public void FadeOutStopsTheCountdownAndFadesBack() {
		// The fade image shows, reaches half alpha, turns opaque, then hides transparent again.
		// The timer stays the same across the fade.
		string output = Play(1, "wait 1", "send Track fadeOut", "show fadeImg", "wait 0.9", "show fadeImg", "wait 1", "show fadeImg", "show timeTxt", "wait 3", "show fadeImg", "show timeTxt");
		string[] fade = Shown(output, "fadeImg"), timer = Shown(output, "timeTxt");
		Assert.Contains("active True", fade[0]);
		Assert.Contains("color=RGBA(1, 1, 1, 0.5)", fade[1]);
		Assert.Contains(Opaque, fade[2]);
		Assert.Contains("active False", fade[3]);
		Assert.Contains(Clear, fade[3]);
		Assert.Equal(timer[0], timer[1]);
	}

	[Fact]
	public void ParkingWinKeepsGameOverAway() {
		// Once the truck reaches PakingPoint, GameOver stays at y 10 even 52 s in, past level 1's
		// 49 s countdown.
		string output = Play(1, "enter PakingPoint Colliders", "wait 52", "show GameOver", "show control1", "show");
		Assert.Contains("position (0, 10, 0)", Shown(output, "GameOver")[0]);
		Assert.Contains(Clear, Shown(output, "control1")[0]);
		Assert.Contains("timeScale 1", output);
	}

	[Fact]
	public void TruckIntroPlaysOnce() {
		// The second leave event brings the text back to nowhere near y 0.5, so the intro runs
		// only once.
		string output = Play(1, "leave scaleCar Colliders", "wait 0.2", "show carText", "wait 0.5", "show Model_Trucks_Flatbed1", "wait 3", "show carText",
			"leave scaleCar Colliders", "wait 0.5", "show carText");
		string[] text = Shown(output, "carText");
		Assert.Contains("position (0, 0.5, 0)", text[0]);
		Assert.Contains("scale (1.2, 1.2, 1.2)", Shown(output, "Model_Trucks_Flatbed1")[0]);
		Assert.Contains("position (0, 15, 0)", text[1]);
		Assert.Contains("position (0, 15, 0)", text[2]);
	}

	[Fact]
	public void DestinationMarkerGrowsThenShrinks() {
		string output = Play(1, "send showDest ShowDest", "wait 1.6", "show destPoint", "wait 5.1", "show destPoint");
		string[] dest = Shown(output, "destPoint");
		Assert.Contains("scale (1, 1, 1)", dest[0]);
		Assert.Contains("scale (0, 0, 0)", dest[1]);
	}

	[Fact]
	public void TiltWarningRocksTheIconOnce() {
		// The first enter uses a name other than the plane's parts and leaves slowSpeed false. The
		// icon then rocks 30, −30, 0, 30, −30 at one-second steps and fades out. A later entry
		// leaves it transparent at −30.
		string output = Play(1, "enter showIndication Colliders", "show AircraftPropeller", "enter showIndication NoseSphere", "show AircraftPropeller", "show tilttxt",
			"wait 1.1", "show tilt", "wait 1", "show tilt", "wait 1", "show tilt", "wait 1", "show tilt", "wait 1", "show tilt",
			"wait 0.5", "show tilt", "show tilttxt", "enter showIndication NoseSphere", "wait 1.1", "show tilt");
		string[] plane = Shown(output, "AircraftPropeller"), tilt = Shown(output, "tilt"), text = Shown(output, "tilttxt");
		Assert.Contains("slowSpeed=False", plane[0]);
		Assert.Contains("slowSpeed=True", plane[1]);
		Assert.Contains(Opaque, text[0]);
		string[] angles = { "30", "-30", "0", "30", "-30" };
		for (int i = 0; i < 5; i++)
			Assert.Contains("angles (0, 0, " + angles[i] + ") scale (1, 1, 1)\n  tk2dSprite " + Opaque, tilt[i]);
		Assert.Contains(Clear, tilt[5]);
		Assert.Contains(Clear, text[1]);
		Assert.Contains("angles (0, 0, -30) scale (1, 1, 1)\n  tk2dSprite " + Clear, tilt[6]);
	}

	[Fact]
	public void SlowWarningShowsOnce() {
		// The text shows at alpha 0.59, then fades. A second entry does not bring it back.
		string output = Play(1, "enter showSlowIndiction Colliders", "show slowText", "wait 1.1", "show slowText", "show col1", "show col4",
			"enter showSlowIndiction Colliders", "show slowText");
		string[] text = Shown(output, "slowText");
		Assert.Contains("color=RGBA(1, 1, 1, 0.59)", text[0]);
		Assert.Contains(Clear, text[1]);
		Assert.Contains("localPosition (0, -40, 0)", Shown(output, "col1")[0]);
		Assert.Contains("localPosition (0, -40, 0)", Shown(output, "col4")[0]);
		Assert.Contains(Clear, text[2]);
	}

	[Theory]
	[InlineData("CruiseShipSimulator4\ngate2\ngallon", "dummycruiseShip1 dummycruiseShip2 gate1 gate2 gate3 gallon", "dummycruiseShip3 dummycruiseShip4")]
	[InlineData("CruiseShipSimulator5", "dummycruiseShip3", "dummycruiseShip1 dummycruiseShip4 gate1 gallon")]
	[InlineData("CruiseShipSimulator6", "dummycruiseShip4", "dummycruiseShip3")]
	public void ContactStopsItsMovers(string others, string stopped, string moving) {
		// Each case lists the contacts, the movers expected stopped, and the movers expected still
		// moving. A stopped mover shows no iTween component in its block.
		string[] names = (stopped + " " + moving).Split(' ');
		string output = Play(1, string.Join("\n", others.Split('\n').Select(o => "hit stopColl " + o).Concat(names.Select(n => "show " + n))));
		foreach (string name in stopped.Split(' '))
			Assert.DoesNotContain("iTween", Shown(output, name)[0]);
		foreach (string name in moving.Split(' '))
			Assert.Contains("iTween", Shown(output, name)[0]);
	}

	[Fact]
	public void SharkContactPausesItsParent() {
		Assert.Contains("moving=False", Shown(Play(1, "hit stopColl sharkBody", "show shark"), "shark")[0]);
	}

	[Fact]
	public void TagHintsShowOnceARunOnLevelOne() {
		// The replay reloads level 1 in the same process. GameManager.Instance survives the
		// reload, so the hints stay at zero scale the second time.
		string output = Play(1, "wait 1.6", "show tag1", "show tag5", "wait 5.5", "show tag1", "send Track replayfunc", "wait 1.6", "show tag1");
		string[] tag = Shown(output, "tag1");
		Assert.Contains("scale (1, 1, 1)", tag[0]);
		Assert.Contains("scale (1, 1, 1)", Shown(output, "tag5")[0]);
		Assert.Contains("scale (0, 0, 0)", tag[1]);
		Assert.Contains("scale (0, 0, 0)", tag[2]);
	}

	[Fact]
	public void TagHintsDoNotShowOnOtherLevels() {
		Assert.Contains("scale (0, 0, 0)", Shown(Play(2, "wait 1.6", "show tag1"), "tag1")[0]);
	}
}
