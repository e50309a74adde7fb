/*
 * Builds the static description of the Zahlenkette game for the hosting framework. It sets the
 * display names and Id, the assembly and class names together with matching Type objects for the
 * config and controller, a set of boolean feature flags, four result columns, four trained
 * cognitive abilities and four play variations. All of this happens in the constructor, and the
 * object holds only data.
 */
using System;
using System.Collections.Generic;
using LorroMex.GameHelper;
using LorroMex.GameHelper.Config;

namespace LorroMex
{
	public class ZahlenketteGameDef : CsGameDefinition
	{
		public ZahlenketteGameDef()
		{
			// Both names are read from the localisation table at construction, so they take the
			// language active at that moment.
			DisplayName = LocZahlenkette.Translated.AppName;
			DisplayNameMainMenu = LocZahlenkette.Translated.MenuEntry;
			Id = 203;

			// The config and controller classes appear twice, as name strings here and as Type
			// objects below, so renaming either class means updating both places to keep them on
			// the same type.
			AssemblyName = "Zahlenkette.Net.dll";
			ConfigClassName = "LorroMex.GameConfig";
			ConfigControlClassName = "LorroMex.ZahlenketteConfigController";
			FileSystemBaseName = "Zahlenkette";
			GameClassName = "LorroMex.ZahlenketteGameController";

			ComputeMaxValue = false;
			HasConfiguration = true;
			HasLevel = true;
			ShowHighScore = true;
			ShowSuccessRate = false;
            PlayLevelChangeFeedback = true;
            UseOnlySuccessfulEntriesForStatistic = false;
            MayAllVariationsBeShownTogether = false;

            GameConfigType = typeof(GameConfig);
            GameControllerType = typeof(ZahlenketteGameController);

            // A fresh list replaces any earlier value, and its four entries get Index 0 to 3 in
            // the order added: points, number of tasks, number of errors, number of repeats.
            ResultsDescriptions = new List<FmResultDescription>();

            ResultsDescriptions.Add(new FmResultDescription
            {
                FormatString = LocCommonGame.Translated.GameDefPointFormatstring,
                Index = 0,
                Name = LocCommonGame.Translated.GameDefPointTitle,
                NumDigits = 0,
                ShowInAggregation = true,
                ShowInStatistik = true,
                ShowZeroValues = true
            });

            // The task count is aggregated like the other three results, but it is the only one
            // with ShowInStatistik set to false.
            ResultsDescriptions.Add(new FmResultDescription
            {
                FormatString = LocCommonGame.Translated.GameDefNumTasksFormatstring,
                Index = 1,
                Name = LocCommonGame.Translated.GameDefNumTasksTitle,
                NumDigits = 0,
                ShowInAggregation = true,
                ShowInStatistik = false,
                ShowZeroValues = true
            });

            ResultsDescriptions.Add(new FmResultDescription
            {
                FormatString = LocCommonGame.Translated.GameDefNumErrorFormatstring,
                Index = 2,
                Name = LocCommonGame.Translated.GameDefNumErrorTitle,
                NumDigits = 0,
                ShowInAggregation = true,
                ShowInStatistik = true,
                ShowZeroValues = true
            });
            ResultsDescriptions.Add(new FmResultDescription
            {
                FormatString = LocCommonGame.Translated.GameDefNumRepeatsFormatstring,
                Index = 3,
                Name = LocCommonGame.Translated.GameDefNumRepeatsTitle,
                NumDigits = 0,
                ShowInAggregation = true,
                ShowInStatistik = true,
                ShowZeroValues = true
            });


			KognitiveLeistungen = new List<EsKognitiveLeistungen>();
			KognitiveLeistungen.Add(EsKognitiveLeistungen.Arbeitsgedächtnis);
            KognitiveLeistungen.Add(EsKognitiveLeistungen.RäumlichesArbeitsgedächtnis);
            KognitiveLeistungen.Add(EsKognitiveLeistungen.InformationenBearbeitenUndMerken);
            KognitiveLeistungen.Add(EsKognitiveLeistungen.Aufmerksamkeit);


			FmGameVariation varSpokenForward;
			FmGameVariation varSpokenReverse;
			FmGameVariation varShownForward;
			FmGameVariation varShownReverse;

			// The two shown variations are created up front, and the spoken ones are created where
			// their fields are first set, which still gives four separate objects.
			varShownForward = new FmGameVariation();
			varShownReverse = new FmGameVariation();

			varSpokenForward = new FmGameVariation();
			varSpokenForward.Id = 0;
			varSpokenForward.Name = LocZahlenkette.Translated.VarSpokenForwardTitle;
			varSpokenForward.Description = LocZahlenkette.Translated.VarSpokenForwardDescription;

			varSpokenReverse = new FmGameVariation();
			varSpokenReverse.Id = 1;
			varSpokenReverse.Name = LocZahlenkette.Translated.VarSpokenReverseTitle;
			varSpokenReverse.Description = LocZahlenkette.Translated.VarSpokenReverseDescription;

			varShownForward.Id = 2;
			varShownForward.Name = LocZahlenkette.Translated.VarShownForwardTitle;
			varShownForward.Description = LocZahlenkette.Translated.VarShownForwardDescription;

			varShownReverse.Id = 3;
			varShownReverse.Name = LocZahlenkette.Translated.VarShownReverseTitle;
			varShownReverse.Description = LocZahlenkette.Translated.VarShownReverseDescription;

			// Variations are added in Id order: spoken forward 0, spoken reverse 1, shown forward
			// 2, shown reverse 3. The list is not created here, so these Add calls rely on the
			// base type having initialised it.
			Variations.Add(varSpokenForward);
			Variations.Add(varSpokenReverse);
			Variations.Add(varShownForward);
			Variations.Add(varShownReverse);
		}
	}
}
