/*
 * Drives one session of digit chains through a small state machine whose state lives in gameState
 * and is mirrored to the view. The start button creates the task set and each task.
 * StartPresentation schedules PresentNextChar on the global stopwatches, and each call schedules
 * the next until the task reports the presentation completed, which opens EnterSolution.
 * RequestSolutionEntered checks the answer and either sends the view to Correction for one replay
 * or passes the result to FinishTask. FinishTask updates the level and the remaining rounds, then
 * either waits in Brave for the next task or ends the rounds and stores the session result.
 */
using System.Collections.Generic;
using LorroMex.GameHelper;
using LorroMex.Helper;

namespace LorroMex
{
	/// <summary>
	/// Runs the exercise: presents each task digit by digit on the global stopwatches, checks the answer and
	/// leads the view through the states of a session.
	/// </summary>
	public class ZahlenketteGameController : IFmGameController
	{
		IZahlenketteView view;
		GameConfig config;
		ZahlenketteVariation variation;
		FmGameLevel gameLevel;
		AllTasks allTasks;
		SingleTask task;
		GameResult gameResult;
		/// <summary>
		/// Decides which requests are acted on; change it only through SetGameState so the view
		/// stays in step.
		/// </summary>
		EsGameState gameState;

		public ZahlenketteGameController (IZahlenketteView view)
		{
			this.view = view;
			this.config = FmAppController.GameConfig as GameConfig;
			this.variation = new ZahlenketteVariation(FmAppController.CurrentVariation);
			this.gameLevel = new FmGameLevel(LevelParameter.GetAllLevel(), config.GetLevelConfig());

			view.SetLevelChangeVisualisationFlag(FmAppController.GameDef.PlayLevelChangeFeedback);
			view.LevelChanged(gameLevel.CurrentLevel);
			view.ShowRemainingRounds(config.NumTasksToSolve.ToString());
			// Unknown lets the first start press create the task set.
			this.SetGameState(EsGameState.Unknown);
			view.ShowInfoMessage(variation.GetTaskDescription(config.NumTasksToSolve));
		}

		/// <summary>
		/// Start begins a session, Continue the next task, Repeat replays the digits of the current one.
		/// </summary>
		public void RequestStartButtonClicked()
		{
			// Showing, EnterSolution and Exiting match no case, so a press during the presentation
			// or the answer phase does nothing.
			switch (gameState)
			{
			case EsGameState.Unknown:
			case EsGameState.EndOfRounds:
				view.HideInfoMessage();
				// A new task set on every session start, while gameLevel, made once in the
				// constructor, carries the level over into the next session.
				this.allTasks = new AllTasks(config, variation, gameLevel);
				this.StartNextTask();
				break;

			case EsGameState.Brave:
				this.StartNextTask();
				break;

			case EsGameState.Correction:
				// Correction follows only a wrong first answer; the repetition is counted on the
				// same GameResult before the digits replay from the start.
				this.gameResult.AddLearningRepetition();
				this.task.ResetCharsToLearn();
				this.StartPresentation();
				break;
			}
		}

		public void RequestEndeButtonClicked()
		{
			// Drops pending timers so no PresentNextChar callback fires after leaving.
			FmGlobalStopwatchCollection.Clear();
			this.SetGameState(EsGameState.Exiting);
			view.BackToMainMenu();
		}

		/// <summary>
		/// A wrong first answer leads to the repetition; a right one, or any answer after a repetition,
		/// finishes the task.
		/// </summary>
		public void RequestSolutionEntered(string input)
		{
			// Input during the presentation or any other state is ignored.
			if (gameState != EsGameState.EnterSolution)
				return;

			List<CheckedChar> checkedChars = task.AnalyseUserInput(input);
			view.ShowIntermediateResult(task.TheCorrectString, checkedChars);
			bool correct = task.IsUserInputCorrect(input);
			FmSoundPlayer.Play(correct ? ZahlenketteSounds.CorrectInput : ZahlenketteSounds.WrongInput);

			// Only a task with no counted repetition goes to Correction; after one, a wrong answer
			// is scored and finished like a right one.
			if (!correct && gameResult.NumRepeats == 0)
			{
				this.SetGameState(EsGameState.Correction);
				return;
			}
			gameResult.Finished(task.GetNumCorrectChars(checkedChars));
			this.FinishTask();
		}

		public void RequestApplicationPause()
		{
			FmGlobalStopwatchCollection.Pause();
		}

		public void RequestApplicationResume()
		{
			FmGlobalStopwatchCollection.Resume();
		}

		public void RequestHighScoreView()
		{
			view.ShowHighscore(FmAppController.CreateHighscoreViewController(), null);
		}

		private void StartNextTask()
		{
			this.task = allTasks.CreateNextTask();
			this.gameResult = new GameResult(task, gameLevel.CurrentLevel as LevelParameter);
			this.StartPresentation();
		}

		private void StartPresentation()
		{
			view.HideTextFeedback();
			this.SetGameState(EsGameState.Showing);
			view.SetInfoText(variation.ShortLearningTaskDescription);
			view.ShowStartHint();
			// The first digit appears one interval after this call, not at once.
			FmGlobalStopwatchCollection.Add(config.CharPresentationInterval, this.PresentNextChar);
		}

		/// <summary>
		/// One digit every interval; one interval after the last the answer is asked for.
		/// </summary>
		private void PresentNextChar()
		{
			// Checked before a digit is taken, so input is asked for one interval after the last
			// digit, e.g. 4 digits at 1 s: digits at 1, 2, 3, 4 s, input at 5 s.
			if (task.IsPresentationCompleted)
			{
				this.SetGameState(EsGameState.EnterSolution);
				view.SetInfoText(variation.ShortInputTaskDescription);
				return;
			}

			char nextChar = task.GetNextCharToLearn();
			if (variation.VoiceOutput)
			{
				view.ShowSpeakerHint();
				FmSoundPlayer.Play(nextChar.ToString());
			}
			else
			{
				view.ShowNextChar(nextChar);
			}
			// Each call schedules the next; the chain stops only through the completed branch or
			// Clear.
			FmGlobalStopwatchCollection.Add(config.CharPresentationInterval, this.PresentNextChar);
		}

		private void FinishTask()
		{
			// Taken before HandleFinishedTask, which may move gameLevel; a different object
			// afterwards means the level changed.
			FmLevelParameter levelBefore = gameLevel.CurrentLevel;
			allTasks.HandleFinishedTask(gameResult, config);
			FmLevelParameter level = gameLevel.CurrentLevel;
			if (level != levelBefore)
			{
				view.LevelChanged(level);
				if (level.Level > levelBefore.Level)
					view.ShowTextFeedback(EFmFeedbackType.Positive, LocCommonGame.Translated.LevelUpFormatstring, level);
				else
					view.ShowTextFeedback(EFmFeedbackType.Negative, LocCommonGame.Translated.LevelDownFormatstring, level);
			}
			// Counts created tasks, e.g. 10 to solve with 3 created shows 7.
			view.ShowRemainingRounds((allTasks.NumTasksToSolve - allTasks.NumCreatedTasks).ToString());

			if (allTasks.ShouldCreateMoreTasks)
			{
				// Brave waits for the start button to create the next task.
				this.SetGameState(EsGameState.Brave);
				return;
			}

			AggregatedResults result = allTasks.GetResult();
			this.SetGameState(EsGameState.EndOfRounds);
			view.ShowResults(result.Points, CreateResultInfoAutoMask.Run(result));
			// Stored in the order points, rounds, errors, repeats.
			FmAppController.StoreResult(result.Points, result.NumRounds, result.SumErrors, result.NumRepeats);
		}

		private void SetGameState(EsGameState state)
		{
			this.gameState = state;
			view.SetGameState(state);
		}
	}
}
