// A stand-in for the Unity player, not a rebuild: it holds the scenes of the build, makes their objects
// (blank placeholders for what a scene file would set), runs the frames and clicks buttons on typed commands.
// Commands, one a line: a button's method name, "type <text>", "esc", "wait N", "quit".
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Player
{
	// the scenes of the build, in build order
	static readonly string[] build = { "TitleScene", "CCScene", "MainScene", "MakeMovieScene", "AuditionScene", "MarketingScene",
		"MovieSummaryScene", "StudioScene", "HomeScene", "OptionsScene", "CreditsScene", "StoreScene" };
	static readonly Assembly game = typeof(TitleScene).Assembly;

	// the buttons that the scripts make non-interactable, by the method that they call
	static readonly Dictionary<string, string> buttonOf = new Dictionary<string, string>
	{
		["ContinueButton"] = "ContinueButton",
		["BuySwimmingPoolButton"] = "swimmingPoolButton", ["BuyCarButton"] = "carButton",
		["BuyHelicopterButton"] = "helicopterButton", ["BuyJetPlaneButton"] = "jetPlaneButton",
		["BuyPirateActors"] = "pirateActorsButton", ["BuyMoviePosters"] = "moviePostersButton",
		["BuildStudioButton"] = "buildStudioButton",
		["LeftPosterButton"] = "moviePosterLeftButton", ["RightPosterButton"] = "moviePosterRightButton",
		["LocalNewspaperAdsButton"] = "localNewspaperAdsButton", ["OnlineNewspaperAdsButton"] = "onlineNewspaperAdsButton",
		["TVAds"] = "TVAdsButton",
		["PirateButton"] = "pirateButton",
	};

	// the clips that the scene files give the audio sources that the scripts play without setting one
	static readonly Dictionary<Type, string> clipOf = new Dictionary<Type, string>
	{
		[typeof(MakeMovieScene)] = "errorClip", [typeof(Purchaser)] = "jingleClip",
	};

	readonly List<GameObject> hiddenAtFirst = new List<GameObject>();

	public Player() { Load(0); }

	public static void Main()
	{
		var player = new Player();
		Console.Write(player.Screen());
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			if (Console.IsInputRedirected) { Console.WriteLine("> " + line); }
			Console.Write(player.Do(line));
		}
	}

	// runs one command, then its frames, and gives what the screen shows
	public string Do(string command)
	{
		string[] words = command.Trim().Split(' ', 2);
		int frames = 1;
		if (words[0] == "type") { TypeOnKeyboard(words.Length > 1 ? words[1] : string.Empty); }
		else if (words[0] == "esc") { Input.pressed = KeyCode.Escape; }
		else if (words[0] == "wait") { int.TryParse(words[^1], out frames); }
		else { Click(words[0]); }
		for (int i = 0; i < frames; i++) { Frame(); }
		return Screen();
	}

	void Load(int index)
	{
		GameObject.live.RemoveAll(g => !g.kept);
		hiddenAtFirst.Clear();
		int first = GameObject.live.Count;
		string scene = build[index];
		if (scene == "TitleScene")
		{
			Make(typeof(TitleScene));
			Make(typeof(DataPersistence)).tag = "DataPersistence";
			Make(typeof(Music));
			new GameObject("ContinueButton") { tag = "ContinueButton" }.AddComponent<Button>();
		}
		else if (scene == "StoreScene")
		{
			Make(typeof(StoreScene));
			Make(typeof(Purchaser));
		}
		else { Make(game.GetType(scene)); }
		SceneManager.active = new Scene { name = scene, buildIndex = index };
		var made = GameObject.live.Skip(first).SelectMany(g => g.components).ToList();
		Run(made, "Awake");
		Run(made, "Start");
	}

	GameObject Make(Type script)
	{
		var gameObject = new GameObject(script.Name);
		var component = gameObject.AddComponent(script);
		foreach (var field in script.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			if (field.GetValue(component) == null) { field.SetValue(component, Placeholder(field, script)); }
		}
		return gameObject;
	}

	// a blank object named after the field, as a scene file would set it
	object Placeholder(FieldInfo field, Type script)
	{
		Type type = field.FieldType;
		if (type == typeof(Sprite[])) { return Enumerable.Range(0, 8).Select(i => new Sprite { name = field.Name + i }).ToArray(); }
		if (type == typeof(Color[])) { return new[] { new Color(1f, 0.87f, 0.77f), new Color(0.87f, 0.67f, 0.5f), new Color(0.55f, 0.38f, 0.26f) }; }
		if (type == typeof(Sprite)) { return new Sprite { name = field.Name }; }
		if (type == typeof(AudioClip)) { return new AudioClip { name = field.Name }; }
		var gameObject = new GameObject(field.Name);
		if (type == typeof(GameObject))
		{
			gameObject.SetActive(false);
			hiddenAtFirst.Add(gameObject);
			Type carried = game.GetType(char.ToUpper(field.Name[0]) + field.Name.Substring(1));
			if (carried != null) { gameObject.AddComponent(carried); }
			return gameObject;
		}
		var placeholder = gameObject.AddComponent(type);
		if (placeholder is AudioSource source && clipOf.TryGetValue(script, out string clip)) { source.clip = new AudioClip { name = clip }; }
		return placeholder;
	}

	void Frame()
	{
		// FixedUpdate runs exactly once a frame here, unlike Unity, which runs it on a fixed
		// timestep, zero or more times a frame.
		Run(Scripts(), "FixedUpdate");
		Run(Scripts(), "Update");
		Input.pressed = null;
		string asked = SceneManager.asked;
		SceneManager.asked = null;
		if (asked == null) { return; }
		int index = Array.IndexOf(build, asked);
		if (index < 0) { Debug.Log("Scene '" + asked + "' couldn't be loaded because it has not been added to the build settings"); }
		else { Load(index); }
	}

	// Unity calls these private methods on the live, shown objects
	static void Run(List<Component> components, string method)
	{
		foreach (var component in components)
		{
			// Only whether the object is shown is checked here, unlike Unity, which also skips
			// Start and Update on a script whose enabled is false.
			if (!GameObject.live.Contains(component.gameObject) || !component.gameObject.activeSelf) { continue; }
			component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	static List<Component> Scripts() { return GameObject.live.SelectMany(g => g.components).ToList(); }

	// the game's scripts in the scene on shown objects, with the methods that their buttons can call
	static IEnumerable<(Component script, MethodInfo method)> Clickable()
	{
		return Scripts().Where(c => c.GetType().Assembly == game && c.gameObject.activeSelf && !c.gameObject.kept)
			.SelectMany(c => c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
				.Where(m => m.ReturnType == typeof(void) && m.GetParameters().Length == 0)
				.Select(m => (c, m)));
	}

	void Click(string method)
	{
		var (script, click) = Clickable().FirstOrDefault(c => c.method.Name == method);
		Button button = buttonOf.TryGetValue(method, out string name) ? GameObject.live.Find(g => g.name == name)?.GetComponent<Button>() : null;
		if (click == null) { Console.WriteLine("No button here calls " + method); }
		else if (button != null && !button.interactable) { Console.WriteLine(method + " is not interactable"); }
		else { click.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null); }
	}

	void TypeOnKeyboard(string text)
	{
		var keyboard = TouchScreenKeyboard.current;
		if (keyboard == null || keyboard.done) { Console.WriteLine("No keyboard is open"); }
		else
		{
			keyboard.text = text;
			keyboard.done = true;
		}
	}

	public string Screen()
	{
		var shown = GameObject.live.Where(g => g.activeSelf).ToList();
		var screen = new StringBuilder("[" + SceneManager.GetActiveScene().name + "]\n");
		foreach (var text in shown.SelectMany(g => g.components).OfType<Text>())
		{
			if (text.enabled && !string.IsNullOrEmpty(text.text)) { screen.AppendLine(text.gameObject.name + ": " + text.text); }
		}
		Line(screen, "shown", hiddenAtFirst.Where(shown.Contains).Select(g => g.name));
		Line(screen, "disabled", shown.Where(g => g.GetComponent<Button>() is { interactable: false }).Select(g => g.name));
		if (TouchScreenKeyboard.current is { done: false }) { screen.AppendLine("keyboard open: type <text>"); }
		Line(screen, "buttons", Clickable().Select(c => c.method.Name).Distinct());
		return screen.ToString();
	}

	static void Line(StringBuilder screen, string label, IEnumerable<string> items)
	{
		if (items.Any()) { screen.AppendLine(label + ": " + string.Join(", ", items)); }
	}
}
