/*
 * Runs the game scripts without the engine. The host builds each scene's objects and components by
 * hand and reads command lines from standard input. Run parses a command, sets the static Input
 * fields or makes a collision partner, and calls Frame. Frame sends Start, the physics event, due
 * Invoke calls and Update in that order, then clears the input and moves Time.time on by 1/30 s.
 * Scripts change scenes only through Application.loadedLevelName, and Frame picks up that change
 * at its end and calls Load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds the scenes Menu and PlayGame, runs frames at 1/30 s and turns
/// the command lines of README.md into touches, clicks and collisions.
/// </summary>
public class Program
{
	/// <summary>
	/// Objects of the current scene in creation order; Frame and Show walk them in this order, and
	/// Find returns the first one with a matching name.
	/// </summary>
	private readonly List<GameObject> scene = new List<GameObject>();
	/// <summary>
	/// Objects that have already had Start sent; Load clears it so every object of a rebuilt scene
	/// starts again.
	/// </summary>
	private readonly HashSet<GameObject> started = new HashSet<GameObject>();
	/// <summary>
	/// The scene the host last built; after each frame it is compared with
	/// Application.loadedLevelName to notice a LoadLevel call.
	/// </summary>
	private string level;
	/// <summary>
	/// Frames since the program began; Load never resets it, so Time.time keeps rising across
	/// scenes.
	/// </summary>
	private int frame;
	/// <summary>
	/// Buttons placed so far in this scene; Button uses it to pick the next grid cell.
	/// </summary>
	private int buttons;

	public static void Main(string[] args)
	{
		// Only a first argument of exactly "editor" selects WindowsEditor; anything else, or no
		// argument, runs as Android.
		Program host = new Program(args.Length > 0 && args[0] == "editor");
		string line;
		// Stops at the end of input or once a script has called Application.Quit.
		while (!Application.quit && (line = Console.ReadLine()) != null)
			host.Run(line);
	}

	public Program(bool editor)
	{
		Application.platform = editor ? RuntimePlatform.WindowsEditor : RuntimePlatform.Android;
		Application.quit = false;
		Time.time = 0;
		Load("Menu");
	}

	public GameObject Find(string name)
	{
		return scene.First(o => o.name == name);
	}

	public void Run(string line)
	{
		// Empty words are dropped, so extra spaces do nothing and a blank line is ignored.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		int next;
		switch (w[0])
		{
		case "touch":
			// The phase is parsed case-insensitively. Position reports where the optional frame
			// count sits: "touch stationary PositiveButton 12" gives next 3 and holds the touch
			// for 12 frames, while "touch moved 1000 600" gives next 4 and runs one frame.
			Touch touch = new Touch { phase = Enum.Parse<TouchPhase>(w[1], true), position = Position(w, 2, out next) };
			int frames = w.Length > next ? int.Parse(w[next]) : 1;
			for (int i = 0; i < frames; i++)
			{
				// Input is cleared at the end of every frame, so the touch is set again before
				// each one.
				Input.touches = new[] { touch };
				Frame(null);
			}
			break;
		case "mouse":
			Vector2 at = Position(w, 2, out next);
			Input.mousePosition = new Vector3(at.x, at.y, 0);
			// "down" sets down and held, "up" sets only up, and any other word such as "moved"
			// sets only held.
			Input.mouseDown = w[1] == "down";
			Input.mouseHeld = w[1] != "up";
			Input.mouseUp = w[1] == "up";
			Frame(null);
			break;
		case "escape":
			Input.keyDown = KeyCode.Escape;
			Frame(null);
			break;
		case "wait":
			// Seconds become frames at 30 a second, rounded: wait 1 runs 30 frames, wait 0.3 runs
			// 9 and wait 0.1 runs 3.
			for (int i = (int)Math.Round(float.Parse(w[1]) * 30); i > 0; i--)
				Frame(null);
			break;
		case "hit":
		case "bump":
			GameObject car = Find(w[1]);
			// The other party is a new object that is never added to the scene, so it gets no
			// Start or Update; the optional fourth word becomes its tag.
			GameObject other = new GameObject(w[2]);
			if (w.Length > 3)
				other.tag = w[3];
			// Either event is delivered inside a single frame, after Start and before due invokes
			// and Update.
			if (w[0] == "hit")
				Frame(() => car.SendMessage("OnTriggerEnter", other.AddComponent<Collider>()));
			else
				Frame(() => car.SendMessage("OnCollisionEnter", new Collision { gameObject = other }));
			break;
		case "load":
			// Any name other than Menu builds PlayGame.
			Load(w[1]);
			break;
		case "show":
			Show();
			break;
		default:
			// A known command with too few words throws IndexOutOfRangeException instead of
			// reaching this line.
			Console.WriteLine("unknown command: " + line);
			break;
		}
	}

	/// <summary>An object's centre, or the x y given at w[i].</summary>
	private Vector2 Position(string[] w, int i, out int next)
	{
		// A number here is x, and the next word is y. Any other word names an object, and the
		// centre of its GUITexture is used. Find throws if no object has that name.
		if (float.TryParse(w[i], out float x))
		{
			next = i + 2;
			return new Vector2(x, float.Parse(w[i + 1]));
		}
		next = i + 1;
		return Find(w[i]).GetComponent<GUITexture>().pixelInset.center;
	}

	/// <summary>Start for new objects, the physics event if any, due Invoke calls, then Update.</summary>
	private void Frame(Action physics)
	{
		// Taking a copy first means objects added during this frame wait until the next frame.
		GameObject[] objects = scene.ToArray();
		foreach (GameObject o in objects)
			if (started.Add(o))
				o.SendMessage("Start");
		// The physics event comes after Start, so a script that is set up in Start already sees
		// the event in its first frame.
		physics?.Invoke();
		foreach (GameObject o in objects)
			foreach (MonoBehaviour behaviour in o.GetComponent<Transform>().GetComponentsInChildren<MonoBehaviour>())
				behaviour.RunDueInvokes();
		// Update goes to every behaviour, whether it is enabled or not.
		foreach (GameObject o in objects)
			o.SendMessage("Update");
		Input.touches = new Touch[0];
		Input.mouseDown = Input.mouseHeld = Input.mouseUp = false;
		Input.keyDown = KeyCode.None;
		// Update ran with the old time. For example, after frame 30 ends, Time.time reads 1.
		Time.time = ++frame / 30f;
		// A script's LoadLevel only sets the name, so the switch happens here after the whole
		// frame. Load then runs the new scene's first frame inside this call.
		if (Application.loadedLevelName != level)
			Load(Application.loadedLevelName);
	}

	/// <summary>Builds the scene anew and runs its first frame.</summary>
	private void Load(string name)
	{
		// level is set before the build so that the new scene's first frame sees no mismatch and
		// does not reload again.
		Application.loadedLevelName = level = name;
		scene.Clear();
		started.Clear();
		// The button grid restarts at the top-left cell for each scene.
		buttons = 0;
		if (name == "Menu")
			BuildMenu();
		else
			BuildPlayGame();
		Console.WriteLine("scene " + name);
		Frame(null);
	}

	private GameObject Add(string name, string tag = "Untagged")
	{
		GameObject o = new GameObject(name) { tag = tag };
		scene.Add(o);
		return o;
	}

	private GUIText Text(string name)
	{
		return Add(name).AddComponent<GUIText>();
	}

	/// <summary>A GUITexture with its own rectangle on the 1280 x 720 screen.</summary>
	private GUITexture Button(string name, string texture)
	{
		GUITexture button = Add(name).AddComponent<GUITexture>();
		button.texture = new Texture2D(texture);
		// Six 180 x 100 buttons fit a row, 210 px apart in x and 140 px in y. Button 0 spans x
		// 20–200 and y 20–120 with centre (110, 70), and button 6 wraps to (20, 160). The menu's
		// twelve buttons end at y 260, so (1000, 600) hits none of them.
		button.pixelInset = new Rect(20 + buttons % 6 * 210, 20 + buttons / 6 * 140, 180, 100);
		buttons++;
		return button;
	}

	private void BuildMenu()
	{
		GameObject control = Add("MenuControl");
		MenuControl menu = control.AddComponent<MenuControl>();
		control.AddComponent<AudioSource>();
		menu.btnClip = new AudioClip("btnClip");
		menu.swipeClip = new AudioClip("swipeClip");
		foreach (string name in new[] { "PlayButton", "SettingButton", "RateButton", "MoreButton", "SaveButton", "PositiveButton", "NegativeButton" })
		{
			ButtonTouch button = Button(name, name + "_idle").gameObject.AddComponent<ButtonTouch>();
			// Index 0 holds the idle texture and index 1 the pressed one; each button starts on
			// the idle texture.
			button.buttonTex = new[] { new Texture2D(name + "_idle"), new Texture2D(name + "_pressed") };
			button.menuController = menu;
		}
		Bike_Selection_button_Script bike = Find("PlayButton").AddComponent<Bike_Selection_button_Script>();
		bike.normal = new Vector3(1, 1, 1);
		bike.press = new Vector3(1.2f, 1.2f, 1);
		menu.checkBox = new[] { new Texture2D("unchecked"), new Texture2D("checked") };
		menu.soundTexture = new[] { new Texture2D("sound_on"), new Texture2D("sound_off") };
		// The fields below take the boxes by index, from 0 (Manual) to 4 (Sound), so this order
		// must stay.
		GUITexture[] boxes = new[] { "ManualButton", "AutoButton", "SteerButton", "AccelButton", "SoundButton" }
			.Select(name => Button(name, name == "SoundButton" ? "sound_on" : "unchecked")).ToArray();
		foreach (GUITexture box in boxes)
			box.gameObject.AddComponent<SettingTouch>().menuController = menu;
		menu.checkBoxManul = boxes[0];
		menu.checkBoxAuto = boxes[1];
		menu.checkBoxSteer = boxes[2];
		menu.checkBoxAccel = boxes[3];
		menu.soundButton = boxes[4];
		menu.valueText = Text("valueText");
		menu.loadingText = Text("loadingText");
		menu.loadingText.enabled = false;
		menu.menuBtnTextx = Enumerable.Range(0, 10).Select(i => Text("menuText" + i)).ToArray();
		menu.settingWindow = Add("SettingWindow");
		menu.settingWindow.AddComponent<Animation>();
	}

	private void BuildPlayGame()
	{
		GUIText notification = Text("Notification");
		GUIText wrongSide = Text("WrongSide");
		// The second entry of each pair is the tag; only the Sedan is tagged Player.
		foreach (string[] car in new[] { new[] { "Sedan", "Player" }, new[] { "YellowCar", "yellow" }, new[] { "BlackCar", "black" }, new[] { "BlueCar", "blues" } })
		{
			GameObject o = Add(car[0], car[1]);
			// Each car's Finish_Line starts with itself as aiCar; only the Sedan's is pointed at
			// YellowCar below.
			Finish_Line finish = o.AddComponent<Finish_Line>();
			finish.notificationMassage = notification;
			finish.wrongMassage = wrongSide;
			finish.aiCar = o;
			o.AddComponent<ParticleSystem>();
			// Every rival starts at speed 100.
			if (o.name != "Sedan")
				o.AddComponent<AICarScript>().currentSpeed = 100;
		}
		GameObject sedan = Find("Sedan");
		sedan.GetComponent<Finish_Line>().aiCar = Find("YellowCar");
		sedan.AddComponent<Set_Check_Point>().guitext = notification;
		sedan.AddComponent<LapTimer>();
		Add("AdCall").AddComponent<SetAdCall>();
	}

	/// <summary>One line an object, then the stored preferences and the race's static values.</summary>
	private void Show()
	{
		foreach (GameObject o in scene)
		{
			string line = o.name + (o.tag == "Untagged" ? "" : " [" + o.tag + "]");
			foreach (Component c in o.GetComponent<Transform>().GetComponentsInChildren<Component>())
			{
				if (c is GUIText text)
					line += " text \"" + text.text + "\" font " + text.fontSize + (text.enabled ? "" : " disabled");
				if (c is GUITexture texture)
					line += " texture " + texture.texture.name + " scale " + o.GetComponent<Transform>().localScale;
				if (c is AICarScript ai)
					line += " braking " + ai.isBreaking + " decel " + ai.decellarationSpeed + " speed " + ai.currentSpeed;
				if (c is ParticleSystem particles)
					line += " emission " + particles.enableEmission;
			}
			Console.WriteLine(line);
		}
		// Values appear in the dictionary's enumeration order.
		Console.WriteLine("prefs: " + string.Join(", ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
		Console.WriteLine("LapTimer: totTime " + LapTimer.totTime + " isTimeUp " + LapTimer.isTimeUp + " isLevelComp " + LapTimer.isLevelComp
			+ " currentPos " + LapTimer.currentPos + " prePos " + LapTimer.prePos);
		Console.WriteLine("GUI_Script: playerTime " + GUI_Script.playerTime + " yellowTime " + GUI_Script.yellowTime
			+ " blackTime " + GUI_Script.blackTime + " blueTime " + GUI_Script.blueTime);
	}
}
