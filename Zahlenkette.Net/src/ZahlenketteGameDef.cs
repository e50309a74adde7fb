using System;
using System.Collections.Generic;
using LorroMex.GameHelper;
using LorroMex.GameHelper.Config;

namespace LorroMex
{
	/// <summary>
	/// Registers the digit-chain exercise with the host; the class names and assembly name here
	/// must match the actual types, because they are given as strings.
	/// </summary>
	public class ZahlenketteGameDef : CsGameDefinition
	{
		public ZahlenketteGameDef()
		{
			DisplayName = LocZahlenkette.Translated.AppName;
			DisplayNameMainMenu = LocZahlenkette.Translated.MenuEntry;
			Id = 203;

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

            // Each result Index is the column position, so the four entries must stay at 0 to 3
            // and keep their meaning for points, tasks, errors and repeats.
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

            // The task count is aggregated but kept out of the statistics view, unlike the other
            // three columns.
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


			FmGameVariation varLini1;
			FmGameVariation varLini2;
			FmGameVariation varLini3;
			FmGameVariation varLini4;

			// The four variations are built in a different order from how they are added, so the
			// Ids, not the construction order, fix their identity.
			varLini3 = new FmGameVariation();
			varLini4 = new FmGameVariation();

			varLini1 = new FmGameVariation();
			// Ids 0 and 1 are the spoken variants and 2 and 3 the shown ones, with the reverse
			// variant always odd; stored results refer to these Ids.
			varLini1.Id = 0;
			varLini1.Name = LocZahlenkette.Translated.VarSpokenForwardTitle;
			varLini1.Description = LocZahlenkette.Translated.VarSpokenForwardDescription;

			varLini2 = new FmGameVariation();
			varLini2.Id = 1;
			varLini2.Name = LocZahlenkette.Translated.VarSpokenReverseTitle;
			varLini2.Description = LocZahlenkette.Translated.VarSpokenReverseDescription;

			varLini3.Id = 2;
			varLini3.Name = LocZahlenkette.Translated.VarShownForwardTitle;
			varLini3.Description = LocZahlenkette.Translated.VarShownForwardDescription;

			varLini4.Id = 3;
			varLini4.Name = LocZahlenkette.Translated.VarShownReverseTitle;
			varLini4.Description = LocZahlenkette.Translated.VarShownReverseDescription;

			// The list is filled in Id order, so position and Id agree.
			Variations.Add(varLini1);
			Variations.Add(varLini2);
			Variations.Add(varLini3);
			Variations.Add(varLini4);
		}
	}
}
