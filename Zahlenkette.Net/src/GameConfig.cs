/*
 * Adds two persisted settings to the shared game configuration: the number of tasks per session
 * (default 10) and the seconds each digit is presented (default 1.0).
 */
using System;
using LorroMex.GameHelper;

namespace LorroMex
{
	[Serializable]
	public class GameConfig : FmGameConfig
	{
		private static string configName = "Zahlenkette";

		private int numTasksToSolve = 10;
		public int NumTasksToSolve
		{
			get { return numTasksToSolve; }
			set { numTasksToSolve = value; }
		}
		
		/// <summary>
		/// Upper bound of the presentation slider in ZahlenketteConfigController, whose lower bound
		/// is 1.0.
		/// </summary>
		public const float MaxCharPresentationInterval = 3.0f;

		private float charPresentationInterval = 1.0f;
		
		public float CharPresentationInterval
		{
			get { return charPresentationInterval; }
			set { charPresentationInterval = value; }
		}

		public GameConfig (string userId, string systemDirectory)
			:base(configName, systemDirectory)
		{
			
		}
		
		/// <summary>
		/// Only this constructor limits the maximum level, to 6; the other constructors keep the
		/// base defaults.
		/// </summary>
		public GameConfig ()
		{
			this.IsMaxLevelLimited = true;
			this.MaxLevel = 6;
			
		}

		public GameConfig (string userId, string systemDirectory, string userDirectory)
			:base(configName, userId, systemDirectory, userDirectory)
		{
		}
	}
}
