/*
 * Wraps the selected FmGameVariation and derives from its Id how a task runs. Ids 1 and 3 expect
 * the digits back in reverse order, and Ids 0 and 1 present them by voice instead of on screen. A
 * null variation counts as Id 0.
 */
using LorroMex.GameHelper.Config;

namespace LorroMex
{
	public class ZahlenketteVariation
	{
		private FmGameVariation variation;

		public FmGameVariation Variation
		{
			get { return variation; }
		}
		
		public int Id
		{
			get { return this.variation != null? this.variation.Id : 0; }
		}

		public bool ReverseOrder
		{
			get { return this.Id == 1 || this.Id == 3; }
		}

		public bool VoiceOutput
		{
			get { return this.Id == 0 || this.Id == 1; }
		}
		
		public string ShortInputTaskDescription
		{
			get {
				if (this.ReverseOrder)
					return LocZahlenkette.Translated.VarReverseShortTaskDescription;
				else
					return LocZahlenkette.Translated.VarForwardShortTaskDescription;
			}
		}

		public string ShortLearningTaskDescription
		{
			get
			{ 
				if (this.VoiceOutput)
					return LocZahlenkette.Translated.VarListenToVoice;
				else
					return LocZahlenkette.Translated.VarWatchTheDigits;
			}
		}
		
		public ZahlenketteVariation (FmGameVariation variation)
		{
			this.variation = variation;
		}
		
		/// <summary>
		/// Puts the localized task-count sentence after the variation's description, with a blank
		/// line between them; returns an empty string when there is no variation.
		/// </summary>
		public string GetTaskDescription (int numTasks)
		{
			if (variation != null) {
				string repetitionsDesc = string.Format(LocCommonGame.Translated.TrainingConsistsOfNumTasksFormatstring, numTasks);
				return string.Format("{0}\n\n{1}", variation.Description, repetitionsDesc);
			}
			return string.Empty;
		}
	}
	
	
}
