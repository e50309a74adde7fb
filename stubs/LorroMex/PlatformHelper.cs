// Replacement of the vendor's LorroMex.PlatformHelper: the NGUI widgets as plain stand-ins that keep what
// they show in labels of the scene (the player prints them) and take the player's commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LorroMex.GameHelper;
using LorroMex.GameHelper.Config;
using LorroMex.Helper;
using UnityEngine;

namespace LorroMex.PlatformHelper.Tweening
{
	/// <summary>
	/// Stand-in: there is no animation; the popup is simply shown.
	/// </summary>
	public static class TweenPopupAnimation
	{
		public static void AnimateOpening(GameObject popup)
		{
			popup.SetActive(true);
		}
	}
}

namespace LorroMex.PlatformHelper
{
	public static class ConnectHelperDLLsToUnity
	{
		internal static IFmAppDef AppDef;

		public static void Connect(IFmAppDef appDef)
		{
			AppDef = appDef;
		}
	}

	/// <summary>
	/// The help page that ships with the program, Help/(app name).html beside it.
	/// </summary>
	public static class HelpFilePath
	{
		public static string Get()
		{
			return new Uri(Path.Combine(AppContext.BaseDirectory, "Help", ConnectHelperDLLsToUnity.AppDef.AppNameWithoutSpaces + ".html")).AbsoluteUri;
		}
	}

	public static class FmGameObject
	{
		/// <summary>
		/// The first active object of that name in the loaded scene, or null.
		/// </summary>
		public static GameObject FindGameObjectInScene(string name)
		{
			return GameObject.Scene.SelectMany(root => root.SelfAndDescendants()).FirstOrDefault(item => item.name == name && item.activeInHierarchy);
		}

		public static GameObject FindInChildren(GameObject root, string name)
		{
			return root.SelfAndDescendants().FirstOrDefault(item => item.name == name);
		}

		public static void SetActive(Component component, bool active)
		{
			if (component != null)
				component.gameObject.SetActive(active);
		}

		public static void SetActive(GameObject gameObject, bool active)
		{
			if (gameObject != null)
				gameObject.SetActive(active);
		}

		/// <summary>
		/// The label of that object, made when it has none.
		/// </summary>
		internal static UILabel Label(GameObject gameObject)
		{
			return gameObject.GetComponent<UILabel>() ?? gameObject.AddComponent<UILabel>();
		}
	}

	/// <summary>
	/// The prefabs by name; the player registers how each is built.
	/// </summary>
	public static class FmLoadPrefab
	{
		public static readonly Dictionary<string, Func<GameObject>> Prefabs = new Dictionary<string, Func<GameObject>>();

		public static GameObject LoadPrefab(string prefabId)
		{
			Func<GameObject> build;
			return Prefabs.TryGetValue(prefabId, out build) ? build() : null;
		}
	}

	public static class FmUILabel
	{
		public static void SetText(GameObject root, string labelName, string text)
		{
			FmGameObject.Label(FmGameObject.FindInChildren(root, labelName)).text = text;
		}
	}

	public static class FmUnityColor
	{
		/// <summary>
		/// NGUI's colour prefix, e.g. [6da748].
		/// </summary>
		public static string ToNguiHex(int r, int g, int b)
		{
			return string.Format("[{0:x2}{1:x2}{2:x2}]", r, g, b);
		}
	}

	/// <summary>
	/// A popup window with a title and a text; the open ones are kept in the order opened, the last on top.
	/// </summary>
	public class FmNguiWindow : MonoBehaviour
	{
		public static readonly List<FmNguiWindow> OpenWindows = new List<FmNguiWindow>();
		Callback closed;

		public static FmNguiWindow Top
		{
			get { return OpenWindows.LastOrDefault(); }
		}

		protected static T Open<T>(string name, string title, string text, Callback closed) where T : FmNguiWindow, new()
		{
			GameObject root = new GameObject(name);
			T window = root.AddComponent<T>();
			window.closed = closed;
			FmGameObject.Label(new GameObject("Title", root)).text = title;
			FmGameObject.Label(new GameObject("Text", root)).text = text;
			OpenWindows.Add(window);
			return window;
		}

		protected void SetText(string text)
		{
			FmUILabel.SetText(gameObject, "Text", text);
		}

		public void CloseWindow()
		{
			GameObject.Destroy(gameObject);
		}

		void OnDestroy()
		{
			OpenWindows.Remove(this);
			if (closed != null)
				closed();
		}

		protected static void CloseAll<T>() where T : FmNguiWindow
		{
			OpenWindows.OfType<T>().ToList().ForEach(window => window.CloseWindow());
		}
	}

	public class FmNguiInfoBox : FmNguiWindow
	{
		public static void ShowInfoBox(string title, string text)
		{
			Open<FmNguiInfoBox>("InfoBox", title, text, null);
		}

		public static void CloseAll()
		{
			CloseAll<FmNguiInfoBox>();
		}
	}

	/// <summary>
	/// A generated dialog; the player's "set N VALUE" goes to its Nth editable item.
	/// </summary>
	public class FmNguiAutoMaskWindow : FmNguiWindow
	{
		FmAutoMaskCollection items;

		public static void Create(bool fullscreen, string title, FmAutoMaskCollection items, Callback callback)
		{
			Open<FmNguiAutoMaskWindow>("AutoMaskWindow", title, items.GetText(), callback).items = items;
		}

		public bool SetValue(int number, string value)
		{
			FmAutoMaskItem item = items.GetEditableItem(number);
			if (item == null || !item.SetValue(value))
				return false;
			SetText(items.GetText());
			return true;
		}
	}

	/// <summary>
	/// The session result; its highscore button goes to the game controller.
	/// </summary>
	public class FmNguiShortResult : FmNguiWindow
	{
		IFmGameController controller;

		public static void Show(int points, FmAutoMaskCollection items, IFmGameController controller)
		{
			Open<FmNguiShortResult>("ShortResult", string.Format("{0}: {1}", LocCommonGame.Translated.Points, points), items.GetText(), null).controller = controller;
		}

		public static void Close()
		{
			CloseAll<FmNguiShortResult>();
		}

		public void HighscoreButtonClicked()
		{
			controller.RequestHighScoreView();
		}
	}

	public class FmNguiHighscore : FmNguiWindow
	{
		public static void ShowHighscore(FmHighscoreViewController controller, Callback callback)
		{
			Open<FmNguiHighscore>("Highscore", controller.Title, string.Join("\n", new[] { controller.Header }.Concat(controller.Rows)), callback);
		}
	}

	public class FmNguiLogfileView : FmNguiWindow
	{
		public static void ShowLogfile()
		{
			Open<FmNguiLogfileView>("Logfile", "Log", string.Join("\n", FmDebug.Lines.Skip(Math.Max(0, FmDebug.Lines.Count - 20))), null);
		}
	}

	public static class FmNguiFeedbackMessage
	{
		public static void Show(EFmFeedbackType feedbackType, string text)
		{
			Close();
			FmGameObject.Label(new GameObject("Feedback")).text = string.Format("({0}) {1}", feedbackType, text);
		}

		public static void Close()
		{
			GameObject shown = FmGameObject.FindGameObjectInScene("Feedback");
			if (shown != null)
				GameObject.Destroy(shown);
		}
	}

	/// <summary>
	/// A hint bubble at a control, or in place of the logo when global; it closes by itself after timeLimit
	/// seconds (0: never).
	/// </summary>
	public class FmNguiSpeechBubble : MonoBehaviour
	{
		static readonly List<FmNguiSpeechBubble> bubbles = new List<FmNguiSpeechBubble>();
		readonly System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
		Callback destroyCallback;
		int timeLimit;

		public static void Show(Transform target, string msg, Callback destroyCallback, int timeLimit, bool global)
		{
			GameObject bubble = new GameObject(global ? "GlobalSpeechBubble" : "SpeechBubble", global ? null : target.gameObject);
			FmGameObject.Label(bubble).text = msg;
			FmNguiSpeechBubble component = bubble.AddComponent<FmNguiSpeechBubble>();
			component.destroyCallback = destroyCallback;
			component.timeLimit = timeLimit;
			bubbles.Add(component);
		}

		public static void CloseAllSpeechBubbles()
		{
			bubbles.ToList().ForEach(bubble => GameObject.Destroy(bubble.gameObject));
		}

		void FixedUpdate()
		{
			if (timeLimit > 0 && watch.Elapsed.TotalSeconds >= timeLimit)
				GameObject.Destroy(gameObject);
		}

		void OnDestroy()
		{
			bubbles.Remove(this);
			if (destroyCallback != null)
				destroyCallback();
		}
	}

	/// <summary>
	/// The Esc key: the handler of the last registered object that is still active.
	/// </summary>
	public static class FmNguiEscHandler
	{
		static readonly List<KeyValuePair<GameObject, Action>> handlers = new List<KeyValuePair<GameObject, Action>>();

		public static void Register(GameObject owner, Action handler)
		{
			handlers.Add(new KeyValuePair<GameObject, Action>(owner, handler));
		}

		public static void Escape()
		{
			handlers.RemoveAll(handler => handler.Key.destroyed);
			KeyValuePair<GameObject, Action> active = handlers.LastOrDefault(handler => handler.Key.activeInHierarchy);
			if (active.Value != null)
				active.Value();
		}
	}

	public class FmNguiAnwenderauswahl : MonoBehaviour
	{
		public void UpdateCurrentUser()
		{
			FmGameObject.Label(gameObject).text = FmAppController.CurrentUser;
		}
	}

	/// <summary>
	/// Lists the game's variations by Id, the current one marked.
	/// </summary>
	public class FmNguiVariationSelection : MonoBehaviour
	{
		public Action<FmGameVariation> VariationChanged;

		void Start()
		{
			Show();
		}

		public bool Select(int id)
		{
			FmGameVariation variation = FmAppController.GameDef.Variations.FirstOrDefault(item => item.Id == id);
			if (variation == null)
				return false;
			if (VariationChanged != null)
				VariationChanged(variation);
			Show();
			return true;
		}

		void Show()
		{
			FmGameObject.Label(gameObject).text = string.Join("\n", FmAppController.GameDef.Variations.Select(variation =>
				string.Format("{0} {1} {2}", variation == FmAppController.CurrentVariation ? ">" : " ", variation.Id, variation.Name)));
		}
	}

	/// <summary>
	/// The keypad: what is typed is EditString; Submit sends it to functionName of the eventReceiver, as the
	/// scene wires it.
	/// </summary>
	public class FmNguiNumericKeyboard : MonoBehaviour
	{
		public GameObject eventReceiver;
		public string functionName = "InputFinished";

		public string EditString
		{
			get { return FmGameObject.Label(gameObject).text; }
			set { FmGameObject.Label(gameObject).text = value; }
		}

		public void Submit()
		{
			eventReceiver.SendMessage(functionName, EditString);
		}
	}

	/// <summary>
	/// Shows the level; with the visualisation flag a change is marked with an arrow.
	/// </summary>
	public class FmNguiLevelView : MonoBehaviour
	{
		bool visualizeLevelChanges;
		FmLevelParameter shownLevel;

		public void SetLevelChangeVisualisationFlag(bool visualizeLevelChanges)
		{
			this.visualizeLevelChanges = visualizeLevelChanges;
		}

		public void LevelChanged(FmLevelParameter level)
		{
			string mark = string.Empty;
			if (visualizeLevelChanges && shownLevel != null && shownLevel.Level != level.Level)
				mark = shownLevel.Level < level.Level ? " ^" : " v";
			FmGameObject.Label(gameObject).text = level.ToString() + mark;
			shownLevel = level;
		}
	}
}
