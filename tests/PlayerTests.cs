using System;
using System.IO;
using System.Linq;
using LorroMex;
using LorroMex.GameHelper;
using LorroMex.Player;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Zahlenkette.Tests
{
	/// <summary>
	/// Each test starts the program in the player with a user folder of its own, as a new user would.
	/// </summary>
	public class PlayerTests
	{
		/// <summary>
		/// Program and FmAppController are static and shared by all tests, which is why parallel
		/// runs are disabled.
		/// </summary>
		public PlayerTests()
		{
			// A fresh folder means no stored results or settings, so StoredRow can expect exactly
			// one row.
			FmAppController.DataDirectory = Path.Combine(Path.GetTempPath(), "zahlenkette-tests", Guid.NewGuid().ToString());
			Program.LoadScene("Main");
			Program.Execute("language de");
		}

		static string Shown(string name)
		{
			string line = Program.Screen.Split('\n').FirstOrDefault(item => item.StartsWith(name + ": "));
			return line == null ? null : line.Substring(name.Length + 2);
		}

		/// <summary>
		/// Starts the game with fast digits and the given number of tasks and closes the task description.
		/// </summary>
		static void StartGame(string variation, int numTasks)
		{
			Program.Execute("variation " + variation);
			GameConfig config = (GameConfig)FmAppController.GameConfig;
			// 0.04 s is two 20 ms frames per digit, which keeps each presentation short.
			config.CharPresentationInterval = 0.04f;
			config.NumTasksToSolve = numTasks;
			Program.Execute("start");
			// Start in the menu only requests the scene, and this frame loads Uebung before "ok"
			// closes the description.
			Program.Frame();
			Program.Execute("ok");
		}

		/// <summary>
		/// Presses Start (or Continue, Repeat) and collects the digits shown until the answer is asked for.
		/// </summary>
		static string Present()
		{
			Program.Execute("start");
			Program.Frame();
			string digits = string.Empty;
			// The loop is bounded at 100 waits of 0.02 s, so a stalled presentation fails the test
			// instead of hanging it.
			for (int i = 0; i < 100 && Shown("LabelHintWhatToDo") != "Gib die Ziffern in derselben Reihenfolge ein."
				 && Shown("LabelHintWhatToDo") != "Gib die Ziffern in umgekehrter Reihenfolge ein."; i++)
			{
				string before = Shown("CharLabel");
				Program.Wait(0.02);
				// Polling every 0.02 s against a 0.04 s interval sees each shown digit at least
				// once.
				if (Shown("CharLabel") != null && Shown("CharLabel") != before)
					digits += Shown("CharLabel");
			}
			return digits;
		}

		static float[] StoredRow()
		{
			return FmAppController.LoadResults().Single();
		}

		[Fact]
		public void ShownForwardSessionEndsWithPointsAndHighscoreRow()
		{
			StartGame("2", 1);
			string digits = Present();
			Assert.Equal(5, digits.Length);
			Program.Execute("type " + digits);
			// The screen is rebuilt only in Frame, so a frame runs after each command before
			// anything is read.
			Program.Frame();

			Assert.Equal("Start", Shown("StartButton/Text"));
			Assert.Equal("Punkte: 100", Shown("ShortResult/Title"));
			// The last four values follow StoreResult: points 100, rounds 1, errors 0, repeats 0.
			Assert.Equal(new float[] { 2, 100, 1, 0, 0 }, StoredRow());
			Program.Execute("highscore");
			Program.Frame();
			Assert.Contains("100 Punkte | 1 Aufgaben | 0 Fehler | 0 Wdh.", Program.Screen);

			Program.Execute("cancel");
			Program.Frame();
			Assert.Null(Shown("Highscore/Title"));
			Program.Execute("highscore");
			Program.Frame();
			Assert.Equal("Bestenliste: Gezeigt, vorwärts", Shown("Highscore/Title"));
			Assert.Contains("100 Punkte | 1 Aufgaben | 0 Fehler | 0 Wdh.", Program.Screen);
		}

		[Fact]
		public void ChosenReverseVariationExpectsTheDigitsReversed()
		{
			StartGame("3", 2);
			string digits = Present();
			Program.Execute("type " + new string(digits.Reverse().ToArray()));
			Program.Frame();

			Assert.Equal("Weiter", Shown("StartButton/Text"));
			Assert.NotNull(Shown("IntermediateResultComplete/LabelVorgabe"));
			Assert.Contains("IntermediateResultComplete/CheckMark", Program.Screen);
			// One right answer raises the level from 5 to 6 digits; "^" marks a rise and "v" a
			// fall.
			Assert.Equal("Level 56 % (6 Ziffern) ^", Shown("LevelView"));
		}

		[Fact]
		public void WrongAnswerRepeatsTheSameDigitsAndCountsTheRepeatWithoutLevelRise()
		{
			StartGame("2", 1);
			string digits = Present();
			// Only the first digit is changed, so the answer is wrong at exactly one place.
			Program.Execute("type " + (digits[0] == '0' ? "1" : "0") + digits.Substring(1));
			Program.Frame();
			Assert.Equal("Wiederholen", Shown("StartButton/Text"));
			Assert.Contains("SolvingWindow", Program.Screen);

			Assert.Equal(digits, Present());
			Program.Execute("type " + digits);
			Program.Frame();

			// After a repeat, even a right answer leaves the level at 5 digits and gives 40 points
			// instead of 100.
			Assert.Equal("Level 44 % (5 Ziffern)", Shown("LevelView"));
			Assert.Equal(new float[] { 2, 40, 1, 0, 1 }, StoredRow());
		}

		/// <summary>
		/// An empty answer is wrong at every digit; a partly right answer after the repeat fails the task
		/// with reduced points, and the failed task cuts the session's points.
		/// </summary>
		[Fact]
		public void EmptyAnswerThenPartlyRightAnswerFailsTheTask()
		{
			StartGame("2", 1);
			string digits = Present();
			Program.Execute("type");
			Program.Frame();
			// Each of the 5 places is shown as an underscore in the wrong-answer markup.
			Assert.Equal("[c93a3a]_[c93a3a]_[c93a3a]_[c93a3a]_[c93a3a]_", Shown("IntermediateResultComplete/LabelInput"));
			Assert.DoesNotContain("CheckMark", Program.Screen);

			// The replay shows the same digits, so the first collected string still serves as the
			// answer.
			Present();
			Program.Execute("type " + digits.Substring(0, 4));
			Program.Frame();
			// 4 of 5 digits right after a repeat gives 8 points and 1 error.
			Assert.Equal(new float[] { 2, 8, 1, 1, 1 }, StoredRow());
		}

		/// <summary>
		/// Solved at 5 digits, up to 6, failed there twice, down to 5: having never solved 6 digits, the user
		/// may not climb back this session.
		/// </summary>
		[Fact]
		public void LevelRisesAndIsCappedAfterFallingFromAnUnsolvedLevel()
		{
			StartGame("2", 4);
			Program.Execute("type " + Present());
			Program.Frame();
			Assert.Equal("(Positive) Level aufgestiegen: Level 56 % (6 Ziffern)", Shown("Feedback"));
			// Each failed task takes two empty answers: the first leads to the repeat, the second
			// finishes the task.
			for (int task = 0; task < 2; task++)
			{
				Present();
				Program.Execute("type");
				Present();
				Program.Execute("type");
			}
			Program.Frame();
			Assert.Equal("Level 44 % (5 Ziffern) v", Shown("LevelView"));

			Program.Execute("type " + Present());
			Program.Frame();
			Assert.Equal("Level 44 % (5 Ziffern) v", Shown("LevelView"));
			Assert.Equal("Punkte: 162", Shown("ShortResult/Title"));
		}

		[Fact]
		public void PauseHoldsThePresentationAndResumeGoesOn()
		{
			StartGame("2", 1);
			Program.Execute("start");
			while (Shown("CharLabel") == null)
				Program.Wait(0.02);
			string shown = Shown("CharLabel");
			Program.Execute("pause");
			// 0.3 s spans several 0.04 s intervals, so an unpaused presentation would have moved
			// on.
			Program.Wait(0.3);
			Assert.Equal(shown, Shown("CharLabel"));

			Program.Execute("resume");
			for (int i = 0; i < 100 && Shown("LabelHintWhatToDo") == "Schau auf die Ziffern."; i++)
				Program.Wait(0.02);
			Assert.Equal("Gib die Ziffern in derselben Reihenfolge ein.", Shown("LabelHintWhatToDo"));
		}

		[Fact]
		public void LanguageChangeRelabelsTheScreen()
		{
			StartGame("2", 1);
			Program.Execute("language en");
			Program.Frame();
			Assert.Equal("Click Start to begin.", Shown("LabelHintWhatToDo"));
			Assert.Equal("Start", Shown("StartButton/Text"));
		}

		[Fact]
		public void SettingsAreKeptWithinTheirStepsAndBoundsAndReadBackByANewStart()
		{
			Program.Execute("settings");
			Program.Execute("set 1 0");
			Program.Execute("set 2 0");
			Program.Execute("set 3 2.53");
			Program.Execute("set 4 30");
			Program.Execute("ok");

			// Reloading Main reads the stored settings back, as a new start would.
			Program.LoadScene("Main");
			GameConfig config = (GameConfig)FmAppController.GameConfig;
			// The entered 2.53 comes back as 2.5 and 30 as 20, held to the steps and bounds of the
			// settings.
			Assert.Equal(2.5f, config.CharPresentationInterval, 3);
			Assert.Equal(20, config.NumTasksToSolve);
			Assert.Equal(0, config.GetLevelConfig().StartLevel);
			Assert.False(config.GetLevelConfig().UseAutoLevelAdjustment);
			Program.Execute("start");
			Program.Frame();
			Assert.Equal("Level 11 % (2 Ziffern)", Shown("LevelView"));
			Assert.Equal("20", Shown("LabelRoundValue"));
		}

		[Fact]
		public void HelpOpensThePageThatShipsWithTheProgram()
		{
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			Program.Execute("help");
			// Console output is restored because later tests in the same process print through it.
			Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });

			string url = output.ToString().Trim().Replace("OpenURL: ", string.Empty);
			Assert.EndsWith("/Help/Zahlenkette.html", url);
			Assert.True(File.Exists(new Uri(url).LocalPath));
		}

		[Fact]
		public void StartShowsTheUserAndAHintThatClosesWhenAVariationIsChosen()
		{
			Assert.Equal(Environment.UserName, Shown("UserSelection"));
			CsGameDefinition gameDef = FmAppController.GameDef;
			Assert.Equal(gameDef.GameControllerType, gameDef.GameControllerType.Assembly.GetType(gameDef.GameClassName));
			Assert.Equal(typeof(ZahlenketteConfigController), gameDef.GameControllerType.Assembly.GetType(gameDef.ConfigControlClassName));
			Assert.Equal("Wähle hier die Variante, die du üben möchtest.", Shown("VariationSelection/SpeechBubble"));
			Program.Execute("variation 1");
			Program.Frame();
			Assert.Null(Shown("VariationSelection/SpeechBubble"));
		}

		[Fact]
		public void LogOpensOnFourQuickHeaderClicksOnly()
		{
			for (int i = 0; i < 3; i++)
				Program.Execute("header");
			// The 1.6 s gap breaks the run, so the fourth click counts only as the first of a new
			// one.
			Program.Wait(1.6);
			Program.Execute("header");
			Program.Frame();
			Assert.Null(Shown("Logfile/Title"));

			// These three, after the lone click above, make four quick clicks.
			for (int i = 0; i < 3; i++)
				Program.Execute("header");
			Program.Frame();
			Assert.Equal("Log", Shown("Logfile/Title"));
		}

		[Fact]
		public void EscQuitsTheApplication()
		{
			// quitRequested is static and stops Main's loop, so it is reset before the check.
			Application.quitRequested = false;
			Program.Execute("esc");
			Assert.True(Application.quitRequested);
		}

		[Fact]
		public void PointsOfLongSequencesUseTheLastTableValue()
		{
			// 23 digits lies past the end of the points table, so the last value, 200, applies: 23
			// × 200 = 4600.
			SingleTask task = new SingleTask(new ZahlenketteVariation(null), 23);
			GameResult result = new GameResult(task, new LevelParameter(string.Empty, false, 1, 1, 23));
			result.Finished(23);
			Assert.Equal(200 * 23, result.Points);
		}
	}
}
