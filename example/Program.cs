// The start: does the engine's part and no more. Scene builds the game's one scene out of GameObjects and the
// project's components, wired as a Unity scene file would wire them; Program runs the stand-in engine's frames
// and turns the commands typed on standard input into the player's input (README.md lists them).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the scene afresh on each load: Load registers Build as the builder for Name, and every
/// later LoadScene of that name empties the scene and runs Build again.
/// </summary>
public static class Scene
{
	public const string Name = "Forest";
	/// <summary>
	/// Objects that Obj created to be active, held until the end of Build. The list is cleared
	/// there, so each rebuild starts empty.
	/// </summary>
	static readonly List<GameObject> wake = new List<GameObject> ();

	public static void Load ()
	{
		// LoadScene only records the name. Engine.Frame then kills the current objects and calls
		// this builder.
		SceneManager.builders[Name] = Build;
		SceneManager.LoadScene (Name);
		// Without this frame nothing would exist yet, and a first "player" command would find no
		// Player. The same frame then runs Start and one Update on the new scene.
		Engine.Frame ();
	}

	// Created inactive, so that its fields are set before Awake; those meant to be active wake together at the end.
	static GameObject Obj (string name, bool active = true, float x = 0, float z = 0)
	{
		var go = new GameObject (name);
		// A new GameObject starts active, so it is switched off before any component is added;
		// AddComponent wakes nothing on an inactive object.
		go.SetActive (false);
		go.transform.position = new Vector3 (x, 0, z);
		// Objects passed active: false, such as Pain or AnimatedScore, stay off until game code
		// activates them.
		if (active) wake.Add (go);
		return go;
	}

	static void Build ()
	{
		var player = Obj ("Player");
		var fps = player.AddComponent<FPSPlayer> ();
		fps.CrosshairGuiTexture = player.AddComponent<GUITexture> ();
		var walker = player.AddComponent<FPSRigidBodyWalker> ();

		var controls = Obj ("Game_Controls");
		var input = controls.AddComponent<InputControl> ();
		controls.AddComponent<Game_Controls> ().ref_input_Controller = input;

		var ui = Obj ("HUD").AddComponent<UI_Controller> ();
		ui.ref_FPSPlayer_component = fps;
		ui.ref_Health = Obj ("Health").AddComponent<Image> ();
		ui.ref_bullets = Obj ("Bullets").AddComponent<Text> ();
		ui.ref_painKiller = Obj ("Medkit").AddComponent<Text> ();
		ui.ref_pickUP_btn = Obj ("PickUp");
		ui.ref_painObj = Obj ("Pain", false);
		var pain = ui.ref_painObj.AddComponent<Image> ();
		ui.ref_painObj.AddComponent<DamageSplash> ().rf_imgs = new [] { pain };
		var fader = ui.ref_painObj.AddComponent<Image_Fader> ();
		fader.fade_duration = 2;
		fader.ref_imgs = new [] { new Sprite ("pain_1"), new Sprite ("pain_2") };

		var gc = Obj ("Game_Controller");
		var game = gc.AddComponent<Game_Controller> ();
		// The chained assignment makes game.ref_Scene_Controller and scene the same component.
		var scene = game.ref_Scene_Controller = gc.AddComponent<Scene_Controller> ();
		// get_Player_hit_PT hands out the player's own transform.
		scene.ref_Player_hit_PT = player.transform;
		scene.static_score = Obj ("Score").AddComponent<Text> ();
		scene.animated_score = Obj ("AnimatedScore", false);
		scene.animated_score.AddComponent<Text> ();
		var buttons = game.ref_gpButtonsHandler = gc.AddComponent<GP_Buttons_Handler> ();
		buttons.ref_Black_Image = Obj ("BlackImage", false);
		buttons.car_Camera = Obj ("CarCamera", false);
		buttons.car_Camera.AddComponent<Camera> ();
		buttons.PlayerCar = Obj ("Car");
		buttons.PlayerCar.AddComponent<Rigidbody> ();
		buttons.ref_player_weapon = Obj ("Weapon");
		// Disabling it before activation means the activation at the end runs its Awake but not
		// OnEnable. Frames also skip its Start and Update until something enables it.
		buttons.ref_player_weapon.AddComponent<PlayerWeapons> ().enabled = false;
		// GP_Buttons_Handler switches these three on or off together; Show reports only FireButton
		// for all of them.
		buttons.ref_gameplay_Buttons = new [] { Obj ("FireButton"), Obj ("ZoomButton"), Obj ("JumpButton") };
		game.ref_UIController = ui;
		// The AudioSource shares an object with Sound_Controller, which reaches it through
		// GetComponent when it plays.
		gc.AddComponent<AudioSource> ();
		game.ref_soundController = gc.AddComponent<Sound_Controller> ();
		game.ref_soundController.ref_cage_HIT = new AudioClip ("cage_hit");
		game.ref_Store_Inventory = gc.AddComponent<Store_Inventory> ();
		game.ref_Player = player;
		game.ref_FPS_Player = fps;

		// The wolf stands at (50, 0, 50) and the deer at (-50, 0, 50); z comes from Animal.
		Animal ("Wolf", Enemy_AI.enemyType.attacking, 50);
		Animal ("Deer", Enemy_AI.enemyType.non_attacking, -50);

		var aim = Obj ("Camera").AddComponent<Smooth_Camera_Movement> ();
		aim.sliderObj = Obj ("Sensitivity");
		aim.sliderObj.AddComponent<Slider> ().value = 5;

		var stick = Obj ("Joystick");
		var joystick = stick.AddComponent<Joystic_Controller> ();
		// The same 0.2 to 0.8 bounds are given to MovingPlayerEvents below.
		joystick.minX = joystick.minY = 0.2f;
		joystick.maxX = joystick.maxY = 0.8f;
		joystick.ref_input = input;
		joystick.FPSWalkerComponent = walker;
		// Finds the PlayerWeapons added, disabled, on the Weapon object above.
		joystick.PlayerWeaponsComponent = buttons.ref_player_weapon.GetComponent<PlayerWeapons> ();
		var events = stick.AddComponent<MovingPlayerEvents> ();
		events.ref_FPSRigidBodyWalker = walker;
		events.minX = events.minY = 0.2f;
		events.maxX = events.maxY = 0.8f;

		Obj ("Store").AddComponent<OpenIABTest> ();

		var owl = Obj ("Owl");
		owl.AddComponent<Animation> ();
		owl.AddComponent<Owl_AI_Menu> ();
		var bear = Obj ("Bear");
		bear.AddComponent<Animation> ();
		bear.AddComponent<AudioSource> ();
		bear.AddComponent<Enemy_AI1> ().ref_attack_sound = new AudioClip ("roar");
		var fox = Obj ("Fox");
		fox.AddComponent<Animation> ().clip = new AnimationClip ("idle", 1.5f);
		fox.AddComponent<AudioSource> ();
		fox.AddComponent<MultipleAnimations> ().ref_sound = new AudioClip ("howl");
		var navTest = Obj ("Walker", true, 0, -100);
		navTest.AddComponent<NavMeshAgent> ().speed = 10;
		navTest.AddComponent<Animation> ();
		navTest.AddComponent<NavmeshTEST> ();

		// Objects wake in creation order. Each component gets Awake and then OnEnable, with every
		// field set by Build already in place.
		foreach (var go in wake) go.SetActive (true);
		wake.Clear ();
	}

	/// <summary>
	/// The blood and effect-camera objects are named after the animal, so Show can find them as
	/// name + "_Blood" and name + "_Camera".
	/// </summary>
	static void Animal (string name, Enemy_AI.enemyType type, float x)
	{
		var go = Obj (name, true, x, 50);
		go.AddComponent<Animation> ();
		go.AddComponent<AudioSource> ();
		go.AddComponent<NavMeshAgent> ();
		var ai = go.AddComponent<Enemy_AI> ();
		ai.ref_enemyType = type;
		ai.ref_enemyMode = Enemy_AI.enemyMode.happy;
		ai.ref_enemyStatus = Enemy_AI.enemyStatus.idle;
		ai.health = 100;
		ai.damgae_per_hit = 10;
		ai.attacking_Dist = 3;
		ai.basic_speed = 2;
		ai.player_chase_speed = 6;
		ai.fake_chase_speed = 5;
		ai.death_score = 50;
		ai.ref_attacking_Sound = new AudioClip (name + "_attack");
		ai.ref_death_Sound = new AudioClip (name + "_death");
		ai.ref_boold = Obj (name + "_Blood", false);
		ai.effect_camera = Obj (name + "_Camera", false);
		ai.effect_camera.AddComponent<Camera> ();
	}
}

public static class Program
{
	public static void Main ()
	{
		Scene.Load ();
		string line;
		// Reads one command per line until standard input ends. A failing command prints its
		// message, and the loop goes on with the next line.
		while ((line = Console.ReadLine ()) != null) {
			try {
				Do (line);
			} catch (Exception e) {
				Console.WriteLine ("cannot do '" + line + "': " + e.Message);
			}
		}
	}

	/// <summary>
	/// Gives the first live object with that name, or null. Killed objects are removed from
	/// Engine.objects, so they are never found.
	/// </summary>
	public static GameObject Find (string name) => Engine.objects.FirstOrDefault (o => o.name == name);
	/// <summary>
	/// Uses the invariant culture, so "0.5" parses the same whatever the machine's locale.
	/// </summary>
	static float F (string s) => float.Parse (s, CultureInfo.InvariantCulture);

	public static void Do (string line)
	{
		// Runs of spaces give no empty words. A blank line gives no words at all, and
		// FirstOrDefault's null falls into the first case.
		var w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.FirstOrDefault ()) {
		case null: break;
		// Engine.Run rounds seconds / 0.02, so "wait 1" runs 50 frames. At timeScale 0 these
		// frames add no game time.
		case "wait": Engine.Run (F (w[1])); break;
		case "key":
			// The parse is case-sensitive. "key D" then needs two frames: GetKeyDown is true in
			// the first and GetKeyUp in the second.
			Input.Press (Enum.Parse<KeyCode> (w[1]));
			Engine.Run (0.04);
			break;
		// Only x and z are set, with y kept at 0. Missing numbers throw, and Main reports the
		// throw.
		case "player": Find ("Player").transform.position = new Vector3 (F (w[1]), 0, F (w[2])); break;
		case "joystick":
			// The move event is raised at once with that joystick name. The frame then lets the
			// listeners' Update act on it.
			EasyJoystick.Move (w[1], new Vector2 (F (w[2]), F (w[3])));
			Engine.Frame ();
			break;
		case "joystick-end":
			EasyJoystick.MoveEnd (w[1]);
			Engine.Frame ();
			break;
		case "drag":
			// Three frames: press at the start, move to the end, release there. A TouchScreenVal
			// sees the whole move in the second frame; "drag 100 500 160 500" gives (60, 0) if the
			// start lies in its area.
			Touch (true, F (w[1]), F (w[2]));
			Touch (true, F (w[3]), F (w[4]));
			Touch (false, F (w[3]), F (w[4]));
			break;
		// The words after the method name become its arguments, e.g. "call Game_Controller
		// Set_Total_Gold 100" credits 100 gold through Store_Inventory.
		case "call": Call (Find (w[1]) ?? throw new ArgumentException ("no object " + w[1]), w[2], w.Skip (3).ToArray ()); break;
		case "show": Show (); break;
		default: throw new FormatException ("no such command");
		}
	}

	static void Touch (bool down, float x, float y)
	{
		Input.touching = down;
		Input.mousePosition = new Vector3 (x, y, 0);
		Engine.Frame ();
	}

	// A button's click: the public method of that name on one of the object's components.
	static void Call (GameObject go, string method, string[] args)
	{
		// Components are tried in the order they were added. The first public method, inherited
		// ones included, with that name and argument count wins.
		foreach (var c in go.GetComponents<MonoBehaviour> ()) {
			var m = c.GetType ().GetMethods ().FirstOrDefault (x => x.Name == method && x.GetParameters ().Length == args.Length);
			if (m == null) continue;
			var p = m.GetParameters ();
			// Each word is converted to its parameter's type. DoNotWrapExceptions lets Main print
			// the method's own exception rather than a TargetInvocationException.
			m.Invoke (c, BindingFlags.DoNotWrapExceptions, null, args.Select ((a, i) => Convert.ChangeType (a, p[i].ParameterType, CultureInfo.InvariantCulture)).ToArray (), null);
			return;
		}
		throw new MissingMethodException (go.name + " has no " + method + " taking " + args.Length + " arguments");
	}

	/// <summary>
	/// A missing object also gives "off", since null?.activeSelf is not true.
	/// </summary>
	static string On (string name) => Find (name)?.activeSelf == true ? "on" : "off";
	static string Text (string name) => Find (name).GetComponent<Text> ().text;
	/// <summary>
	/// Gives the clip last played, or null, which prints as nothing.
	/// </summary>
	static string Clip (string name) => Find (name).GetComponent<Animation> ().playing;

	// What the screen would show, and the state that each job changes.
	static void Show ()
	{
		var health = Find ("Health").GetComponent<Image> ();
		// Colours match exactly, by the record struct's value equality; any other colour prints
		// "none".
		string colour = health.color == Color.green ? "green" : health.color == Color.yellow ? "yellow" : health.color == Color.red ? "red" : "none";
		Console.WriteLine ($"HUD: health {health.fillAmount:0.00} {colour}, medkit {Text ("Medkit")}, bullets {Text ("Bullets")}, score {Text ("Score")}, animated score {On ("AnimatedScore")} {Text ("AnimatedScore")}");
		// Lists every live object that has an Enemy_AI, here the wolf and the deer.
		foreach (var ai in Engine.objects.Select (o => o.GetComponent<Enemy_AI> ()).Where (a => a != null))
			Console.WriteLine ($"{ai.name}: {ai.ref_enemyStatus} {ai.ref_enemyMode}, health {ai.health}, at {ai.transform.position}, clip {ai.GetComponent<Animation> ().playing}, blood {On (ai.name + "_Blood")}, effect camera {On (ai.name + "_Camera")}");
		var input = Find ("Game_Controls").GetComponent<InputControl> ();
		// "is true" picks only the bool fields that are set; mouseWheel, a float, never matches
		// and is printed on its own.
		var flags = typeof (InputControl).GetFields ().Where (f => f.GetValue (input) is true).Select (f => f.Name);
		bool crosshair = Find ("Player").GetComponent<FPSPlayer> ().CrosshairGuiTexture.enabled;
		Console.WriteLine ($"input: {string.Join (" ", flags)} mouseWheel {input.mouseWheel}, crosshair {(crosshair ? "on" : "off")}");
		Console.WriteLine ($"camera angles {Find ("Camera").transform.localEulerAngles}");
		// Keys never set read as 0.
		Console.WriteLine ($"gold {PlayerPrefs.GetInt ("Total_Gold")}, removeAds {PlayerPrefs.GetInt ("removeAds")}, timeScale {Time.timeScale}");
		bool kinematic = Find ("Car").GetComponent<Rigidbody> ().isKinematic, weapon = Find ("Weapon").GetComponent<PlayerWeapons> ().enabled;
		Console.WriteLine ($"pain {On ("Pain")}, black image {On ("BlackImage")}, car camera {On ("CarCamera")}, gameplay buttons {On ("FireButton")}, car kinematic {kinematic}, weapon {(weapon ? "on" : "off")}");
		Console.WriteLine ($"menu: owl {Clip ("Owl")}, bear {Clip ("Bear")}, fox {Clip ("Fox")}, NavmeshTEST {Clip ("Walker")} at {Find ("Walker").transform.position}");
	}
}
