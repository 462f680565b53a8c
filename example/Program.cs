// The example host: does Unity's part for the game's scripts. It registers the build list, builds each
// scene's objects as its scene file would hold them (no art: objects are named plainly), runs frames
// and takes typed commands, one a line, from standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Guards Setup so a second call does not append the five scenes again, which would grow the
	/// build list past five entries.
	/// </summary>
	static bool sRegistered;

	public static void Main ()
	{
		// Numbers turned into text or parsed without an explicit culture, such as float field
		// values printed by Show, then use a dot as the decimal separator on every machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Must come before Boot, since Boot(0) loads build index 0, and with an empty list
		// Engine.Load only prints that the scene is not in the build list.
		Setup();
		// Boot builds the main menu at once, then wakes and starts its scripts in EndFrame, so the
		// first typed command already sees the scene.
		Engine.Boot(0);
		// Engine.quit is tested before each read, so once a script quits, the remaining input
		// lines are left unread.
		for (string line; !Engine.quit && (line = Console.ReadLine()) != null;) Run(line);
		if (Engine.quit) Console.WriteLine("Application quit");
	}

	/// <summary>Registers the five scenes of the build list.</summary>
	public static void Setup ()
	{
		if (sRegistered) return;
		sRegistered = true;
		// The order of these calls fixes the build indices: MainMenu 0, LevelSelection 1, GamePlay
		// 2, BoatTerrain 3, IslandTerrain 4, with both terrain entries built by the same method.
		Engine.AddScene("MainMenu", MainMenuScene);
		Engine.AddScene("LevelSelection", LevelSelectionScene);
		Engine.AddScene("GamePlay", GamePlayScene);
		Engine.AddScene("BoatTerrain", TerrainScene);
		Engine.AddScene("IslandTerrain", TerrainScene);
	}

	/// <summary>Runs one command; a bad line writes a short error.</summary>
	public static void Run (string line)
	{
		// Runs of spaces give no empty words, so "frames  3" splits into two words, and a blank
		// line gives none and is skipped.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		// A missing word throws IndexOutOfRangeException and a bad number or key name throws
		// FormatException or ArgumentException; both are caught below and written as one error
		// line.
		try
		{
			switch (w[0])
			{
				// Stops early when a frame makes a script quit; a count of zero or less runs no
				// frame.
				case "frames": for (int i = int.Parse(w[1]); i > 0 && !Engine.quit; i--) Engine.Frame(); break;
				case "click": Click(Find(w[1]), w[2], w.Length > 3 ? w[3] : null); break;
				// Engine.Hold stores the next frame number, so GetKeyDown is true during the next
				// frame run and GetKey stays true until release; holding a key that is already
				// held keeps its first frame.
				case "hold": Engine.Hold(Enum.Parse<KeyCode>(w[1])); break;
				case "release": Engine.Release(Enum.Parse<KeyCode>(w[1])); break;
				// A screen position on the fixed 800 by 600 screen of the Camera stub, so "mouse
				// 400 300" aims along the camera's forward axis.
				case "mouse": Engine.Mouse(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture)); break;
				case "enter": Engine.Enter(Find(w[1]), Find(w[2])); break;
				// Engine.Exit only sends OnTriggerExit when the two names come in the same order
				// as in the matching enter command.
				case "exit": Engine.Exit(Find(w[1]), Find(w[2])); break;
				case "hit": Engine.Hit(Find(w[1]), Find(w[2])); break;
				// The rest of the words are joined again so that names with spaces, such as "Ad
				// Controller", can be shown.
				case "show": if (w.Length == 1) ShowAll(); else Show(Find(string.Join(" ", w.Skip(1)))); break;
				case "prefs": foreach (var p in Engine.Prefs) Console.WriteLine(p.Key + " = " + p.Value); break;
				default: Console.WriteLine("error: unknown command " + w[0]); break;
			}
		}
		catch (Exception e)
		{
			// Reflection calls in Click wrap the script's exception in a
			// TargetInvocationException, so the inner message is the one printed.
			Console.WriteLine("error: " + (e.InnerException ?? e).Message);
		}
	}

	/// <summary>
	/// GameObject.Find skips inactive objects, so dialogs and boat models built inactive can only
	/// be named after something activates them; with duplicate names the first one created wins.
	/// </summary>
	static GameObject Find (string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

	/// <summary>Calls a public method of a script on the object, as a UI button does.</summary>
	static void Click (GameObject target, string method, string arg)
	{
		// Scripts are tried in the order they were added; the first one with a public method of
		// that name is called, and a name with overloads makes GetMethod throw.
		foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
		{
			MethodInfo call = script.GetType().GetMethod(method);
			if (call == null) continue;
			ParameterInfo[] parameters = call.GetParameters();
			// The single word is converted to the first parameter's type, so "click
			// LevelController Play 3" passes the int 3 to a one-int method; extra parameters get
			// no value and Invoke throws.
			call.Invoke(script, parameters.Length == 0 ? null : new[] { Convert.ChangeType(arg, parameters[0].ParameterType, CultureInfo.InvariantCulture) });
			return;
		}
		throw new ArgumentException(target.name + " has no script with a public method " + method);
	}

	static void ShowAll ()
	{
		// Lists active objects in creation order; an object with a Text also shows its text after
		// a colon.
		foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy))
			Console.WriteLine(o.GetComponent<Text>() is Text t ? o.name + ": " + t.text : o.name);
	}

	static void Show (GameObject o)
	{
		// Transform offers forward but no up, so up is the rotation applied to Vector3.up.
		Console.WriteLine(o.name + " position " + o.transform.position + " facing " + o.transform.forward + " up " + o.transform.rotation * Vector3.up + " scale " + o.transform.localScale);
		foreach (Component c in o.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			// Only public fields of simple types are printed; references to objects, arrays and
			// properties are left out.
			var values = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
				.Where(f => f.FieldType.IsPrimitive || f.FieldType.IsEnum || f.FieldType == typeof(string) || f.FieldType == typeof(Vector3) || f.FieldType == typeof(Color))
				.Select(f => f.Name + "=" + f.GetValue(c));
			if (c is Behaviour b) values = values.Prepend("enabled=" + b.enabled);
			Console.WriteLine("  " + c.GetType().Name + " " + string.Join(" ", values));
		}
	}

	/// <summary>Makes an object under parent with the given components.</summary>
	static GameObject Make (string name, Transform parent = null, bool active = true, params Type[] components)
	{
		// The parent is set before SetActive, so an object made active under an inactive parent is
		// still inactive in the hierarchy.
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		// During a scene build Engine.building is set, so AddComponent and SetActive wake nothing;
		// EndFrame wakes the scripts of active objects afterwards.
		foreach (Type type in components) o.AddComponent(type);
		o.SetActive(active);
		return o;
	}

	static T Make<T> (string name, Transform parent = null, bool active = true) where T : Component => Make(name, parent, active, typeof(T)).GetComponent<T>();

	/// <summary>A camera tagged MainCamera, looking forward and 30 degrees down.</summary>
	static GameObject View (string name, bool active, Vector3 position)
	{
		// Camera.main picks the first active object tagged MainCamera whose Camera is enabled, so
		// inactive views with this tag are ignored until activated.
		GameObject view = Make(name, null, active, typeof(Camera));
		view.tag = "MainCamera";
		view.transform.position = position;
		// A 30 degree turn about x tips forward (0, 0, 1) to about (0, -0.50, 0.87), that is, down
		// toward the water.
		view.transform.rotation = Quaternion.Euler(30f, 0f, 0f);
		return view;
	}

	/// <summary>An inactive boat model that floats at waterLevel and is steered by ShipController.</summary>
	static GameObject Boat (string name, Transform parent, float waterLevel, params Type[] scripts)
	{
		// Made inactive, so none of the boat's scripts wake or get frames until the model is
		// activated.
		GameObject boat = Make(name, parent, false, new[] { typeof(Rigidbody), typeof(Collider), typeof(Floater), typeof(ShipController), typeof(GameCameraTarget) }.Concat(scripts).ToArray());
		Floater floater = boat.GetComponent<Floater>();
		floater.waterLevel = waterLevel;
		floater.floatHeight = 2f;
		floater.bounceDamp = 0.05f;
		return boat;
	}

	static void MainMenuScene ()
	{
		MainMenu menu = Make<MainMenu>("MainMenu");
		menu.audio = menu.gameObject.AddComponent<AudioSource>();
		menu.OnButtonClick = new AudioClip();
		menu.Boats = Enumerable.Range(1, 4).Select(n => Make("Boat" + n, null, true, typeof(Animation))).ToArray();
		menu.LeftButton = Make<Button>("LeftButton");
		menu.RightButton = Make<Button>("RightButton");
		Make<Button>("PlayButton");
		Make("MainMenuScript", null, true, typeof(MainMenuScript), typeof(AudioSource)).GetComponent<AudioSource>().clip = new AudioClip();
	}

	static void LevelSelectionScene ()
	{
		LevelSelection pages = Make<LevelSelection>("LevelSelection");
		pages.Page1 = Make("Page1");
		// The second page and the left arrow start hidden, so the first page is the one shown.
		pages.Page2 = Make("Page2", null, false);
		pages.LeftBtn = Make("LeftArrow", null, false, typeof(Button));
		pages.RightBtn = Make("RightArrow", null, true, typeof(Button));

		LevelController list = Make<LevelController>("LevelController");
		list.audio = list.gameObject.AddComponent<AudioSource>();
		list.OnButtonClick = new AudioClip();
		list.Loading = Make("Loading", null, false);
		// Levels 1 to 10 are on the first page; level n has a lock from level 2 on.
		list.Locks = Enumerable.Range(2, 19).Select(n => Make("Lock" + n, (n <= 10 ? pages.Page1 : pages.Page2).transform)).ToArray();
		// Level n starts at PlayerPosition n with 20 + 10n seconds; the private constructor is the serializer's.
		list.levels = Enumerable.Range(1, 20).Select(n =>
		{
			LevelManager level = (LevelManager)Activator.CreateInstance(typeof(LevelManager), true);
			// Level 1 gets 30 seconds and PlayerPosition value 0, and level 20 gets 220 seconds
			// and value 19.
			level.Time = 20 + 10 * n;
			level.position = (PlayerPosition)(n - 1);
			return level;
		}).ToArray();

		SceneSelection terrains = Make("SceneSelection", null, true, typeof(SceneSelection), typeof(AudioSource)).GetComponent<SceneSelection>();
		terrains.GetComponent<AudioSource>().clip = new AudioClip();
		terrains.LoadingImage = Make("TerrainLoading", null, false);
	}

	/// <summary>Path n: two course markers, each with a Plane trigger, then the parking spot (Parking1 and Parking2 on odd paths, a Sphere on even ones).</summary>
	static GameObject Path (int n)
	{
		// Paths start inactive, and each repeats the same child names, so Find reaches the Plane
		// or parking zone of the first active path only.
		GameObject path = Make("Path" + n, null, false);
		path.tag = "Path";
		for (int i = 1; i <= 2; i++) Make("Plane", Make("Marker" + i, path.transform, false).transform, true, typeof(Collider));
		Transform spot = Make("ParkingSpot", path.transform, false).transform;
		// Odd n gives two zones and even n one, so Path1 has Parking1 and Parking2 and Path2 has
		// Sphere.
		foreach (string zone in n % 2 == 1 ? new[] { "Parking1", "Parking2" } : new[] { "Sphere" }) Make(zone, spot, true, typeof(Collider));
		return path;
	}

	static void GamePlayScene ()
	{
		CustomController config = Make<CustomController>("_Config");
		config.audio = config.gameObject.AddComponent<AudioSource>();
		config.OnButtonClick = new AudioClip();
		config.Paths = Enumerable.Range(1, 20).Select(Path).ToArray();

		Transform hud = Make("HUD").transform;
		config.timeText = Make<Text>("Time", hud);
		config.MissionText = Make<Text>("Mission", hud);
		// Six full stars, then their six empty ones.
		config.Stars = Enumerable.Range(1, 12).Select(n => Make("Star" + n, hud, n <= 6)).ToArray();
		// The fill is active under an inactive bar, so it shows as soon as the bar is activated.
		Image bar = Make<Image>("ParkingBar", hud, false);
		Image fill = Make<Image>("ParkingFill", bar.transform);
		GameObject crash = Make("Crash", hud, false, typeof(Animation));
		GameObject finalPoint = Make("FinalPoint", hud);

		// Only the main view starts active and carries GameCamera; the other three views wait
		// inactive with the same tag.
		config.MainCamera = View("MainCamera", true, new Vector3(311f, 57f, -592f));
		config.MainCamera.AddComponent<GameCamera>();
		config.InSideCamera = View("InSideCamera", false, new Vector3(311f, 49f, -572f));
		config.FrontCamera = View("FrontCamera", false, new Vector3(311f, 50f, -552f));
		config.TopCamera = View("TopCamera", false, new Vector3(311f, 100f, -572f));
		config.loading = Make("Loading", null, false);
		config.pauseDialog = Make("PauseDialog", null, false);
		// The assignment stores the dialog in config and yields it, so its transform becomes the
		// parent of the failure texts.
		Transform lose = (config.loseDialog = Make("LoseDialog", null, false)).transform;
		Transform win = Make("WinDialog", null, false).transform;
		config.FailedTargetTime = Make<Text>("FailedTargetTime", lose);
		config.FailedMissionNumber = Make<Text>("FailedMissionNumber", lose);
		config.WinTargetTime = Make<Text>("WinTargetTime", win);
		config.WinMissionNumber = Make<Text>("WinMissionNumber", win);
		// These texts and the failure object are made once and shared by all four boat models
		// below.
		Text failedBest = Make<Text>("FailedBestTime", lose), winBest = Make<Text>("WinBestTime", win);
		Text score = Make<Text>("Score", win), yourTime = Make<Text>("YourTime", win);
		GameObject failure = Make("Failure", lose, true, typeof(Animation));

		GameObject boat = Make("Boat");
		// The tagged parent is active, but each model under it is built inactive.
		boat.tag = "Boat";
		for (int i = 1; i <= 4; i++)
		{
			GameObject model = Boat("Boat" + i, boat.transform, 47f, typeof(ShipHull), typeof(AudioSource));
			ShipHull hull = model.GetComponent<ShipHull>();
			hull.FailedBestTime = failedBest;
			hull.WinBestTime = winBest;
			hull.Score = score;
			hull.YourTime = yourTime;
			hull.parkingImageBg = bar;
			hull.parkingImage = fill;
			hull.OnFailureSound = new AudioClip();
			hull.audio = model.GetComponent<AudioSource>();
			hull.Failure = failure;
			hull.FinalPoint = finalPoint;
			hull.crash = crash;
			hull.LossDialog = config.loseDialog;
			hull.WinDialog = win.gameObject;
			ShipController control = model.GetComponent<ShipController>();
			// Each model gets a Hull child with ShipTilt and a Wake child with a trail, both tied
			// to that model's own ShipController.
			Make<ShipTilt>("Hull" + i, model.transform).control = control;
			Make("Wake" + i, model.transform, true, typeof(ImprovedTrail), typeof(ShipTrail)).GetComponent<ShipTrail>().control = control;
		}
		Make("Ad Controller", null, true, typeof(GoogleMobileAdsDemoScript));
	}

	static void TerrainScene ()
	{
		GamePlayScript play = Make<GamePlayScript>("GamePlayScript");
		GameObject reset = Make("ResetButton", null, false, typeof(Button));
		// The terrain boats have no parent and float at water level 0; the reset button made just
		// above is shared by all three.
		play.Boats = Enumerable.Range(1, 3).Select(n => Boat("Boat" + n, null, 0f, typeof(Player), typeof(TransformFunctions))).ToArray();
		foreach (GameObject b in play.Boats) b.GetComponent<Player>().ResetButton = reset;
		play.pannel = Enumerable.Range(1, 3).Select(n => Make("Panel" + n, null, false)).ToArray();
		play.PausePannel = Make("PausePanel", null, false);
		play.LoadingImage = Make("Loading", null, false);
		play.MainCamera = View("MainCamera", true, new Vector3(0f, 15f, -25f));
		play.MainCamera.AddComponent<GameCamera>();
		play.SecondaryCamera = View("SecondaryCamera", true, new Vector3(0f, 60f, -10f));
		// The secondary view's object stays active but its Camera is disabled, so Camera.main
		// skips it.
		play.SecondaryCamera.GetComponent<Camera>().enabled = false;
		Make("Stuck", null, true, typeof(Collider)).tag = "Stuck";
		Make("Water", null, true, typeof(RepositionWater));
		Make("Ad Controller", null, true, typeof(GoogleMobileAdsDemoScript));
	}
}
