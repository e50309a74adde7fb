/*
 * Creates one provider object that serves as the app definition source, the game definition source
 * and the platform initializer, and passes it in all three roles to FmAppController.InitializeApp.
 */
using LorroMex.GameHelper;
using LorroMex.GameHelper.Config;
using LorroMex.Helper;

#pragma warning disable 1591		//** Missing XML comment for publicly visible type or member

namespace LorroMex
{
	/// <summary>
	/// Erzeugt ein IFmAppDef- und ein IFmGameDef-Objekt und übergibt beide dem initialisierter der Applikation.
	/// </summary>
	public class ZahlenketteAppProvider : IFmGetAppDef, IFmGetGameDef, IFmPlatformInitializer
	{
		/// <summary>
		/// Creates a new provider on each call and returns the result of the platform
		/// initialization.
		/// </summary>
		public static bool InitializeApp()
		{
			ZahlenketteAppProvider provider = new ZahlenketteAppProvider();
			return FmAppController.InitializeApp(provider, provider, provider);
		}

		public IFmAppDef GetAppDef()
		{
			return new ZahlenketteAppDef();
		}

		public CsGameDefinition GetGameDef()
		{
			return new ZahlenketteGameDef();
		}

		/// <summary>
		/// Forwards the app definition to the Unity helper connector.
		/// </summary>
		public void ConnectHelperDLLs(IFmAppDef appDefs)
		{
			PlatformHelper.ConnectHelperDLLsToUnity.Connect(appDefs);
		}
	}
}
