/*
 * Plugs the game's own main menu controller into the shared main menu behaviour, so that app
 * initialization and the settings window use the game's provider and config controller.
 */
using LorroMex.GameHelper;

namespace LorroMex
{
	public class AppMainMenu: FmUnityMainMenu
	{
		protected override FmMainMenuController GetMainMenuController(IFmMainMenuView view)
		{
			// Called by the base menu behaviour in Awake, with the behaviour itself as the view.
			return new ZahlenketteMainMenuController(view);
		}		
	}

	public class ZahlenketteMainMenuController: FmMainMenuController
	{
		public ZahlenketteMainMenuController(IFmMainMenuView view): base(view)
		{}
		
		public override void InitializeApp()
		{
			ZahlenketteAppProvider.InitializeApp();
		}

		public override FmGameConfigWindowController GetGameConfigWindowController()
		{
			return new ZahlenketteConfigController();
		}
	}
}
