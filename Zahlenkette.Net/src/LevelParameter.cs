/*
 * Defines the level table. Each level fixes the digit count of a task, passed as the last
 * constructor argument, along with the counts the base class uses to move between levels.
 * GetAllLevel builds the table once and caches it in a static field, so every caller gets the same
 * instances.
 */
using LorroMex.GameHelper;

namespace LorroMex
{
	public class LevelParameter : FmLevelParameter
	{
		private static FmLevelParameterCollection collection;
		
		private int anzahlZeichen;

		public static FmLevelParameterCollection GetAllLevel()
		{
			if (collection != null)
				return collection;
			
			collection = new FmLevelParameterCollection();
			// Levels run from 2 to 10 digits in order; lengths 2 to 7 pass 1 and 2 as the middle
			// counts, and lengths 8 to 10 pass 2 and 1.
			collection.Add(new LevelParameter(string.Empty, false, 1, 2, 2));
			collection.Add(new LevelParameter(string.Empty, false, 1, 2, 3));
			collection.Add(new LevelParameter(string.Empty, false, 1, 2, 4));
			// The 5-digit level is the only one flagged as default.
			collection.Add(new LevelParameter(string.Empty, true, 1, 2, 5));
			collection.Add(new LevelParameter(string.Empty, false, 1, 2, 6));
			collection.Add(new LevelParameter(string.Empty, false, 1, 2, 7));
			collection.Add(new LevelParameter(string.Empty, false, 2, 1, 8));
			collection.Add(new LevelParameter(string.Empty, false, 2, 1, 9));

			collection.Add(new LevelParameter(string.Empty, false, 2, 1, 10));

			return collection;
		}
		
		public LevelParameter(string levelDescription, bool defaultLevel, int anzahlErfolgeBevorAufstieg, int anzahlMisserfolgeBevorAbstieg, int anzahlZeichen)
			: base(levelDescription, defaultLevel, anzahlErfolgeBevorAufstieg, anzahlMisserfolgeBevorAbstieg)
		{
			this.anzahlZeichen = anzahlZeichen;
		}

		public int AnzahlZeichen
		{
			get { return anzahlZeichen; }
			set { anzahlZeichen = value; }
		}

		/// <summary>
		/// Fills the localized format string with the level percent as argument 0 and the digit
		/// count as argument 1.
		/// </summary>
		public override string ToString()
		{
			return string.Format(LocZahlenkette.Translated.LevelFormatString, this.LevelPercent, anzahlZeichen);
		}
	}
}
