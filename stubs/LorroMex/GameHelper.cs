// Replacement of the vendor's helper library LorroMex.GameHelper (and .Config): game and app definitions,
// the app controller that keeps them with the user's settings and results, levels, result sums, and the
// controllers of the main menu, the settings dialog and the highscore.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Text.Json;
using System.Text.Json.Serialization;
using LorroMex.GameHelper.Config;
using LorroMex.Helper;
using LorroMex.Helper.Localization;

namespace LorroMex.GameHelper.Config
{
	public class FmGameVariation
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
	}

	public class FmResultDescription
	{
		public string FormatString { get; set; }
		public int Index { get; set; }
		public string Name { get; set; }
		public int NumDigits { get; set; }
		public bool ShowInAggregation { get; set; }
		public bool ShowInStatistik { get; set; }
		public bool ShowZeroValues { get; set; }
	}

	public enum EsKognitiveLeistungen
	{
		Arbeitsgedächtnis,
		RäumlichesArbeitsgedächtnis,
		InformationenBearbeitenUndMerken,
		Aufmerksamkeit
	}

	/// <summary>
	/// The level settings every game's dialog starts with, bound to the current user's config.
	/// </summary>
	public static class FmAutoMaskGameConfigStandardControls
	{
		/// <summary>
		/// In a running game the start level no longer applies, so it is offered only outside one.
		/// </summary>
		public static void Create(FmAutoMaskCollection automask, FmLevelParameterCollection levels, bool isInGame)
		{
			FmLevelConfig config = FmAppController.GameConfig.GetLevelConfig();
			if (!isInGame)
			{
				automask.Add(new FmAutoMaskSliderData(LocCommonGame.Translated.OptStartLevelTitle, LocCommonGame.Translated.OptStartLevelDescription,
					0, levels.Count - 1, levels.Count - 1, true,
					delegate { return levels.GetStartLevel(config).Level; },
					delegate (float value) { config.StartLevel = (int)value; },
					delegate (float value) { return levels[(int)value].ToString(); }));
			}
			automask.Add(new FmAutoMaskCheckBoxData(LocCommonGame.Translated.OptAutoLevelTitle, LocCommonGame.Translated.OptAutoLevelDescription,
				delegate { return config.UseAutoLevelAdjustment; },
				delegate (bool value) { config.UseAutoLevelAdjustment = value; }));
			automask.AddSeparator();
		}
	}
}

namespace LorroMex.GameHelper
{
	public interface IFmAppDef
	{
		string AppName { get; }
		string AppNameWithoutSpaces { get; }
		string ConfigFileName { get; }
		bool HasFileAccess { get; }
	}

	public interface IFmGetAppDef
	{
		IFmAppDef GetAppDef();
	}

	public interface IFmGetGameDef
	{
		CsGameDefinition GetGameDef();
	}

	public interface IFmPlatformInitializer
	{
		void ConnectHelperDLLs(IFmAppDef appDefs);
	}

	public class CsGameDefinition
	{
		public string DisplayName { get; set; }
		public string DisplayNameMainMenu { get; set; }
		public int Id { get; set; }
		public string AssemblyName { get; set; }
		public string ConfigClassName { get; set; }
		public string ConfigControlClassName { get; set; }
		public string FileSystemBaseName { get; set; }
		public string GameClassName { get; set; }
		public bool ComputeMaxValue { get; set; }
		public bool HasConfiguration { get; set; }
		public bool HasLevel { get; set; }
		public bool ShowHighScore { get; set; }
		public bool ShowSuccessRate { get; set; }
		public bool PlayLevelChangeFeedback { get; set; }
		public bool UseOnlySuccessfulEntriesForStatistic { get; set; }
		public bool MayAllVariationsBeShownTogether { get; set; }
		public Type GameConfigType { get; set; }
		public Type GameControllerType { get; set; }
		public List<FmResultDescription> ResultsDescriptions { get; set; }
		public List<EsKognitiveLeistungen> KognitiveLeistungen { get; set; }
		public List<FmGameVariation> Variations { get; } = new List<FmGameVariation>();
	}

	/// <summary>
	/// Keeps what the app was started with: the definitions, the current user with the folder, settings and
	/// results that belong to the user, and the chosen variation.
	/// </summary>
	public static class FmAppController
	{
		/// <summary>
		/// Where the users' folders are kept: LORROMEX_DATA, or the local application data folder.
		/// </summary>
		public static string DataDirectory = Environment.GetEnvironmentVariable("LORROMEX_DATA")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LorroMex");

		public static IFmAppDef AppDef { get; private set; }
		public static CsGameDefinition GameDef { get; private set; }
		public static FmGameConfig GameConfig { get; private set; }
		public static FmGameVariation CurrentVariation { get; set; }

		public static string CurrentUser
		{
			get { return Environment.UserName; }
		}

		static string SystemDirectory
		{
			get { return Path.Combine(DataDirectory, GameDef.FileSystemBaseName); }
		}

		static string UserDirectory
		{
			get { return Path.Combine(SystemDirectory, CurrentUser); }
		}

		static string ConfigFilePath
		{
			get { return Path.Combine(UserDirectory, AppDef.ConfigFileName + ".json"); }
		}

		static string ResultFilePath
		{
			get { return Path.Combine(UserDirectory, AppDef.AppNameWithoutSpaces + ".results"); }
		}

		/// <summary>
		/// Loads the texts first, since the game definition takes its names from them; a variation chosen
		/// before is kept.
		/// </summary>
		public static bool InitializeApp(IFmGetAppDef appDefProvider, IFmGetGameDef gameDefProvider, IFmPlatformInitializer platform)
		{
			foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Localization"), "*.txt"))
				FmLocalization.Load(file);
			AppDef = appDefProvider.GetAppDef();
			GameDef = gameDefProvider.GetGameDef();
			platform.ConnectHelperDLLs(AppDef);
			int variationId = CurrentVariation != null ? CurrentVariation.Id : 0;
			CurrentVariation = GameDef.Variations.FirstOrDefault(variation => variation.Id == variationId) ?? GameDef.Variations[0];
			if (AppDef.HasFileAccess && File.Exists(ConfigFilePath))
				GameConfig = (FmGameConfig)JsonSerializer.Deserialize(File.ReadAllText(ConfigFilePath), GameDef.GameConfigType);
			else
				GameConfig = (FmGameConfig)Activator.CreateInstance(GameDef.GameConfigType, CurrentUser, SystemDirectory, UserDirectory);
			FmDebug.Log("{0} started for {1}", AppDef.AppName, CurrentUser);
			return true;
		}

		public static void SaveGameConfig()
		{
			if (!AppDef.HasFileAccess)
				return;
			Directory.CreateDirectory(UserDirectory);
			File.WriteAllText(ConfigFilePath, JsonSerializer.Serialize(GameConfig, GameDef.GameConfigType));
		}

		/// <summary>
		/// Appends one session's values, in the order of the game's result descriptions, for the current variation.
		/// </summary>
		public static void StoreResult(params float[] values)
		{
			if (!AppDef.HasFileAccess)
				return;
			Directory.CreateDirectory(UserDirectory);
			File.AppendAllText(ResultFilePath, string.Join(";", new float[] { CurrentVariation.Id }.Concat(values)
				.Select(value => value.ToString(CultureInfo.InvariantCulture))) + "\n");
		}

		/// <summary>
		/// The stored rows, each the variation's Id followed by the values.
		/// </summary>
		public static List<float[]> LoadResults()
		{
			if (!AppDef.HasFileAccess || !File.Exists(ResultFilePath))
				return new List<float[]>();
			return File.ReadAllLines(ResultFilePath).Where(line => line.Length > 0)
				.Select(line => line.Split(';').Select(value => float.Parse(value, CultureInfo.InvariantCulture)).ToArray()).ToList();
		}

		public static FmHighscoreViewController CreateHighscoreViewController()
		{
			return new FmHighscoreViewController(GameDef, CurrentVariation,
				LoadResults().Where(row => row[0] == CurrentVariation.Id).Select(row => row.Skip(1).ToArray()));
		}
	}

	/// <summary>
	/// The stored results of one variation, best points (the first value) first, formatted as the game's
	/// result descriptions say.
	/// </summary>
	public class FmHighscoreViewController
	{
		public readonly string Title;
		public readonly string Header;
		public readonly List<string> Rows;

		public FmHighscoreViewController(CsGameDefinition gameDef, FmGameVariation variation, IEnumerable<float[]> results)
		{
			List<FmResultDescription> columns = gameDef.ResultsDescriptions.OrderBy(column => column.Index).ToList();
			this.Title = string.Format("{0}: {1}", LocCommonGame.Translated.Highscore, variation.Name);
			this.Header = string.Join(" | ", columns.Select(column => column.Name));
			this.Rows = results.OrderByDescending(row => row[0])
				.Select(row => string.Join(" | ", columns.Select(column => Format(column, row[column.Index])))).ToList();
		}

		static string Format(FmResultDescription column, float value)
		{
			if (value == 0 && !column.ShowZeroValues)
				return string.Empty;
			return string.Format(column.FormatString, Math.Round(value, column.NumDigits));
		}
	}

	public class FmLevelParameter
	{
		internal FmLevelParameterCollection collection;

		public FmLevelParameter(string levelDescription, bool defaultLevel, int anzahlErfolgeBevorAufstieg, int anzahlMisserfolgeBevorAbstieg)
		{
			this.LevelDescription = levelDescription;
			this.IsDefaultLevel = defaultLevel;
			this.AnzahlErfolgeBevorAufstieg = anzahlErfolgeBevorAufstieg;
			this.AnzahlMisserfolgeBevorAbstieg = anzahlMisserfolgeBevorAbstieg;
		}

		public string LevelDescription { get; private set; }
		public bool IsDefaultLevel { get; private set; }
		public int AnzahlErfolgeBevorAufstieg { get; private set; }
		public int AnzahlMisserfolgeBevorAbstieg { get; private set; }

		/// <summary>
		/// The index in the collection.
		/// </summary>
		public int Level { get; internal set; }

		/// <summary>
		/// The level's share of the collection, 100 for the highest.
		/// </summary>
		public float LevelPercent
		{
			get { return (Level + 1) * 100.0f / collection.Count; }
		}
	}

	public class FmLevelParameterCollection : Collection<FmLevelParameter>
	{
		protected override void InsertItem(int index, FmLevelParameter item)
		{
			item.collection = this;
			base.InsertItem(index, item);
			for (int i = 0; i < Count; i++)
				this[i].Level = i;
		}

		/// <summary>
		/// The config's start level, or else the level flagged as default.
		/// </summary>
		public FmLevelParameter GetStartLevel(FmLevelConfig config)
		{
			if (config.StartLevel >= 0 && config.StartLevel < Count)
				return this[config.StartLevel];
			return this.FirstOrDefault(level => level.IsDefaultLevel) ?? this[0];
		}
	}

	public class FmLevelConfig
	{
		/// <summary>
		/// -1 starts at the default level.
		/// </summary>
		public int StartLevel { get; set; } = -1;
		public bool UseAutoLevelAdjustment { get; set; } = true;
		public bool IsMaxLevelLimited { get; set; }
		public int MaxLevel { get; set; }
	}

	/// <summary>
	/// The current level within a collection, with the counts of consecutive successes and failures.
	/// </summary>
	public class FmGameLevel
	{
		readonly FmLevelParameterCollection levels;
		int currentLevel;
		int numSuccesses;
		int numFailures;

		public FmGameLevel(FmLevelParameterCollection levels, FmLevelConfig config)
		{
			this.levels = levels;
			this.currentLevel = levels.GetStartLevel(config).Level;
		}

		public FmLevelParameter CurrentLevel
		{
			get { return levels[currentLevel]; }
		}

		public void SetInGameResult(bool success)
		{
			numSuccesses = success ? numSuccesses + 1 : 0;
			numFailures = success ? 0 : numFailures + 1;
		}

		/// <summary>
		/// One up after the current level's successes, one down after its failures, within the collection
		/// and, unless ignoreMaxLevel, the config's level limit.
		/// </summary>
		public FmLevelParameter ComputeNextInGameLevel(FmLevelConfig config, bool ignoreMaxLevel)
		{
			int next = currentLevel;
			if (numSuccesses >= CurrentLevel.AnzahlErfolgeBevorAufstieg)
				next++;
			else if (numFailures >= CurrentLevel.AnzahlMisserfolgeBevorAbstieg)
				next--;
			int top = levels.Count - 1;
			if (config.IsMaxLevelLimited && !ignoreMaxLevel)
				top = Math.Min(top, config.MaxLevel);
			return levels[Math.Max(0, Math.Min(next, top))];
		}

		public void SetCurrentGameLevel(int level, bool resetCounts)
		{
			currentLevel = level;
			if (resetCounts)
				numSuccesses = numFailures = 0;
		}
	}

	/// <summary>
	/// A game's settings, stored per user as JSON by the app controller.
	/// </summary>
	public class FmGameConfig
	{
		public FmLevelConfig LevelConfig { get; set; } = new FmLevelConfig();

		[JsonIgnore]
		public bool IsMaxLevelLimited
		{
			get { return LevelConfig.IsMaxLevelLimited; }
			set { LevelConfig.IsMaxLevelLimited = value; }
		}

		[JsonIgnore]
		public int MaxLevel
		{
			get { return LevelConfig.MaxLevel; }
			set { LevelConfig.MaxLevel = value; }
		}

		public FmGameConfig()
		{
		}

		/// <summary>
		/// The names and folders are the app controller's to use; the config keeps only its values.
		/// </summary>
		public FmGameConfig(string configName, string systemDirectory)
		{
		}

		public FmGameConfig(string configName, string userId, string systemDirectory, string userDirectory)
		{
		}

		public FmLevelConfig GetLevelConfig()
		{
			return LevelConfig;
		}
	}

	public class FmGameResults
	{
		/// <summary>
		/// The points multiplied n times by factor.
		/// </summary>
		public static float MultiplyPoints(float points, int n, float factor)
		{
			return points * MathF.Pow(factor, n);
		}
	}

	public class FmGameResultCollection<T>
	{
		readonly List<T> results = new List<T>();
		int points;

		public void AddResult(T result, int points)
		{
			results.Add(result);
			this.points += points;
		}

		public int NumResults
		{
			get { return results.Count; }
		}

		public int Points
		{
			get { return points; }
		}

		public TValue Sum<TValue>(Func<T, TValue> value) where TValue : INumber<TValue>
		{
			TValue sum = TValue.Zero;
			foreach (T result in results)
				sum += value(result);
			return sum;
		}

		/// <summary>
		/// 0 for no results.
		/// </summary>
		public TValue Avg<TValue>(Func<T, TValue> value) where TValue : INumber<TValue>
		{
			return results.Count == 0 ? TValue.Zero : Sum(value) / TValue.CreateChecked(results.Count);
		}
	}

	public interface IFmShowAutoMaskWindow
	{
		void ShowAutoMaskWindow(bool fullscreen, string title, FmAutoMaskCollection itemCollection, Callback callback);
	}

	public enum EFmFeedbackType
	{
		Positive,
		Negative
	}

	public interface IFmGameView
	{
		void BackToMainMenu();
		void LevelChanged(FmLevelParameter level);
		void SetLevelChangeVisualisationFlag(bool visualizeLevelChanges);
		void ShowHighscore(FmHighscoreViewController controller, Callback callback);
		void ShowResults(int points, FmAutoMaskCollection itemCollection);
		void ShowTextFeedback(EFmFeedbackType feedbackType, string format, params object[] msgParams);
		void HideTextFeedback();
		void ShowInfoMessage(string text);
		void HideInfoMessage();
	}

	/// <summary>
	/// What the session result window calls back.
	/// </summary>
	public interface IFmGameController
	{
		void RequestHighScoreView();
	}

	public enum EFmMainMenuControls
	{
		None,
		Help,
		Highscore,
		Settings,
		VariationSelection,
		UserSelection
	}

	public interface IFmMainMenuView : IFmShowAutoMaskWindow
	{
		void StartGame();
		void CloseMainMenuView();
		void ShowHighscore(FmHighscoreViewController highscoreController);
		void ShowTooltip(EFmMainMenuControls control, string msg, Callback destroyCallback, int timeLimit);
		bool ControlExists(EFmMainMenuControls control);
		void CloseTooltip();
	}

	/// <summary>
	/// Initializes the app when the menu is made; a user with no stored result gets a hint at the variation
	/// selection, closed when a variation is chosen or the game starts.
	/// </summary>
	public abstract class FmMainMenuController
	{
		const int HintTimeLimit = 30;
		protected readonly IFmMainMenuView view;

		protected FmMainMenuController(IFmMainMenuView view)
		{
			this.view = view;
			InitializeApp();
			if (FmAppController.LoadResults().Count == 0 && view.ControlExists(EFmMainMenuControls.VariationSelection))
				view.ShowTooltip(EFmMainMenuControls.VariationSelection, LocCommonGame.Translated.HintChooseVariation, null, HintTimeLimit);
		}

		public abstract void InitializeApp();

		public abstract FmGameConfigWindowController GetGameConfigWindowController();

		public void RequestVariationChanged(FmGameVariation variation)
		{
			FmAppController.CurrentVariation = variation;
			view.CloseTooltip();
		}

		public void RequestConfigView()
		{
			GetGameConfigWindowController().ShowConfigWindow(view);
		}

		public void RequestHighScoreView()
		{
			view.ShowHighscore(FmAppController.CreateHighscoreViewController());
		}

		public void RequestStartGame()
		{
			view.CloseTooltip();
			view.StartGame();
		}

		public void RequestCanceling()
		{
			view.CloseMainMenuView();
		}
	}

	/// <summary>
	/// Shows the game's settings dialog for the current user's config and stores the config when it closes.
	/// </summary>
	public abstract class FmGameConfigWindowController
	{
		protected abstract FmAutoMaskCollection CreateConfigAutoMask(FmGameConfig config);

		public void ShowConfigWindow(IFmShowAutoMaskWindow view)
		{
			view.ShowAutoMaskWindow(false, LocCommon.Translated.Settings, CreateConfigAutoMask(FmAppController.GameConfig), FmAppController.SaveGameConfig);
		}
	}
}
