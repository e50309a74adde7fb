// Replacement of the vendor's LorroMex.Helper.Localization: texts by key from plain text files
// (key, German, English, tab-separated; \n in a text is a line break), a language switch and its listeners.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace LorroMex.Helper.Localization
{
	/// <summary>
	/// The order is the column order of the text files.
	/// </summary>
	public enum FmLanguage
	{
		German,
		English
	}

	public interface IFmLanguageChangedListener
	{
		void LanguageChanged(FmLanguage language);
	}

	public static class FmLocalization
	{
		static readonly Dictionary<string, string[]> texts = new Dictionary<string, string[]>();
		static readonly List<IFmLanguageChangedListener> listeners = new List<IFmLanguageChangedListener>();

		public static FmLanguage CurrentLanguage { get; private set; }

		public static void Load(string fileName)
		{
			foreach (string line in File.ReadAllLines(fileName))
			{
				string[] columns = line.Split('\t');
				if (columns.Length > 1)
					texts[columns[0]] = columns.Skip(1).Select(text => text.Replace("\\n", "\n")).ToArray();
			}
		}

		/// <summary>
		/// A key with no text in the current language is returned as it is.
		/// </summary>
		public static string Localize(string key)
		{
			string[] text;
			if (texts.TryGetValue(key, out text) && (int)CurrentLanguage < text.Length)
				return text[(int)CurrentLanguage];
			return key;
		}

		public static void AddListener(IFmLanguageChangedListener listener)
		{
			listeners.Add(listener);
		}

		public static void RemoveListener(IFmLanguageChangedListener listener)
		{
			listeners.Remove(listener);
		}

		public static void SetLanguage(FmLanguage language)
		{
			CurrentLanguage = language;
			foreach (IFmLanguageChangedListener listener in listeners.ToList())
				listener.LanguageChanged(language);
		}
	}
}
