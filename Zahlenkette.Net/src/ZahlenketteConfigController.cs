/*
 * Builds the options window. It starts with the shared standard controls for the level table, then
 * adds a slider for seconds per digit and one for tasks per session. Both sliders read and write
 * the GameConfig directly through delegates.
 */
using LorroMex.GameHelper;
using LorroMex.GameHelper.Config;
using LorroMex.Helper;
using LorroMex.Helper.Localization;

namespace LorroMex
{
	public class ZahlenketteConfigController : FmGameConfigWindowController
	{
		protected override FmAutoMaskCollection CreateConfigAutoMask(FmGameConfig config)
		{
			FmAutoMaskCollection automask;

			// The slider delegates dereference myConfig, so the config passed in must be a
			// GameConfig; the as cast gives null for any other type.
			GameConfig myConfig = config as GameConfig;
			
			automask = new FmAutoMaskCollection();
			FmAutoMaskGameConfigStandardControls.Create(automask, LevelParameter.GetAllLevel(), false);
			
			// The range is 1.0 to MaxCharPresentationInterval; the label shows one decimal, so 1.5
			// appears as "1.5" followed by the short seconds unit.
			automask.Add(new FmAutoMaskSliderData(
				LocZahlenkette.Translated.OptDigitPresentationIntervalTitle,
				LocZahlenkette.Translated.OptDigitPresentationIntervalDescription,
				1.0f,
				GameConfig.MaxCharPresentationInterval,
				20,
				false,
				delegate { return myConfig.CharPresentationInterval; },
				delegate (float value) { myConfig.CharPresentationInterval = value; },
				delegate (float value) { return string.Format("{0:f1} {1}", value, LocCommon.Translated.SecondsShort); }));

			automask.AddSeparator();
				
			FmDebug.LogMethod(true, "Anzahl zu lösender Aufgaben: {0}", myConfig.NumTasksToSolve);
			// The range is 5 to 20 tasks; the setter truncates, so a value of 7.9 is stored as 7.
			automask.Add(new FmAutoMaskSliderData(
				LocZahlenkette.Translated.OptNumTasksToSolveTitle,
				LocZahlenkette.Translated.OptNumTasksToSolveDescription,
				5.0f,
				20.0f,
				0,
				false,
				delegate { return myConfig.NumTasksToSolve; },
				delegate (float value) { myConfig.NumTasksToSolve = (int)value; },
				delegate (float value) { return string.Format("{0} {1}", value, LocCommonGame.Translated.Tasks); }));
				
				automask.AddSeparator();
			
				return automask;
		}

	}
}
