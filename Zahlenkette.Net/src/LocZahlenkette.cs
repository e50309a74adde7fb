/*
 * Provides the game's user-facing text. Constant holds the lookup keys, and Translated exposes
 * each key as a static property that passes it to FmLocalization.Localize. Other classes read
 * Translated: the config controller, the result summary, LevelParameter.ToString and
 * ZahlenketteVariation. Adding a text means adding a key to Constant and a matching property to
 * Translated.
 */
using LorroMex.Helper.Localization;

namespace LorroMex
{
	public class LocZahlenkette
	{
		/// <summary>
		/// Each getter looks up its text again on every read; nothing is cached here, so callers
		/// get whatever FmLocalization returns at that moment.
		/// </summary>
		public class Translated
		{
			public static string AppName
			{
				get { return FmLocalization.Localize(LocZahlenkette.Constant.AppName); }
			}
			
			public static string HelpDelay
			{
				get { return FmLocalization.Localize(LocZahlenkette.Constant.HelpDelay); }
			}
			
			public static string HintClickStart
			{
				get { return FmLocalization.Localize(LocZahlenkette.Constant.HintClickStart); }
			}
			
			public static string MainSubtitle
			{
				get { return FmLocalization.Localize(LocZahlenkette.Constant.MainSubtitle); }
			}
			
			public static string MenuEntry
			{
				get { return FmLocalization.Localize(LocZahlenkette.Constant.MenuEntry); }
			}
			
			/// <summary>
			/// Title and description of the slider that sets seconds per digit in
			/// ZahlenketteConfigController.
			/// </summary>
			public static string OptDigitPresentationIntervalDescription
			{
				get { return FmLocalization.Localize(LocZahlenkette.Constant.OptDigitPresentationIntervalDescription); }
			}
			
			public static string OptDigitPresentationIntervalTitle
			{
				get { return FmLocalization.Localize(LocZahlenkette.Constant.OptDigitPresentationIntervalTitle); }
			}
			
			public static string OptTimeLimitDescription
			{
				get { return FmLocalization.Localize(LocZahlenkette.Constant.OptTimeLimitDescription); }
			}
			
			public static string OptTimeLimitTitle
			{
				get { return FmLocalization.Localize(LocZahlenkette.Constant.OptTimeLimitTitle); }
			}
			
			/// <summary>
			/// Title and description pairs for the spoken or shown, forward or reverse
			/// combinations; ZahlenketteVariation tells these apart through VoiceOutput and
			/// ReverseOrder.
			/// </summary>
			public static string VarShownForwardDescription
			{
				get { return FmLocalization.Localize(LocZahlenkette.Constant.VarShownForwardDescription); }
			}
			
			public static string VarShownForwardTitle
			{
				get { return FmLocalization.Localize(LocZahlenkette.Constant.VarShownForwardTitle); }
			}
			
			public static string VarShownReverseDescription
			{
				get { return FmLocalization.Localize(LocZahlenkette.Constant.VarShownReverseDescription); }
			}
			
			public static string VarShownReverseTitle
			{
				get { return FmLocalization.Localize(LocZahlenkette.Constant.VarShownReverseTitle); }
			}
			
			public static string VarSpokenForwardDescription
			{
				get { return FmLocalization.Localize(LocZahlenkette.Constant.VarSpokenForwardDescription); }
			}
			
			public static string VarSpokenForwardTitle
			{
				get { return FmLocalization.Localize(LocZahlenkette.Constant.VarSpokenForwardTitle); }
			}
			
			public static string VarSpokenReverseDescription
			{
				get { return FmLocalization.Localize(LocZahlenkette.Constant.VarSpokenReverseDescription); }
			}
			
			public static string VarSpokenReverseTitle
			{
				get { return FmLocalization.Localize(LocZahlenkette.Constant.VarSpokenReverseTitle); }
			}
			
			public static string Achtung
			{
				get { return FmLocalization.Localize(LocZahlenkette.Constant.Achtung); }
			}
			
			/// <summary>
			/// LevelParameter.ToString fills this format with the level percent as {0} and the
			/// digit count as {1}, so translations must use those two placeholders.
			/// </summary>
			public static string LevelFormatString
			{
				get { return FmLocalization.Localize(LocZahlenkette.Constant.LevelFormatString); }
			}
			
			/// <summary>
			/// Label of the average digit count row in the result summary.
			/// </summary>
			public static string NumZiffernAvg
			{
				get { return FmLocalization.Localize(LocZahlenkette.Constant.NumZiffernAvg); }
			}
			
			/// <summary>
			/// Title and description of the tasks-per-session slider.
			/// </summary>
			public static string OptNumTasksToSolveDescription
			{
				get { return FmLocalization.Localize(LocZahlenkette.Constant.OptNumTasksToSolveDescription); }
			}
			
			public static string OptNumTasksToSolveTitle
			{
				get { return FmLocalization.Localize(LocZahlenkette.Constant.OptNumTasksToSolveTitle); }
			}
			
			/// <summary>
			/// ZahlenketteVariation.ShortInputTaskDescription returns one of these two strings,
			/// chosen by ReverseOrder.
			/// </summary>
			public static string VarForwardShortTaskDescription
			{
				get { return FmLocalization.Localize(LocZahlenkette.Constant.VarForwardShortTaskDescription); }
			}
			
			public static string VarReverseShortTaskDescription
			{
				get { return FmLocalization.Localize(LocZahlenkette.Constant.VarReverseShortTaskDescription); }
			}
			
			/// <summary>
			/// ZahlenketteVariation.ShortLearningTaskDescription returns one of these two strings,
			/// chosen by VoiceOutput.
			/// </summary>
			public static string VarListenToVoice
			{
				get { return FmLocalization.Localize(LocZahlenkette.Constant.VarListenToVoice); }
			}
			
			public static string VarWatchTheDigits
			{
				get { return FmLocalization.Localize(LocZahlenkette.Constant.VarWatchTheDigits); }
			}
			
			public static string GivenDigits
			{
				get { return FmLocalization.Localize(LocZahlenkette.Constant.GivenDigits); }
			}
			
			public static string YourInput
			{
				get { return FmLocalization.Localize(LocZahlenkette.Constant.YourInput); }
			}
			
		}
		
		/// <summary>
		/// Lookup keys, all prefixed "App."; changing a value changes which entry
		/// FmLocalization.Localize is asked for.
		/// </summary>
		public class Constant
		{
			public const string AppName = "App.AppName";
			public const string HelpDelay = "App.HelpDelay";
			public const string HintClickStart = "App.HintClickStart";
			public const string MainSubtitle = "App.MainSubtitle";
			public const string MenuEntry = "App.MenuEntry";
			public const string OptDigitPresentationIntervalDescription = "App.OptDigitPresentationIntervalDescription";
			public const string OptDigitPresentationIntervalTitle = "App.OptDigitPresentationIntervalTitle";
			public const string OptTimeLimitDescription = "App.OptTimeLimitDescription";
			public const string OptTimeLimitTitle = "App.OptTimeLimitTitle";
			public const string VarShownForwardDescription = "App.VarShownForwardDescription";
			public const string VarShownForwardTitle = "App.VarShownForwardTitle";
			public const string VarShownReverseDescription = "App.VarShownReverseDescription";
			public const string VarShownReverseTitle = "App.VarShownReverseTitle";
			public const string VarSpokenForwardDescription = "App.VarSpokenForwardDescription";
			public const string VarSpokenForwardTitle = "App.VarSpokenForwardTitle";
			public const string VarSpokenReverseDescription = "App.VarSpokenReverseDescription";
			public const string VarSpokenReverseTitle = "App.VarSpokenReverseTitle";
			public const string Achtung = "App.Achtung";
			public const string LevelFormatString = "App.LevelFormatString";
			public const string NumZiffernAvg = "App.NumZiffernAvg";
			public const string OptNumTasksToSolveDescription = "App.OptNumTasksToSolveDescription";
			public const string OptNumTasksToSolveTitle = "App.OptNumTasksToSolveTitle";
			public const string VarForwardShortTaskDescription = "App.VarForwardShortTaskDescription";
			public const string VarReverseShortTaskDescription = "App.VarReverseShortTaskDescription";
			public const string VarListenToVoice = "App.VarListenToVoice";
			public const string VarWatchTheDigits = "App.VarWatchTheDigits";
			public const string GivenDigits = "App.GivenDigits";
			public const string YourInput = "App.YourInput";
			
		}
	}
}
