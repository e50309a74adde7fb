// Replacement of the common texts of the vendor's helper libraries (LocCommon, LocCommonGame); the texts
// are in LocCommon.txt beside this file.
using LorroMex.Helper.Localization;

namespace LorroMex
{
	public class LocCommon
	{
		public class Translated
		{
			public static string ButtonStart { get { return FmLocalization.Localize("Common.ButtonStart"); } }
			public static string ButtonContinue { get { return FmLocalization.Localize("Common.ButtonContinue"); } }
			public static string SecondsShort { get { return FmLocalization.Localize("Common.SecondsShort"); } }
			public static string Settings { get { return FmLocalization.Localize("Common.Settings"); } }
			public static string Yes { get { return FmLocalization.Localize("Common.Yes"); } }
			public static string No { get { return FmLocalization.Localize("Common.No"); } }
		}
	}

	public class LocCommonGame
	{
		public class Translated
		{
			public static string LevelAvg { get { return FmLocalization.Localize("Game.LevelAvg"); } }
			public static string NumTasks { get { return FmLocalization.Localize("Game.NumTasks"); } }
			public static string NumErrors { get { return FmLocalization.Localize("Game.NumErrors"); } }
			public static string NumRepeats { get { return FmLocalization.Localize("Game.NumRepeats"); } }
			public static string Points { get { return FmLocalization.Localize("Game.Points"); } }
			public static string Tasks { get { return FmLocalization.Localize("Game.Tasks"); } }
			public static string GameDefPointFormatstring { get { return FmLocalization.Localize("Game.GameDefPointFormatstring"); } }
			public static string GameDefPointTitle { get { return FmLocalization.Localize("Game.GameDefPointTitle"); } }
			public static string GameDefNumTasksFormatstring { get { return FmLocalization.Localize("Game.GameDefNumTasksFormatstring"); } }
			public static string GameDefNumTasksTitle { get { return FmLocalization.Localize("Game.GameDefNumTasksTitle"); } }
			public static string GameDefNumErrorFormatstring { get { return FmLocalization.Localize("Game.GameDefNumErrorFormatstring"); } }
			public static string GameDefNumErrorTitle { get { return FmLocalization.Localize("Game.GameDefNumErrorTitle"); } }
			public static string GameDefNumRepeatsFormatstring { get { return FmLocalization.Localize("Game.GameDefNumRepeatsFormatstring"); } }
			public static string GameDefNumRepeatsTitle { get { return FmLocalization.Localize("Game.GameDefNumRepeatsTitle"); } }
			public static string TrainingConsistsOfNumTasksFormatstring { get { return FmLocalization.Localize("Game.TrainingConsistsOfNumTasksFormatstring"); } }
			public static string Repeat { get { return FmLocalization.Localize("Game.Repeat"); } }
			public static string TheTask { get { return FmLocalization.Localize("Game.TheTask"); } }
			public static string LevelUpFormatstring { get { return FmLocalization.Localize("Game.LevelUpFormatstring"); } }
			public static string LevelDownFormatstring { get { return FmLocalization.Localize("Game.LevelDownFormatstring"); } }
			public static string HintChooseVariation { get { return FmLocalization.Localize("Game.HintChooseVariation"); } }
			public static string Highscore { get { return FmLocalization.Localize("Game.Highscore"); } }
			public static string OptStartLevelTitle { get { return FmLocalization.Localize("Game.OptStartLevelTitle"); } }
			public static string OptStartLevelDescription { get { return FmLocalization.Localize("Game.OptStartLevelDescription"); } }
			public static string OptAutoLevelTitle { get { return FmLocalization.Localize("Game.OptAutoLevelTitle"); } }
			public static string OptAutoLevelDescription { get { return FmLocalization.Localize("Game.OptAutoLevelDescription"); } }
		}
	}
}
