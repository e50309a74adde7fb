/*
 * Pairs one typed or placeholder character with whether it matched the expected character at that
 * position.
 */
namespace LorroMex
{
	public class CheckedChar
	{
		bool isCorrect;

		public bool IsCorrect
		{
			get { return isCorrect; }
			set { isCorrect = value; }
		}
		char character;

		public char Character
		{
			get { return character; }
			set { character = value; }
		}
		public CheckedChar (char character, bool isCorrect)
		{
			this.Character = character;
			this.IsCorrect = isCorrect;
		}
	}
}
