/*
 * Builds the end-of-session summary from aggregated results. It shows average level percent, task
 * count, average digit count, errors and repeats, with empty separators between the rows, and ends
 * with a visible separator and the points total.
 */
using LorroMex.Helper;

namespace LorroMex
{
	internal class CreateResultInfoAutoMask
	{
		public static FmAutoMaskCollection Run(AggregatedResults result)
		{
			FmAutoMaskCollection automask = new FmAutoMaskCollection();
			
			automask.AddPercent(LocCommonGame.Translated.LevelAvg, result.AvgLevelPercent, 1);
			automask.AddEmptySeparator();

			automask.AddInt(LocCommonGame.Translated.NumTasks, result.NumRounds);
			automask.AddEmptySeparator();
			automask.AddFloat(LocZahlenkette.Translated.NumZiffernAvg, result.AvgNumCharacters, 1);
			automask.AddEmptySeparator();
			automask.AddInt(LocCommonGame.Translated.NumErrors, result.SumErrors);
			automask.AddEmptySeparator();
			automask.AddInt(LocCommonGame.Translated.NumRepeats, result.NumRepeats);
			automask.AddEmptySeparator();
			// The visible separator sets the points total apart from the statistics above it.
			automask.AddSeparator();
			automask.AddInt(LocCommonGame.Translated.Points, result.Points);
			return automask;
		}
	}
}
