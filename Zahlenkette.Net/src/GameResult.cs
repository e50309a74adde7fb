/*
 * Records one task's outcome: the level it was played at, the learning repetitions used and the
 * number of characters entered correctly. Success and points are derived from these values.
 * Finished must run before Success or Points is read, because both depend on values it sets.
 */
using LorroMex.GameHelper;
using LorroMex.Helper;

namespace LorroMex
{
	public class GameResult : FmGameResults
	{
		private SingleTask task;
		private LevelParameter levelParameter;
		private int numCorrectEnteredChars;
		private bool success;

		public float LevelPercent { get { return levelParameter.LevelPercent; } }

		public float Level { get { return levelParameter.Level; } }

		public bool Success
		{
			get { return success; }
			set { success = value; }
		}
		
		private int numRepeats;

		public int NumRepeats
		{
			get { return numRepeats; }
			set { numRepeats = value; }
		}

		public int Points { get { return GetPoints(); } }

		public int NumCharsToLearn { get { return levelParameter.AnzahlZeichen; } }

		/// <summary>
		/// Points per correct character, indexed by task length; for example, a 4-digit task earns
		/// 16 per correct digit.
		/// </summary>
		int [] pointsPerCorrectInputCharacter = new int[23] {0, 5, 8, 12, 16, 20, 30, 40, 50, 60, 70, 80, 90, 100, 110, 120, 140, 150, 160, 170, 180, 190, 200};
		
		public GameResult (SingleTask task, LevelParameter levelParameter)
		{
			this.task = task;
			this.levelParameter = levelParameter;
		}
		
		public void AddLearningRepetition()
		{
			this.numRepeats ++;
		}

		public void Finished (int numCorrectEnteredChars)
		{
			this.numCorrectEnteredChars = numCorrectEnteredChars;
			// Success requires every character to be correct, for example 5 of 5.
			this.Success = numCorrectEnteredChars == this.task.NumCharsToLearn;
		}

		/// <summary>
		/// For a 4-digit task with 3 correct characters, sumCharPoints is 16*3 = 48. MultiplyPoints
		/// then applies the repeat count with factor 0.4, and a failed task keeps 30% of that
		/// value.
		/// </summary>
		private int GetPoints()
		{
			float charPoints;
			
			// Lengths at or beyond the table's end use its last value.
			if (task.NumCharsToLearn >= pointsPerCorrectInputCharacter.Length)
				charPoints = pointsPerCorrectInputCharacter[pointsPerCorrectInputCharacter.Length - 1];
			else
				charPoints = pointsPerCorrectInputCharacter[task.NumCharsToLearn];
			
			float sumCharPoints = charPoints * numCorrectEnteredChars;
			float returnPoints = MultiplyPoints(sumCharPoints, numRepeats, 0.4f);
			if (!this.Success)
				returnPoints *= 0.30f;
			
			FmDebug.Log("Success:{0}, NumRepeats: {1}, CorrectCharPoints: {2} ==> Points: {3}",
			                  this.Success, this.numRepeats, sumCharPoints, returnPoints);
			
			// The cast truncates the fraction toward zero.
			return (int)returnPoints;
		}
	}
}
