/*
 * Runs one training session. It counts the tasks created against the configured target and builds
 * each task at the current level's digit count. For each finished task it first lets the level
 * controller move the level, then stores the result for the final summary. Callers create tasks
 * while ShouldCreateMoreTasks is true, pass each finished result to HandleFinishedTask, and read
 * GetResult at the end.
 */
using LorroMex.GameHelper;

namespace LorroMex
{
	public class AllTasks
	{
		/// <summary>
		/// CreateNextTask needs the current level to be a LevelParameter; the as cast gives null
		/// for any other level type.
		/// </summary>
		LevelParameter MyCurrentLevelParameter 
		{ 
			get { return this.gameLevel.CurrentLevel as LevelParameter; } 
		}
		/// <summary>
		/// Upper limit for level rises; int.MaxValue means no limit until UpdateIngameLevel lowers
		/// it.
		/// </summary>
		int maxLevel;
		ZahlenketteVariation variation;
		GameResultCollection gameResultCollection;	
		FmGameLevel gameLevel;
		GameConfig config;
		int highestSolvedLevel = 0;
		int numTasksToSolve = 0;
		int numCreatedTasks = 0;

		public int NumTasksToSolve
		{
			get { return numTasksToSolve; }
			set { numTasksToSolve = value; }
		}

		public int NumCreatedTasks
		{
			get { return numCreatedTasks; }
			set { numCreatedTasks = value; }
		}

		public bool ShouldCreateMoreTasks
		{
			// With a target of 10, this turns false after the tenth CreateNextTask call.
			get { return this.numCreatedTasks < this.numTasksToSolve ; }
		}

		
		public AllTasks (GameConfig config, ZahlenketteVariation variation, FmGameLevel gameLevel)
		{
			this.config = config;
			this.numTasksToSolve = config.NumTasksToSolve;
			this.maxLevel = int.MaxValue;
			this.variation = variation;
			this.gameLevel = gameLevel;
			this.gameResultCollection = new GameResultCollection();
		}

		public SingleTask CreateNextTask()
		{
			SingleTask nextTask = new SingleTask(variation, MyCurrentLevelParameter.AnzahlZeichen);
			this.numCreatedTasks++;
			return nextTask;
		}

		public void HandleFinishedTask(GameResult gameResult, GameConfig config)
		{
			this.UpdateIngameLevel(gameLevel, gameResult, config);
			gameResultCollection.AddResult(gameResult, gameResult.Points);
		}

		public AggregatedResults GetResult()
		{
			return gameResultCollection.CreateAggregatedResult();
		}

		private void UpdateIngameLevel(FmGameLevel gameLevel, GameResult gameResult, GameConfig config)
		{
			// With auto level adjustment off, the level stays fixed and only the result is
			// recorded.
			if (!config.GetLevelConfig().UseAutoLevelAdjustment)
				return;
			int myCurrentLevel = gameLevel.CurrentLevel.Level;

			if (gameResult.Success && this.highestSolvedLevel < myCurrentLevel)
				this.highestSolvedLevel = myCurrentLevel;
			
			
			gameLevel.SetInGameResult(gameResult.Success);
			int newGameLevel = gameLevel.ComputeNextInGameLevel(config.GetLevelConfig(), false).Level;

			// A rise is cancelled when the player needed learning repetitions for this task.
			if (newGameLevel > myCurrentLevel && gameResult.NumRepeats > 0)
				newGameLevel = myCurrentLevel;
			// Falling from a level above any level solved caps later rises; with 3 solved, a drop
			// from 5 to 4 sets maxLevel to 4.
			if (newGameLevel < myCurrentLevel && myCurrentLevel > this.highestSolvedLevel)
				maxLevel = newGameLevel;
			if (newGameLevel > this.maxLevel)
				newGameLevel = this.maxLevel;
			
			// The second argument is true only when the level actually changed.
			gameLevel.SetCurrentGameLevel(newGameLevel, newGameLevel != myCurrentLevel);
		}
	}
}
