using System;
using LorroMex;
using LorroMex.GameHelper;
using LorroMex.GameHelper.Config;
using LorroMex.Helper;
using LorroMex.PlatformHelper;
using UnityEngine;

namespace LorroMex.GameHelper
{
	public abstract class FmUnityMainMenu: MonoBehaviour, IFmMainMenuView, IFmShowAutoMaskWindow
	{
		/// <summary>
		/// Static, so it is replaced on every Awake; the handlers below always use the instance
		/// made by the latest menu.
		/// </summary>
		private static FmMainMenuController controller   = null;
				FmDelegateCaller            logfileViewHandler;	
	
		public FmNguiAnwenderauswahl    anwenderauswahl    = null;
		public FmNguiVariationSelection variationSelection = null;
		
		protected abstract FmMainMenuController GetMainMenuController(IFmMainMenuView view);
		
		/// <summary>
		/// Does the same as the delegate set in Awake but is never registered here; only the lambda
		/// is wired to variationSelection.
		/// </summary>
		private void OnVariationChanged(FmGameVariation variation)
		{
			controller.RequestVariationChanged(variation);
		}
		
		/// <summary>
		/// Mit Hilfe dieser Methode werden die EventListener initialisiert.
		/// </summary>
		/// <remarks>Jede Methode mit leerem Rückgabeweg ist ebenfalls ein EventListener, 
		/// der Aufruf gschieht dagegen auf direktem Weg.</remarks>
		private void Awake()
		{
			// Must run before Start and before any button handler, because every handler
			// dereferences controller without a null check.
			controller = GetMainMenuController(this);
			
			// variationSelection may be left unassigned in the scene; the menu then simply offers
			// no variation change.
			if(null != variationSelection)
			{
				variationSelection.VariationChanged = (FmGameVariation variation) =>
				{
					controller.RequestVariationChanged(variation);	
				};
			}
			
			// Hidden log access: the log view opens only when HeaderClicked signals often enough
			// within the 1500 ms window, not on a single click.
			logfileViewHandler = new FmDelegateCaller(new TimeSpan(0, 0, 0, 0, 1500), 4, () => { FmNguiLogfileView.ShowLogfile(); });		
		}
	    public void Start()
	    {
			// anwenderauswahl is not null-checked here, unlike variationSelection, so the scene
			// must assign it.
			DataToControls();
			// Registers the back/Esc key of this menu object to route through the controller's
			// cancel request.
			FmNguiEscHandler.Register(gameObject, () => { controller.RequestCanceling(); });
	    }
		
		public void RunGameButtonPressed()
		{
			controller.RequestStartGame();
		}
		
		public void SettingsButtonPressed()
		{
			controller.RequestConfigView();
		}
		
		public void HighscoreViewSelected()
		{
			controller.RequestHighScoreView();
		}
		
		public void HelpButtonPressed()
		{
			Application.OpenURL(HelpFilePath.Get());
		}
		
		public void HeaderClicked()
		{
			logfileViewHandler.Signal();
		}
		
		public void LogoPressed()
		{
			Application.OpenURL("http://vendor-site.example");
		}
		
		// **Methoden zum Übertragen der Steuerelemente
		private void DataToControls()
		{
			anwenderauswahl.UpdateCurrentUser();
		}
		
		/// <summary>
		/// Schließt die MainMeneview und verlässt die Applikation.
		/// </summary>
		public void CloseMainMenuView()
		{
			Application.Quit();
		}
		
		/// <summary>
		/// Die Methode startet das Spiel. Z.B :Applikation.LoadLevel("GameLevel.unity").
		/// </summary>
		public void StartGame()
		{
			// The scene name must match a scene in the build; "Uebung" is the game scene.
			Application.LoadLevel("Uebung");
		}
	
		/// <summary>
		/// Zeigt die HighscoreView mit dem Parameter highscoreController der Klasse FmHighscorecontroller an.
		/// </summary>
		/// <param name="highscoreController">FmHighscoreController für die Highscoreanzeige</param>
		public void ShowHighscore(FmHighscoreViewController highscoreController)
		{
			FmNguiHighscore.ShowHighscore(highscoreController, null);
		}
		
		/// <summary>
		/// Zeigt das Config Fenster an.
		/// </summary>
		/// <param name="fullscreen">Wenn true, dann wird ein Vollbildfenster angezeigt.</param>
		/// <param name="title">Dieser String wird in der Titelzeile des Fensters angezeigt</param>
		/// <param name="callback">Diese Methode wird von diesem Dialog auf gerufen um die Anmeldung abzuschließen.</param>
		public void ShowAutoMaskWindow(bool fullscreen, string title, FmAutoMaskCollection itemCollection, Callback callback)
		{
			FmNguiAutoMaskWindow.Create(fullscreen, title, itemCollection , callback);
		}
			
		/// <summary>
		/// control None puts a global bubble in place of the logo; otherwise the bubble is anchored
		/// to the named control, and nothing is shown if the name or object is missing.
		/// </summary>
		public void ShowTooltip(EFmMainMenuControls control, string msg, Callback destroyCallback, int timeLimit)
		{
			if(EFmMainMenuControls.None != control)
			{
				string controlName = GetControlName(control);
				if(null == controlName) return;
				
				GameObject controlObject = FmGameObject.FindGameObjectInScene(controlName);
				if(null == controlObject)
				{
					FmDebug.LogMethod(true, "Die Szene enthält kein GameObject mit dem Namen '{0}'", controlName);
					return;
				}
				
				FmNguiSpeechBubble.Show(controlObject.transform, msg, destroyCallback, timeLimit, false);
			}
			else
			{
				FmNguiSpeechBubble.Show(null, msg, destroyCallback, timeLimit, true);	// Die globale SpeechBubble kommt in diesem Fall an die Stelle der LogoTafel
			}
		}
		
		/// <summary>
		/// True only when the control has a known name and an object with that name is present in
		/// the current scene.
		/// </summary>
		public bool ControlExists(EFmMainMenuControls control)
		{
			string controlName = GetControlName(control);
			if(null == controlName) return false;
		
		    return (null != FmGameObject.FindGameObjectInScene(controlName));
		}
		
		/// <summary>
		/// These strings must equal the GameObject names in the menu scene; any other enum value
		/// logs and yields null.
		/// </summary>
		private string GetControlName(EFmMainMenuControls control)
		{
			switch(control)
			{
			case EFmMainMenuControls.Help:					return "ButtonHelp";
			case EFmMainMenuControls.Highscore:				return "ButtonHighscore";
			case EFmMainMenuControls.Settings:				return "ButtonSettings";
			case EFmMainMenuControls.VariationSelection:	return "VariationSelection";
			case EFmMainMenuControls.UserSelection:			return "UserSelection";
			}
			
			FmDebug.LogMethod(true, "Zu '{0}' gibt es kein passendes Control", control);
		    return null;
		}
		
		public void CloseTooltip()
		{
			FmNguiSpeechBubble.CloseAllSpeechBubbles();
		}
	}
}
