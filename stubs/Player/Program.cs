// The player: the console program that does Unity's part for the scripts, and the program's start. It builds
// the objects that the scenes Main and Uebung and the prefab IntermediateResultComplete hold, calls Awake,
// Start, FixedUpdate (every 20 ms), OnApplicationPause and OnDestroy as Unity would, loads the scene that
// Application.LoadLevel names, prints the visible labels whenever they change and reads one command a line.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using LorroMex.GameHelper;
using LorroMex.Helper.Localization;
using LorroMex.PlatformHelper;
using UnityEngine;

namespace LorroMex.Player
{
	public static class Program
	{
		static readonly HashSet<Component> started = new HashSet<Component>();

		/// <summary>
		/// What the screen showed at the last frame.
		/// </summary>
		public static string Screen = string.Empty;

		static Program()
		{
			FmLoadPrefab.Prefabs["IntermediateResultComplete"] = BuildIntermediateResult;
		}

		public static void Main()
		{
			BlockingCollection<string> input = new BlockingCollection<string>();
			new Thread(() =>
			{
				string line;
				while ((line = Console.ReadLine()) != null)
					input.Add(line);
				input.CompleteAdding();
			}) { IsBackground = true }.Start();

			LoadScene("Main");
			while (!Application.quitRequested && !input.IsCompleted)
			{
				string line;
				if (input.TryTake(out line, 20))
					Execute(line);
				Frame();
			}
			// Ending destroys the scene without first sending OnApplicationQuit, unlike Unity,
			// which sends it to every game object before quitting.
			LoadScene(null);
		}

		/// <summary>
		/// Destroys the loaded scene and builds the named one, as Application.LoadLevel does.
		/// </summary>
		public static void LoadScene(string name)
		{
			Application.levelToLoad = null;
			GameObject.Scene.ToList().ForEach(GameObject.Destroy);
			started.Clear();
			if (name == "Main")
				BuildMainMenu();
			else if (name == "Uebung")
				BuildExercise();
			Frame();
		}

		static void BuildMainMenu()
		{
			AppMainMenu menu = new GameObject("MainMenu").AddComponent<AppMainMenu>();
			menu.anwenderauswahl = new GameObject("UserSelection").AddComponent<FmNguiAnwenderauswahl>();
			menu.variationSelection = new GameObject("VariationSelection").AddComponent<FmNguiVariationSelection>();
			foreach (string button in new[] { "ButtonStart: start", "ButtonSettings: settings", "ButtonHighscore: highscore", "ButtonHelp: help", "Logo: logo" })
				CreateLabel(button.Split(':')[0], null, "[" + button.Split(' ')[1] + "]");
			StartNewComponents();
			CreateLabel("Header", null, FmAppController.GameDef.DisplayNameMainMenu + " [header]");
		}

		static void BuildExercise()
		{
			GameObject logic = new GameObject("LogicConnector");
			GameObject startButton = new GameObject("StartButton");
			LogicConnector connector = logic.AddComponent<LogicConnector>();
			connector.MainGui = new MainGuiElements
			{
				LabelHintWhatToTo = CreateLabel("LabelHintWhatToDo", null, string.Empty),
				LabelRoundValue = CreateLabel("LabelRoundValue", null, string.Empty),
				StartButton = startButton.AddComponent<UIButton>(),
				LabelStartButtonText = CreateLabel("Text", startButton, string.Empty),
				CharLabel = CreateLabel("CharLabel", null, string.Empty),
				SolvingWindow = new GameObject("SolvingWindow"),
				SpeakerHint = new GameObject("SpeakerHint").AddComponent<UI2DSprite>(),
				LabelAttention = CreateLabel("LabelAttention", null, LocZahlenkette.Translated.Achtung),
				levelView = new GameObject("LevelView").AddComponent<FmNguiLevelView>()
			};
			connector.MainGui.SolvingWindow.AddComponent<UI2DSprite>();
			new GameObject("NumericKeyboard").AddComponent<FmNguiNumericKeyboard>().eventReceiver = logic;
			CreateLabel("ButtonCancel", null, "[cancel]");
		}

		/// <summary>
		/// The prefab of the answer's check: given digits, typed digits and the check mark.
		/// </summary>
		static GameObject BuildIntermediateResult()
		{
			GameObject root = new GameObject("IntermediateResultComplete");
			root.AddComponent<ZahlenketteIntermediateResult>();
			CreateLabel("LabelVorgabe", root, string.Empty);
			CreateLabel("LabelInput", root, string.Empty);
			new GameObject("CheckMark", root).AddComponent<UI2DSprite>();
			return root;
		}

		static UILabel CreateLabel(string name, GameObject parent, string text)
		{
			UILabel label = new GameObject(name, parent).AddComponent<UILabel>();
			label.text = text;
			return label;
		}

		static List<GameObject> ActiveObjects()
		{
			return GameObject.Scene.ToList().SelectMany(root => root.SelfAndDescendants()).Where(item => item.activeInHierarchy).ToList();
		}

		static List<Component> ActiveComponents()
		{
			return ActiveObjects().SelectMany(item => item.components).ToList();
		}

		/// <summary>
		/// Awake and then Start for every component that is new since the last frame.
		/// </summary>
		static void StartNewComponents()
		{
			List<Component> fresh = ActiveComponents().Where(component => started.Add(component)).ToList();
			fresh.ForEach(component => component.SendMessage("Awake"));
			fresh.ForEach(component => component.SendMessage("Start"));
		}

		/// <summary>
		/// One fixed step: new components started, FixedUpdate sent, then a requested scene loaded (which
		/// runs its own first step) or the screen printed when it changed.
		/// </summary>
		public static void Frame()
		{
			StartNewComponents();
			// Only FixedUpdate is sent, never Update or LateUpdate, unlike Unity, which calls
			// Update on enabled behaviours every frame.
			ActiveComponents().ForEach(component => component.SendMessage("FixedUpdate"));
			if (Application.levelToLoad != null)
			{
				LoadScene(Application.levelToLoad);
				return;
			}

			StringBuilder screen = new StringBuilder();
			foreach (GameObject item in ActiveObjects())
			{
				string path = string.Join("/", item.ScenePath());
				UILabel label = item.GetComponent<UILabel>();
				if (label != null && label.text.Length > 0)
					screen.AppendLine(path + ": " + label.text.Replace("\n", "\n    "));
				else if (item.GetComponent<UI2DSprite>() != null)
					screen.AppendLine(path);
			}
			if (screen.ToString() != Screen)
			{
				Screen = screen.ToString();
				Console.Write("==========\n" + Screen);
			}
		}

		static IEnumerable<string> ScenePath(this GameObject item)
		{
			return item.parent == null ? new[] { item.name } : item.parent.ScenePath().Concat(new[] { item.name });
		}

		/// <summary>
		/// Runs the frames of that many seconds.
		/// </summary>
		public static void Wait(double seconds)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (watch.Elapsed.TotalSeconds < seconds)
			{
				Thread.Sleep(20);
				Frame();
			}
		}

		public static void Execute(string line)
		{
			string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				return;
			string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
			AppMainMenu menu = Find<AppMainMenu>();
			LogicConnector connector = Find<LogicConnector>();
			FmNguiWindow window = FmNguiWindow.Top;
			string[] setArguments = argument.Split(' ', 2);
			int number;

			if (words[0] == "language" && (argument == "de" || argument == "en"))
				FmLocalization.SetLanguage(argument == "en" ? FmLanguage.English : FmLanguage.German);
			else if (words[0] == "wait" && double.TryParse(argument, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double seconds))
				Wait(seconds);
			else if (words[0] == "ok" && window != null)
				window.CloseWindow();
			else if (words[0] == "set" && window is FmNguiAutoMaskWindow dialog && setArguments.Length == 2
					 && int.TryParse(setArguments[0], out number) && dialog.SetValue(number, setArguments[1]))
				return;
			else if (words[0] == "highscore" && window is FmNguiShortResult result)
				result.HighscoreButtonClicked();
			else if (menu != null && !ExecuteInMenu(menu, words[0], argument))
				Console.WriteLine("Not a command here: " + line);
			else if (connector != null && !ExecuteInExercise(connector, words[0], argument))
				Console.WriteLine("Not a command here: " + line);
		}

		static bool ExecuteInMenu(AppMainMenu menu, string command, string argument)
		{
			int id;
			switch (command)
			{
			case "start": menu.RunGameButtonPressed(); return true;
			case "settings": menu.SettingsButtonPressed(); return true;
			case "highscore": menu.HighscoreViewSelected(); return true;
			case "help": menu.HelpButtonPressed(); return true;
			case "logo": menu.LogoPressed(); return true;
			case "header": menu.HeaderClicked(); return true;
			case "esc": FmNguiEscHandler.Escape(); return true;
			case "variation": return int.TryParse(argument, out id) && menu.variationSelection.Select(id);
			}
			return false;
		}

		static bool ExecuteInExercise(LogicConnector connector, string command, string argument)
		{
			switch (command)
			{
			case "start": connector.StartButtonClicked(); return true;
			case "cancel": connector.CancelButtonClicked(); return true;
			case "pause":
			case "resume":
				ActiveComponents().ForEach(component => component.SendMessage("OnApplicationPause", command == "pause"));
				return true;
			case "type":
				FmNguiNumericKeyboard keyboard = Find<FmNguiNumericKeyboard>();
				keyboard.EditString = argument;
				keyboard.Submit();
				return true;
			}
			return false;
		}

		static T Find<T>() where T : Component
		{
			return ActiveComponents().OfType<T>().FirstOrDefault();
		}
	}
}
