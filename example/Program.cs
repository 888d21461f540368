// The start: plays the engine's part (scenes, the frame loop, touches and contacts) on the engine
// stand-in of stubs/, reading commands from standard input. See the README for the commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// The active flag and shown text of each object as of the last Changes call. Comparing against
	/// this is how only the differences get printed.
	/// </summary>
	static Dictionary<GameObject, (bool on, string text)> seen = new Dictionary<GameObject, (bool, string)>();
	/// <summary>
	/// A copy of Engine.Prefs from the last Changes call, so that only new or changed keys are
	/// printed.
	/// </summary>
	static Dictionary<string, int> prefs = new Dictionary<string, int>();

	public static void Main()
	{
		Start();
		string line;
		// Stops at the end of input, or once Application.Quit has set Engine.Quit. A blank line is
		// passed to Do, which returns without printing.
		while (!Engine.Quit && (line = Console.ReadLine()) != null)
			Do(line);
	}

	public static void Start()
	{
		Engine.Scenes = Scenes.Names;
		// Fill must be set before Load, because Engine.Load calls it at once. Index 0 is the
		// Splash entry of Scenes.Names.
		Engine.Fill = Open;
		Engine.Load(0);
	}

	static void Open(int index)
	{
		// Engine.Load has already cleared Engine.Objects, but the old scene's objects are still
		// alive and still in seen. This call prints what they changed in the frame that asked for
		// the load. It then resets seen to the now empty list.
		Changes();
		Console.WriteLine("scene " + Engine.Scenes[index]);
		Scenes.Build(index);
		// Snapshots the built scene, so its objects become the baseline and are not printed as
		// "+name". Only pref writes made during Build would print here.
		Changes();
	}

	/// <summary>Runs one typed command, then prints what a player would see change.</summary>
	public static void Do(string line)
	{
		// Empty parts are dropped, so "  wait   2" gives ["wait", "2"]. A blank line gives no
		// words, so FirstOrDefault is null and the null case returns before Changes.
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string arg = words.Length > 1 ? words[1] : "";
		// Looked up once per command, whether shown or hidden. It is null in the Splash and
		// MainMenu scenes.
		var car = Named("mainCar");
		switch (words.FirstOrDefault())
		{
			case null:
				return;
			// This guarded case must come before the car cases. Otherwise a scene without mainCar
			// would reach car.GetComponent with a null car.
			case "drive" or "hit" or "waypoint" or "park" when car == null:
				Console.WriteLine("no car in this scene");
				break;
			case "click":
				Click(arg);
				break;
			case "wait":
				// Parsed with the invariant culture, so the decimal mark is always ".". Engine.Run
				// rounds to whole 1/60 s frames: "wait 0.02" gives round(1.2) = 1 frame.
				Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture));
				break;
			case "key":
				// Parsed case-insensitively, so "key escape" gives KeyCode.Escape. The key is down
				// for exactly one frame.
				Engine.Press(Enum.Parse<KeyCode>(arg, true));
				break;
			case "drive":
				// Points the velocity along the car's yaw only: forward (0,0,1) is turned by the y
				// angle, and km/h become m/s by dividing by 3.6. For example, "drive 36" at yaw 0
				// gives (0,0,10). RCC_CarControllerV3 turns this back into km/h on its next
				// Update.
				car.GetComponent<Rigidbody>().velocity = Quaternion.Euler(0, car.transform.eulerAngles.y, 0) * Vector3.forward * (float.Parse(arg, CultureInfo.InvariantCulture) / 3.6f);
				break;
			case "hit":
				// Fakes a contact with the scene's HitCar object. Every component on the car with
				// a one-argument OnCollisionEnter receives it.
				car.SendMessage("OnCollisionEnter", new Collision(Named("HitCar")));
				break;
			case "waypoint":
				// With no name, this picks the earliest waypoint after the last destroyed one in
				// the arrow's target list. Reversing and taking while alive stops at that
				// destroyed entry. For example, [w1 destroyed, w2, w3] gives w2. If the last
				// waypoint is destroyed, it gives null.
				var next = arg == "" ? Enumerable.Reverse(Named("arrow").GetComponent<ArrowDirection>().target).TakeWhile(t => t).LastOrDefault() : Named(arg);
				// A null or destroyed object sends nothing.
				if (next)
					Named("arrow").SendMessage("OnTriggerEnter", next.GetComponent<Collider>());
				break;
			case "park":
				// One call's worth of "staying inside StartPoint's collider" goes to each
				// component on the car.
				car.SendMessage("OnTriggerStay", Named("StartPoint").GetComponent<Collider>());
				break;
			default:
				Console.WriteLine("commands: click NAME, wait SECONDS, key escape, drive KMH, hit, waypoint [NAME], park");
				break;
		}
		// Runs after every command, including unknown ones, so the effects of each click or wait
		// are printed straight away.
		Changes();
	}

	/// <summary>A touch on the button wired to the public method NAME, unless a lock overlay covers it.</summary>
	static void Click(string name)
	{
		// Level buttons are gated by an overlay. "Nightlevel_5" matches with groups "Night" and
		// "5", giving the overlay "Night_load_5". "level_2" has an empty prefix and gives
		// "load_2".
		var level = Regex.Match(name, "^(Night|Rain|)level_(\\d+)$");
		var cover = level.Success ? Named((level.Groups[1].Value == "" ? "" : level.Groups[1].Value + "_") + "load_" + level.Groups[2].Value) : null;
		// Only an active overlay blocks the click. A missing overlay is null and lets the click
		// through.
		if (cover && cover.activeSelf)
		{
			Console.WriteLine("locked");
			return;
		}
		// Components are searched in scene order, hidden objects included. The first public
		// instance method with that name and no parameters is called. When two scripts share the
		// name, the earlier object wins.
		foreach (var component in Engine.Objects.ToList().SelectMany(o => o.GetComponents<MonoBehaviour>()))
		{
			var method = component.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
			if (method != null)
			{
				method.Invoke(component, null);
				return;
			}
		}
		Console.WriteLine("no button in this scene calls " + name);
	}

	/// <summary>The scene's object of that name, shown or hidden.</summary>
	public static GameObject Named(string name)
	{
		// Unlike GameObject.Find, this also finds inactive objects. It returns null when no object
		// has the name, and the first one when several do.
		return Engine.Objects.FirstOrDefault(o => o.name == name);
	}

	static string Shown(GameObject o)
	{
		var text = o.GetComponent<Text>();
		var scrollbar = o.GetComponent<Scrollbar>();
		// Text is checked before Scrollbar. An object with neither gives null, so it only ever
		// prints show and hide changes.
		return text ? text.text : scrollbar ? scrollbar.value.ToString(CultureInfo.InvariantCulture) : null;
	}

	/// <summary>
	/// Prints "+name" or "-name" for each object whose state flipped, "name: text" for changed text
	/// or scrollbar values, and "key = value" for new or changed prefs. It then takes a new
	/// snapshot. Deleted prefs are not printed.
	/// </summary>
	static void Changes()
	{
		foreach (var (o, was) in seen)
		{
			// A destroyed object counts as hidden, so destroying it prints "-name" once. It then
			// drops out of the next snapshot.
			bool on = o && o.activeSelf;
			if (on != was.on)
				Console.WriteLine((on ? "+" : "-") + o.name);
			if (Shown(o) != was.text)
				Console.WriteLine(o.name + ": " + Shown(o));
		}
		foreach (var pref in Engine.Prefs.Where(p => !prefs.TryGetValue(p.Key, out int was) || was != p.Value))
			Console.WriteLine(pref.Key + " = " + pref.Value);
		// Rebuilt from Engine.Objects each time, so objects created since the last call get a
		// baseline without being printed.
		seen = Engine.Objects.ToDictionary(o => o, o => (o.activeSelf, Shown(o)));
		prefs = new Dictionary<string, int>(Engine.Prefs);
	}
}

/// <summary>
/// The build list and what each scene holds, as its scene file would: only the objects that the scripts
/// look up or bind, no art.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The order matters to Build. Index 0 is the splash and 1 the menu. Indexes 2 to 4 are stages
	/// 1 to 3, and 5 (SimpleTown) is stage 1 again.
	/// </summary>
	public static readonly string[] Names = { "Splash", "MainMenu", "Stage_1", "Stage_2", "Stage_3", "SimpleTown" };
	static readonly Type[] uiTypes = { typeof(Text), typeof(Slider), typeof(Scrollbar), typeof(Button) };

	public static void Build(int index)
	{
		if (index == 0)
			new GameObject("SplashLoadingBar").AddComponent<SplashLoadingBar>().loadingTime = 3;
		else if (index == 1)
			Menu();
		else
			Stage(index == 5 ? 1 : index - 1);
		// Runs after the scripts are added and before the hiding below. The hide list names
		// objects that Menu and Stage don't make themselves, such as backbutton, so Serialize must
		// have made them by then.
		Serialize();
		// Hides these objects as the scene starts. The stage list also hides level_1 through
		// level_10.
		var hidden = index == 1
			? new[] { "LevelPanal", "backbutton", "ExitPanel", "garage", "garageBackButton", "Garageshop", "BikeShop", "loadingscreenbg", "progbar", "sliderText", "DayPanal", "NightPanal", "RainPanal", "loading" }
			: new[] { "pausemenu_panal", "arrow_controls", "TimeUp", "LevelFailed", "LevelComplete", "LoadingImage", "wheel" }.Concat(Enumerable.Range(1, 10).Select(n => "level_" + n));
		// The splash hides nothing.
		foreach (var name in index == 0 ? new string[0] : hidden)
			Program.Named(name).SetActive(false);
	}

	static void Menu()
	{
		var menuObject = new GameObject("MainMenu");
		menuObject.AddComponent<AudioSource>();
		var menu = menuObject.AddComponent<MainMenu>();
		var selectObject = new GameObject("LevelSelect");
		selectObject.AddComponent<AudioSource>();
		var select = selectObject.AddComponent<LevelSelect>();
		select.menu = menu;
		select.Levelpanal = new GameObject("LevelPanal");
		select.bar = new GameObject("loading").AddComponent<PlayLoadingBar>();
		select.bar.loadingTime = 4;
		// Disabled, so Engine.Frame skips its Start and Update until something sets enabled.
		select.bar.enabled = false;
		new GameObject("Title");
		new GameObject("StartAppBackPlugin").AddComponent<StartAppBackPlugin>();
	}

	static void Stage(int stage)
	{
		new GameObject("RCCCanvas").AddComponent<AudioSource>();
		var panal = new GameObject("PanalManager").AddComponent<PanalManager>();
		panal.stage = stage;
		// Tagged so that GameObject.FindGameObjectWithTag("Timer") can reach it.
		panal.gameTime = new GameObject("Timer") { tag = "Timer" }.AddComponent<Timer>();
		panal.gameTime.gameTimer = 120;
		panal.gameTime.manager = panal;
		var car = new GameObject("mainCar");
		car.AddComponent<Rigidbody>();
		var pointer = car.AddComponent<Pointer>();
		pointer.controller = car.AddComponent<RCC_CarControllerV3>();
		pointer.panal = panal;
		pointer.arrow = new GameObject("arrow").AddComponent<ArrowDirection>();
		// waypoint_n is placed at (20n, 0, 40n), so target[0] is waypoint_1 at (20,0,40) and
		// target[2] is waypoint_3 at (60,0,120).
		pointer.arrow.target = Enumerable.Range(1, 3).Select(n => Place("waypoint_" + n, "waypoint", new Vector3(n * 20, 0, n * 40), new Vector3())).ToArray();
		Place("StartPoint", "StartPoint", new Vector3(0, 0, 100), new Vector3());
		Place("HitCar", "HitCar", new Vector3(30, 0, 30), new Vector3());
		panal.cam = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<SmoothFollow>();
		// These are private fields of SmoothFollow, so they are set by reflection. Each key must
		// match a non-public instance field name exactly.
		var serialized = new Dictionary<string, object> { { "target", car.transform }, { "distance", 7f }, { "height", 2.75f }, { "rotationDamping", 3f }, { "heightDamping", 3f } };
		foreach (var field in serialized)
			typeof(SmoothFollow).GetField(field.Key, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(panal.cam, field.Value);
		// Both bars sit on LoadingImage, so showing that object shows both. Each bar starts
		// disabled.
		var loading = new GameObject("LoadingImage");
		panal.restartbar = loading.AddComponent<RestartLoadingBar>();
		panal.restartbar.loadingTime = 4;
		panal.restartbar.enabled = false;
		panal.nextBar = loading.AddComponent<NextLoadingBar>();
		panal.nextBar.loadingTime = 5;
		panal.nextBar.enabled = false;
		// spawn_n stands at (10n, 0, -5n) with yaw 30n. For example, spawn_4 is at (40,0,-20) with
		// yaw 120. The largest yaw, 300, stays below the 360 wrap.
		panal.position_1 = Enumerable.Range(1, 10).Select(n => Place("spawn_" + n, "Untagged", new Vector3(n * 10, 0, -n * 5), new Vector3(0, n * 30, 0))).ToArray();
	}

	static GameObject Place(string name, string tag, Vector3 position, Vector3 angles)
	{
		var o = new GameObject(name) { tag = tag };
		// Every placed object gets a Collider so that it can be passed as a trigger argument.
		o.AddComponent<Collider>();
		o.transform.position = position;
		o.transform.eulerAngles = angles;
		return o;
	}

	/// <summary>
	/// As the serializer fills a scene: each empty public or [SerializeField] field of a UI or GameObject type
	/// gets the scene's object of the field's name, made if missing.
	/// </summary>
	static void Serialize()
	{
		// ToList copies the object list, because creating a GameObject below adds to
		// Engine.Objects during the loop.
		foreach (var script in Engine.Objects.ToList().SelectMany(o => o.GetComponents<MonoBehaviour>()))
			foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
				if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && field.GetValue(script) == null
					&& (field.FieldType == typeof(GameObject) || uiTypes.Contains(field.FieldType)))
				{
					// The same name reuses one object, so two scripts with a field of the same
					// name share it. For a UI type, an existing component of that type is reused.
					var o = Program.Named(field.Name) ?? new GameObject(field.Name);
					field.SetValue(script, field.FieldType == typeof(GameObject) ? o : o.GetComponent(field.FieldType) ?? o.AddComponent(field.FieldType));
				}
	}
}
