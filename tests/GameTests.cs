/*
 * Drives the game's scripts frame by frame through Engine and checks what they leave in
 * PlayerPrefs, in static fields, on GUI textures and in console output. The constructor and any
 * test that needs a different start call Load. Load resets Engine, wipes saved prefs, returns
 * every public static in the game assembly to its default and runs an optional hook. It then
 * builds the scene, starts Device and points Console at a fresh StringWriter, so each test sees
 * only output written after startup. Award sets flags and then waits 70 frames for the scripts to
 * react. Dispose puts the real console back.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using TELREVIK.iOS.Native.GameKit;
using UnityEngine;
using Xunit;

/// <summary>
/// The game's scripts in the scene that the start builds, run by the engine stand-in. Each test
/// starts from a fresh scene, no saved prefs and the game's statics at their defaults.
/// </summary>
public class GameTests : IDisposable
{
	/// <summary>
	/// The console writer in place before any redirect, kept so Dispose can restore it.
	/// </summary>
	private readonly TextWriter _console = Console.Out;
	/// <summary>
	/// Holds console output since the latest Load; each Load replaces it, so startup output and
	/// anything from an earlier session is never captured.
	/// </summary>
	private StringWriter _output;

	public GameTests ()
	{
		Load ();
	}

	public void Dispose ()
	{
		Console.SetOut (_console);
	}

	/// <summary>
	/// The hook runs after statics are cleared and gameLength is set but before the scene is built,
	/// so it can seed prefs or statics that the scripts read at start. Passing keepPrefs true
	/// reuses the saved prefs file, which is how a second game session is simulated.
	/// </summary>
	private void Load (Action before = null, bool keepPrefs = false)
	{
		Engine.Reset ();
		Device.Stub_seed ("localPlayer", "null");
		if (!keepPrefs) {
			File.Delete ("PlayerPrefs.json");
		}
		// Sets every public static of every game type to its type's default (zero, false, null or
		// a zeroed struct), so no state leaks between tests; initializer values are lost too,
		// which is why gameLength is assigned again straight after.
		foreach (Type type in typeof(Fuel).Assembly.GetTypes ()) {
			foreach (FieldInfo field in type.GetFields (BindingFlags.Public | BindingFlags.Static)) {
				field.SetValue (null, field.FieldType.IsValueType ? Activator.CreateInstance (field.FieldType) : null);
			}
		}
		// A long fuel time keeps ordinary tests from running dry; tests about fuel shorten it in
		// the hook.
		Fuel.gameLength = 200000;
		if (before != null) {
			before ();
		}
		Player.Scene.Build ();
		Device.Start ();
		// Redirected only after Device.Start, so anything printed while starting up stays out of
		// the captured text.
		_output = new StringWriter ();
		Console.SetOut (_output);
	}

	/// <summary>
	/// Looks the object up by name; if none exists, Find's null makes this line throw.
	/// </summary>
	private static T Part<T> (string name) where T : Component
	{
		return (T)GameObject.Find (name).transform.GetComponent (typeof(T));
	}

	private static GUITexture Gui (string name)
	{
		return Part<GUITexture> (name);
	}

	/// <summary>
	/// Every award test waits these same 70 frames for the scripts to notice the flags.
	/// </summary>
	private static void Award (Action setFlags)
	{
		setFlags ();
		Engine.Frames (70);
	}

	[Fact]
	public void EarnedAchievementsAreRestoredAtStart ()
	{
		// Prefs seeded before the scene builds mark fast_250 as earned with 100 points, so
		// reaching speed 300 adds no points and plays no achievement sound.
		Load (() => { PlayerPrefs.SetInt ("achievement_points", 100); PlayerPrefs.SetInt ("fast_250", 1); });
		Award (() => Dashboard_Gauges_Script.rychlostInt = 300);
		Assert.Equal (100, PlayerPrefs.GetInt ("achievement_points"));
		Assert.DoesNotContain ("AudioSource.Play", _output.ToString ());
	}

	[Fact]
	public void TakeOffAwardOnceAboveFive ()
	{
		// A ground distance of 5 does not count as take-off; 6 does, giving the flag, 20 points
		// and exactly one achievement sound.
		Award (() => Dashboard_Gauges_Script.groundHit.distance = 5);
		Assert.Equal (0, PlayerPrefs.GetInt ("takeoff"));
		Award (() => Dashboard_Gauges_Script.groundHit.distance = 6);
		Assert.Equal ((1, 20), (PlayerPrefs.GetInt ("takeoff"), PlayerPrefs.GetInt ("achievement_points")));
		Assert.Equal ("AudioSource.Play: _Achievements" + Environment.NewLine, _output.ToString ());
	}

	[Fact]
	public void EventAwardsAreReportedAndSavedOnceEver ()
	{
		// Seeds a signed-in local player so earned awards are also reported to the leaderboard and
		// achievements.
		Load (() => Device.Stub_seed ("localPlayer", "{\"playerID\":\"G:9\"}"));
		Award (() => {
			helicopter_script.crashedHelicopter = true;
			Dashboard_Gauges_Script.rychlostInt = 401;
			Destruct.hellfire_done = Destruct.rocket_done = true;
			Destruct_building.hellfire_done = Destruct_building.rocket_done = true;
		});
		foreach (string flag in new[] { "crash", "fast_250", "fast_400", "hellfire_Hit_vehicle", "rocket_Hit_vehicle", "hellfire_Hit_building", "rocket_Hit_building" }) {
			Assert.Equal (1, PlayerPrefs.GetInt (flag));
		}
		// The seven awards add up to 205, and the leaderboard must show the same total as
		// formatted text.
		Assert.Equal (30 + 20 + 40 + 40 + 27 + 28 + 20, PlayerPrefs.GetInt ("achievement_points"));
		object[] scores = null;
		new GKLeaderboard { category = "achievement_points" }.LoadScores ((s, error) => scores = s);
		Assert.Equal (("G:9", "205"), (((GKScore)scores [0]).playerID, ((GKScore)scores [0]).formattedValue));
		Dictionary<object, object> achievements = (Dictionary<object, object>)GKLocalPlayer.LocalPlayer ().ValueForKey ("achievements");
		foreach (string id in new[] { "osprey_crashes", "fast", "hellfire_vehicle", "rocket_vehicle", "hellfire_building", "rocket_building" }) {
			Assert.Equal (100L, achievements [id]);
		}
		// A second session on the same prefs: setting a flag that was already earned leaves the
		// total at 205.
		Load (keepPrefs: true);
		Award (() => Destruct.hellfire_done = true);
		Assert.Equal (205, PlayerPrefs.GetInt ("achievement_points"));
	}

	[Fact]
	public void FromTheStartTheDevicesPlayerIsSignedInAndGetsThePoints ()
	{
		Engine.Reset ();
		// Feeds Main a script of field assignments and frame counts. Take-off's 20 plus the 60 for
		// the two speed awards gives the 80 expected for player G:1.
		Console.SetIn (new StringReader ("Dashboard_Gauges_Script.groundHit.distance=6\nframes 70\nDashboard_Gauges_Script.rychlostInt=420\nframes 70\n"));
		Player.Program.Main ();
		object[] scores = null;
		new GKLeaderboard { category = "achievement_points" }.LoadScores ((s, error) => scores = s);
		Assert.Equal ("80", ((GKScore)Array.Find (scores, s => ((GKScore)s).playerID == "G:1")).formattedValue);
		Assert.Equal (100L, ((Dictionary<object, object>)GKLocalPlayer.LocalPlayer ().ValueForKey ("achievements")) ["fast"]);
	}

	[Fact]
	public void CrashCounterCountsOncePerFlight ()
	{
		// The crash flag stays set across both waits, yet the counter rises only once.
		Award (() => helicopter_script.crashedHelicopter = true);
		Award (() => { });
		Assert.Equal (1, PlayerPrefs.GetInt ("crashes"));
	}

	[Fact]
	public void FuelBurnsCreepsRefuelsAndRunsOut ()
	{
		// A 200-unit tank lets the fuel burn out within the test.
		Load (() => Fuel.gameLength = 200);
		Award (() => helicopter_script.rotor_Velocity = 0.8f);
		// After 70 frames at rotor 0.8 the gauge has fallen from 200 but is still above 101, too
		// soon for the half-empty award.
		Assert.InRange (Fuel.timerGui, 101, 199);
		Assert.Equal (0, PlayerPrefs.GetInt ("fuel_empty_50"));
		float burning = Fuel.timerGui;
		// With both refuel flags set and the rotor at 0.2, the tank is back at the full 200.
		Refuel_button_script.refuelBtnPressed = true;
		Fuel.refuel = true;
		Award (() => helicopter_script.rotor_Velocity = 0.2f);
		Assert.Equal (200, Fuel.timerGui);
		Assert.True (burning < 200);
		Fuel.refuel = Refuel_button_script.refuelBtnPressed = false;
		GUI_rotor.simLevel = true;
		Refuel_Script.inRefuelCollider = true;
		Award (() => helicopter_script.rotor_Velocity = 0.8f);
		// A refuel while the rotor burns fills the tank, and the refill is not taken off again.
		Fuel.refuel = true;
		Engine.Frame ();
		Fuel.refuel = false;
		Engine.Frames (5);
		Assert.InRange (Fuel.timerGui, 180, 200);
		// After 400 more frames the tank is empty. Refuelling is ready, both fuel-empty awards are
		// saved with a total of 75 points, and the rotor is held at 0.1.
		Engine.Frames (400);
		Assert.True (Fuel.emptyFuel);
		Assert.True (Refuel_Script.refuelReady);
		Assert.Equal ((1, 1, 75), (PlayerPrefs.GetInt ("fuel_empty_50"), PlayerPrefs.GetInt ("fuel_empty"), PlayerPrefs.GetInt ("achievement_points")));
		Assert.Equal (0.1f, helicopter_script.rotor_Velocity);
	}

	[Fact]
	public void GuiIsSizedForTheScreen ()
	{
		// At width 2048 each inset has its full size; at 1024 on an iPhone5, the heading frame and
		// the button are half of those sizes.
		Load (() => Screen.width = 2048);
		Assert.Equal (new Rect { x = -512, y = -512, width = 1024, height = 1024 }, Gui ("GUI_Controls_background").pixelInset);
		Assert.Equal (new Rect { x = -200, y = -670, width = 400, height = 140 }, Gui ("GUI_FLIR_heading_frame").pixelInset);
		Assert.Equal (new Rect { width = 200, height = 80 }, Gui ("Tutorial_unactive").pixelInset);
		Assert.Equal (128, Gui ("Twitter").pixelInset.width);
		Load (() => { Screen.width = 1024; iPhoneSettings.generation = iPhoneGeneration.iPhone5; });
		Assert.Equal (new Rect { x = -100, y = -290, width = 200, height = 70 }, Gui ("GUI_FLIR_heading_frame").pixelInset);
		Assert.Equal (64, Gui ("Twitter").pixelInset.width);
	}

	[Fact]
	public void BackdropAndHeadingFrameFollowTheirFlags ()
	{
		// Both flags are false after Load, so the first frame hides both textures.
		Engine.Frame ();
		Assert.False (Gui ("GUI_Controls_background").enabled || Gui ("GUI_FLIR_heading_frame").enabled);
		ControlsInfo.freeflight = Flir_script.inFlir = true;
		Engine.Frame ();
		Assert.True (Gui ("GUI_Controls_background").enabled && Gui ("GUI_FLIR_heading_frame").enabled);
	}

	[Fact]
	public void TwitterTapOpensItsUrl ()
	{
		// The first tap misses; the second, at 90% of the screen, hits the button, and the URL is
		// opened within two frames.
		Engine.Tap (300, 600);
		Engine.Tap (0.9f * Screen.width, 0.9f * Screen.height);
		Engine.Frames (2);
		Assert.Equal ("Application.OpenURL: https://twitter.com/ExampleStudio" + Environment.NewLine, _output.ToString ());
	}

	[Fact]
	public void TutorialNotesAppearAfterTheirDelayAndGo ()
	{
		GUITexture weapons = Gui ("Weapons_note"), accel = Gui ("accelerometer_note");
		// A tap at the screen centre shows the weapons note on the next frame.
		Engine.Tap (Screen.width / 2, Screen.height / 2);
		Engine.Frame ();
		Assert.True (weapons.enabled);
		weapons.enabled = false;
		// With the other notes marked gone and the tutorial on, both notes stay hidden for 60
		// frames and are showing by 130. Within 500 more frames they hide and are marked gone.
		Fov_note.fov_note_gone = Tutorial.tutorialOn = views_note.views_note_gone = true;
		Engine.Frames (60);
		Assert.False (weapons.enabled || accel.enabled);
		Engine.Frames (70);
		Assert.True (weapons.enabled && accel.enabled);
		Assert.NotNull (weapons.texture);
		Engine.Frames (500);
		Assert.False (weapons.enabled || accel.enabled);
		Assert.True (Weapons_note.weapons_note_gone && accelerometer_note.accel_note_gone);
		// With the tutorial off, a shown note is hidden again in one frame.
		Tutorial.tutorialOn = false;
		accel.enabled = true;
		Engine.Frame ();
		Assert.False (accel.enabled);
	}

	[Fact]
	public void WheelBrakeReleasesShowsAndToggles ()
	{
		GUITexture brake = Gui ("WheelBrake");
		// The wheel brake starts on and is shown. A tap at 10% of the screen releases it and plays
		// its sound.
		Engine.Frame ();
		Assert.True (WheelBrake.wheelBrakeIsOn && brake.enabled);
		Engine.Tap (0.1f * Screen.width, 0.1f * Screen.height);
		Engine.Frame ();
		Assert.False (WheelBrake.wheelBrakeIsOn);
		Assert.Equal ("AudioSource.Play: WheelBrake" + Environment.NewLine, _output.ToString ());
		// A ground distance above 5, or the FLIR view, hides the brake texture.
		Dashboard_Gauges_Script.groundHit.distance = 6;
		Engine.Frame ();
		Assert.False (brake.enabled);
		Dashboard_Gauges_Script.groundHit.distance = 0;
		Flir_script.inFlir = true;
		Engine.Frame ();
		Assert.False (brake.enabled);
	}

	[Fact]
	public void RoadTurnsGreenInTheCockpitAtNightAndAmbientResets ()
	{
		Material road = Part<Renderer> ("Road").material;
		RenderSettings.ambientLight = Color.white;
		// At night in the cockpit the road turns green and ambient light drops to 0.15 grey;
		// leaving the cockpit turns the road 0.5 grey.
		Texture_change.noc = Flir_script.inCockpit = true;
		Engine.Frame ();
		Assert.Equal (new Color (0.1f, 0.6f, 0, 1), road.GetColor ("Color"));
		Assert.Equal (new Color (0.15f, 0.15f, 0.15f, 1), RenderSettings.ambientLight);
		Flir_script.inCockpit = false;
		Engine.Frame ();
		Assert.Equal (new Color (0.5f, 0.5f, 0.5f, 1), road.GetColor ("Color"));
	}

	[Fact]
	public void GunAndRocketsFireWithAmmunitionPerVehicle ()
	{
		// The default vehicle starts with 1200 rounds and 38 rockets. One firing frame spends 2
		// rounds and 1 rocket and clears both shooting flags.
		Assert.Equal ((1200, 38), (apache_gun.bullet_amount, apache_rockets.bullet_amount));
		Engine.Frames (60);
		GUI_gun.shooting = GUI_rockets.shooting = true;
		Engine.Frame ();
		Assert.False (GUI_gun.shooting || GUI_rockets.shooting);
		Assert.Equal ((1198, 37), (apache_gun.bullet_amount, apache_rockets.bullet_amount));
		Assert.NotNull (GameObject.Find ("Bullet(Clone)"));
		Assert.NotNull (GameObject.Find ("Machine_gun_effect(Clone)"));
		Assert.NotNull (Part<Rigidbody> ("Rocket(Clone)"));
		// Outside the FLIR and cockpit views with no outside spawn point, the gun fires no bullet.
		UnityEngine.Object.Destroy (GameObject.Find ("spawnPointOutFlir"));
		Engine.Frames (60);
		GUI_gun.shooting = true;
		Engine.Frame ();
		Assert.False (GUI_gun.shooting);
		// The rounds are still taken even though no bullet appears.
		Assert.Equal (1196, apache_gun.bullet_amount);
		// Choosing vehicle tiger in prefs before the build loads its own stock: 450 rounds and 24
		// rockets.
		Load (() => PlayerPrefs.SetString ("vehicle", "tiger"));
		Assert.Equal ((450, 24), (apache_gun.bullet_amount, apache_rockets.bullet_amount));
	}

	[Fact]
	public void ArcadeButtonClearsItsFlag ()
	{
		// A flag set before the scene is built is already cleared once startup ends.
		Load (() => arcade_btn.flyArcade = true);
		Assert.False (arcade_btn.flyArcade);
	}
}
