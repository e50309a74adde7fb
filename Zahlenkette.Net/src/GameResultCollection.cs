/*
 * Reduces a session's GameResults to one summary. It averages the digit count, level percent and
 * level, counts failed and successful tasks, and adds up the repeats. The points total loses 10%
 * for each failed task.
 */
using LorroMex.GameHelper;
using LorroMex.Helper;

namespace LorroMex
{
	public class AggregatedResults
	{
		public float AvgLevelPercent { get; set; }

		public float AvgNumCharacters { get; set; }
		
		public float AvgLevel { get; set; }
		
		public int SumErrors { get; set; }

		public int SumCorrect { get; set; }

		public int NumRepeats { get; set; }

		public bool Success 
		{ 
			// With zero errors, the float division gives positive infinity, so the result is true;
			// 10 rounds with 4 errors gives 2.5, also true.
			get { return (float)NumRounds / SumErrors >= 0.5f; }
			
		}

		public int Points { get; set; }

		public int NumRounds { get; set; }
	}
	
	class GameResultCollection : FmGameResultCollection<GameResult>
	{
		internal AggregatedResults CreateAggregatedResult()
		{
			AggregatedResults result = new AggregatedResults();
			result.NumRounds = this.NumResults;
			
			result.AvgNumCharacters = this.Avg<float>(delegate(GameResult gameResult) { return gameResult.NumCharsToLearn; });
			result.SumErrors = this.Sum<int>(delegate(GameResult gameResult) { return gameResult.Success? 0 : 1; });
			result.SumCorrect = this.Sum<int>(delegate(GameResult gameResult) { if (!gameResult.Success) { return 0; } else { return 1; } });
			result.AvgLevelPercent = Avg<float>(delegate(GameResult gameResult) { return gameResult.LevelPercent; });
			result.AvgLevel = Avg<float>(delegate(GameResult gameResult) { return gameResult.Level; });
			result.NumRepeats = Sum<int>(delegate(GameResult gameResult) { return gameResult.NumRepeats; });
			
			// Each failure multiplies the total by 0.9, so 200 points with 2 failures becomes
			// 200*0.9*0.9 = 162.
			float points = this.Points;
			for (int i = 0; i < result.SumErrors; i++)
				points *= 0.9f;
			
			result.Points = (int)points;
			return result;
		}
	}
}
