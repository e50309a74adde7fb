/*
 * Supplies the fixed app name, config file name and license file name, and reports file access as
 * available except in the web player.
 */
using LorroMex.GameHelper;

namespace LorroMex
{
	class ZahlenketteAppDef: IFmAppDef
	{
		public string AppName
		{
			get { return "Zahlenkette";	}
		}
	
		public string AppNameWithoutSpaces
		{
			get { return "Zahlenkette";	}
		}

		public string ConfigFileName
		{
			get { return "Zahlenkette";	}
		}

		public string LicenseFileName
		{
			get { return "FmMobLic";	}
		}

		/// <summary>
		/// False when running in the web player, true on every other platform.
		/// </summary>
		public bool HasFileAccess	// Required by UnityWeb
		{
			get { return !UnityEngine.Application.isWebPlayer; }
		}
	}
}
