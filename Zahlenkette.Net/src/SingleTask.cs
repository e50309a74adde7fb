/*
 * Generates one random digit sequence and takes it through presentation and checking. The digits
 * are handed out one at a time from a queue until the presentation is complete. The typed answer
 * is then compared with the sequence, reversed when the variation asks for reverse order.
 * ResetCharsToLearn refills the queue so the same sequence can be presented again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorroMex.Helper;

namespace LorroMex
{
	public class SingleTask
	{
		const string NumberSet = "0123456789";

		/// <summary>
		/// charsToLearn keeps the generated order, remainingCharsToLearn is the presentation queue,
		/// and expectedUserInput is the answer order.
		/// </summary>
		private List<char> charsToLearn;
		private List<char> remainingCharsToLearn;
		private List<char> expectedUserInput;
		
		public bool IsPresentationCompleted
		{
			get { return this.remainingCharsToLearn == null || this.remainingCharsToLearn.Count == 0; }
		}
		
		public int NumCharsToLearn { get { return charsToLearn.Count; } }

		public string TheCorrectString
		{
			get { return new string(expectedUserInput.ToArray()); }
		}
		
		
		
		public SingleTask (ZahlenketteVariation variation, int numChars)
		{
			NewTask(variation, numChars);
		}

		public char GetNextCharToLearn()
		{
			if (this.remainingCharsToLearn != null && this.remainingCharsToLearn.Count > 0)
			{
				char nextChar = this.remainingCharsToLearn[0];
				this.remainingCharsToLearn.RemoveAt(0);
				return nextChar;
			}
			
			// Once the queue is empty this returns '\0'; IsPresentationCompleted tells callers
			// when to stop asking.
			return '\0';
		}
		
		public bool IsUserInputCorrect (string userInput)
		{			
			// Surrounding whitespace is ignored before the length check.
			userInput = userInput.Trim().ToLower();
			if (userInput.Length != this.expectedUserInput.Count)
				return false;
			
			for (int i = 0; i < userInput.Length; i++)
			{
				if (userInput[i] != char.ToLower(expectedUserInput[i]))
					return false;
				
			}
			
			return true;
		}
		
		
		/// <summary>
		/// With expected "123" and input "14", the result is '1' correct, '4' wrong, then '_' wrong
		/// for the missing digit; input longer than expected marks the extra characters wrong.
		/// </summary>
		public List<CheckedChar> AnalyseUserInput(string userInput)
		{
			List<CheckedChar> checkedChars = new List<CheckedChar>();

			List<char> userChars = new List<char>(userInput.ToCharArray());
			
			for (int i = 0; i < userChars.Count; i++)
			{
				bool correct;

				if (i >= expectedUserInput.Count)
					correct = false;
				else
					correct = char.ToLower(expectedUserInput[i]) == char.ToLower(userChars[i]);
				checkedChars.Add( new CheckedChar(userChars[i], correct));
			}
			
			for (int i = userChars.Count /*numCharsTyped*/; i < expectedUserInput.Count; i++)
			{
				checkedChars.Add( new CheckedChar('_', false));
			}
			
			return checkedChars;
		}

		public int GetNumCorrectChars(List<CheckedChar> chars)
		{
			int numCorrect = 0;

			foreach (CheckedChar cc in chars)
				if (cc.IsCorrect)
					numCorrect ++;

			return numCorrect;
		}
		
		public void ResetCharsToLearn()
		{
			// Copies the list, so taking characters from the queue never shortens charsToLearn.
			this.remainingCharsToLearn= new List<char>(this.charsToLearn);
		}

		private void NewTask(ZahlenketteVariation variation, int numChars)
		{
			this.charsToLearn = NeueFolge(numChars, NumberSet);

			this.expectedUserInput = new List<char>(charsToLearn);
			if (variation.ReverseOrder)
				this.expectedUserInput.Reverse();

			this.ResetCharsToLearn();
		}
		
		
		
		private List<char> NeueFolge(int length, string charSet)
		{
			List<char> result = new List<char>();
			// A space is not in the digit set, so the first draw is always accepted.
			char last = ' ';
			for (int i = 0; i < length; i++)
			{
				char c = last;
				// Redraws until the digit differs from the previous one, so "33" cannot occur, but
				// "353" can.
				while (c == last) { c = charSet[FmRandom.Next(charSet.Length)]; }
				last = c;
				result.Add(c);
			}
			
			return result;
		}
	}
}
