// The start: plays the engine's part. It saves the level from its argument as the level menu does,
// builds the "3gamePlay" scene, plays its frames and takes host events from its input, one a line:
// wait S, send OBJECT MESSAGE, enter/leave OBJECT OTHER, hit OBJECT OTHER, key KEY, show [OBJECT].
using System;
using System.Linq;
using System.Reflection;
using SWS;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each method here acts on the scene that Load built, and objects are found by name only. Load
/// must therefore name every object that the scripts or the test input look up.
/// </summary>
static class Program {

	/// <summary>
	/// args[0] must be an integer, or int.Parse throws before anything is built. It is saved before
	/// Load, so the scripts read the level in their first frame. Input is read until end of stream,
	/// and blank lines are skipped.
	/// </summary>
	static void Main(string[] args) {
		PlayerPrefs.SetInt("levelCondiotions", int.Parse(args[0]));
		Load();
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0 && Play(words))
				return;
		}
	}

	// Plays one event; true when the run ends.
	static bool Play(string[] words) {
		switch (words[0]) {
		case "wait":
			// The wait is played as whole frames of Host.step seconds, counted by Math.Round,
			// which rounds halves to even. Checking Ended after each frame stops the wait as soon
			// as a frame asks for a scene the run ends on.
			for (int i = 0; i < Math.Round(float.Parse(words[1]) / Host.step); i++) {
				Host.Frame();
				if (Ended())
					return true;
			}
			break;
		case "send":
			// The message is sent with no argument.
			Lookup(words[1]).SendMessage(words[2]);
			break;
		case "enter":
			Lookup(words[1]).SendMessage("OnTriggerEnter", ColliderOf(words[2]));
			break;
		case "leave":
			Lookup(words[1]).SendMessage("OnTriggerExit", ColliderOf(words[2]));
			break;
		case "hit":
			// This is the only event that builds a Collision; it is made from the other object
			// itself rather than from its collider.
			Lookup(words[1]).SendMessage("OnCollisionEnter", new Collision(Lookup(words[2])));
			break;
		case "key":
			// The key is held for exactly one frame and then released, so a script sees it in only
			// that frame.
			Input.held = Enum.Parse<KeyCode>(words[1]);
			Host.Frame();
			Input.held = KeyCode.None;
			break;
		case "show":
			// With a name the event prints that object. Without one it prints the globals under
			// the scene name 3gamePlay.
			if (words.Length > 1)
				Show(Lookup(words[1]));
			else
				Globals("3gamePlay");
			break;
		}
		// Ended is also checked after single events, so a message that asks for a scene ends the
		// run or reloads at once.
		return Ended();
	}

	static void Globals(string scene) {
		Console.WriteLine("timeScale " + Host.Format(Time.timeScale) + " audioPaused " + AudioListener.pause + " level " + PlayerPrefs.GetInt("levelCondiotions") + " scene " + scene + "\n  " + Fields(GameManager.Instance));
	}

	// The host loads a scene asked for after the frame; only "3gamePlay" is in the project, and the
	// run ends, with what it left, on another scene or at Quit.
	static bool Ended() {
		// The request is read and cleared together, so each request is handled once. A 3gamePlay
		// request rebuilds the scene through Load; any other scene, or Quit, prints the globals
		// under that name and ends the run.
		string level = Application.levelToLoad;
		Application.levelToLoad = null;
		if (Application.quit || level != null && level != "3gamePlay") {
			Globals(Application.quit ? "Quit" : level);
			return true;
		}
		if (level != null)
			Load();
		return false;
	}

	/// <summary>
	/// First throws when no object has the name. With duplicate names the first one built wins.
	/// </summary>
	static GameObject Lookup(string name) { return Host.objects.First(o => o.name == name); }

	static Collider ColliderOf(string name) {
		GameObject other = Lookup(name);
		// An object that already has a Collider is reused, so a repeated enter or leave sends the
		// same collider.
		return other.GetComponent<Collider>() ?? other.AddComponent<Collider>();
	}

	static void Show(GameObject o) {
		Transform t = o.transform;
		Console.WriteLine(o.name + " active " + o.activeSelf + " position " + t.position + " localPosition " + t.localPosition + " angles " + t.eulerAngles + " scale " + t.localScale);
		foreach (Component c in o.GetComponents<Component>())
			Console.WriteLine("  " + Fields(c));
	}

	static string Fields(object c) {
		// Only public instance fields are listed, so properties and private script state never
		// appear in show output.
		return c.GetType().Name + string.Concat(c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => " " + f.Name + "=" + Text(f.GetValue(c))));
	}

	/// <summary>
	/// Arrays print recursively, and components and objects print as their object's name. The paths
	/// array, for example, prints as [path0,path1].
	/// </summary>
	static string Text(object value) {
		if (value is Array array)
			return "[" + string.Join(",", array.Cast<object>().Select(Text)) + "]";
		if (value is Component c)
			return c.gameObject.name;
		return value is GameObject o ? o.name : value == null ? "null" : value.ToString();
	}

	/// <summary>
	/// The panels are built at y 10 and carText at y 15. The tests treat these heights as hidden
	/// and a move away from them as shown.
	/// </summary>
	static GameObject Make(string name, float y = 0) {
		GameObject o = new GameObject(name);
		o.transform.localPosition = new Vector3(0, y, 0);
		return o;
	}

	static T Add<T>(string name) where T : Component, new() { return Make(name).AddComponent<T>(); }

	static GameObject Inactive(string name) {
		GameObject o = Make(name);
		o.SetActive(false);
		return o;
	}

	/// <summary>
	/// The sprite's alpha starts at 0, so these begin invisible.
	/// </summary>
	static GameObject Hidden(string name) {
		GameObject o = Make(name);
		o.AddComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
		return o;
	}

	/// <summary>
	/// Each mover carries an iTween component until it is stopped. The tests look for that
	/// component's name to tell moving from stopped.
	/// </summary>
	static void Moving(GameObject o) { iTween.MoveTo(o, iTween.Hash("x", 100f, "time", 10f)); }

	// Builds "3gamePlay" anew and plays its first frame, in which the scripts start.
	static void Load() {
		// Load runs for every 3gamePlay request, replays included. PlayerPrefs and
		// GameManager.Instance are not rebuilt here, so they carry over between loads.
		Host.Clear();
		trackGameObjects track = Add<trackGameObjects>("Track");
		// levelB1 to levelB8 start inactive; the tests expect the one that matches the saved level
		// to be active.
		track.levelB = Enumerable.Range(1, 8).Select(i => Inactive("levelB" + i)).ToArray();
		track.Controlls = Enumerable.Range(1, 4).Select(i => Add<Image>("control" + i).gameObject).ToArray();
		track.map = Make("map");
		track.mapIcons = new[] { Inactive("mapIcon0"), Inactive("mapIcon1") };
		track.fadeImg = Inactive("fadeImg");
		track.fadeImg.AddComponent<Image>().color = new Color(1, 1, 1, 0);
		track.paths = new[] { Inactive("path0").AddComponent<PathManager>(), Inactive("path1").AddComponent<PathManager>() };
		Add<tk2dTextMesh>("timeTxt");
		foreach (string panel in new[] { "pause", "Timer", "GameOver", "Crashed", "Resume" })
			Make(panel, 10);
		Make("MainBox");
		// The truck's "Colliders" child is the name that collisionDetector and the tests' enter
		// events use for the truck.
		Add<Collider>("Colliders").transform.parent = Make("Model_Trucks_Flatbed").transform;
		Add<collisionDetector>("PakingPoint");
		Make("DeliveryPoint");
		Make("carText", 15);
		Make("Model_Trucks_Flatbed1");
		Add<scaleCar>("scaleCar");
		// The marker starts at zero scale, so the tests can see it grow and shrink back.
		Make("destPoint").transform.localScale = new Vector3(0, 0, 0);
		Add<showDest>("showDest");
		for (int i = 1; i <= 5; i++)
			Make("tag" + i).transform.localScale = new Vector3(0, 0, 0);
		Add<tagScrript>("tagScrript");
		Hidden("tilt");
		Hidden("tilttxt");
		Add<UnityStandardAssets.Vehicles.Aeroplane.AeroplaneController>("AircraftPropeller");
		foreach (string part in new[] { "BodyRightCapsule", "NoseCapsule", "AileronRightBox", "NoseSphere" })
			Add<Collider>(part);
		Add<showIndication>("showIndication");
		Add<showSlowIndiction>("showSlowIndiction").slowText = Hidden("slowText");
		for (int i = 1; i <= 4; i++)
			Make("col" + i);
		Add<waterGameOver>("water");
		Add<terrainGameOver>("terrain");
		Add<stopColl>("stopColl");
		for (int i = 3; i <= 6; i++)
			Make("CruiseShipSimulator" + i);
		for (int i = 1; i <= 4; i++)
			Moving(Make("dummycruiseShip" + i));
		for (int i = 1; i <= 3; i++)
			Moving(Make("gate" + i));
		// The gallon's tag, and the shark tag on the child below, let stopColl's contact tell them
		// apart. The tests expect hitting sharkBody to stop the splineMove on its parent.
		GameObject gallon = Make("gallon");
		gallon.tag = "gallon";
		Moving(gallon);
		GameObject shark = Make("shark");
		shark.AddComponent<splineMove>().moving = true;
		GameObject sharkBody = Make("sharkBody");
		sharkBody.tag = "shark";
		sharkBody.transform.parent = shark.transform;
		Add<splineMove>("boat3");
		// This is the frame in which the scripts start. Until it runs, none of the objects above
		// has run any code.
		Host.Frame();
	}
}
