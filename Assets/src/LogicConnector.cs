/*
 * Connects the game scene's Unity widgets to a ZahlenketteGameController, in both directions.
 * Button, keyboard, pause and language events go from this behaviour to the controller as Request
 * calls. The controller drives the screen back through the view methods, mainly SetGameState,
 * which shows and hides widgets for each state. The controller is created in Start, so events that
 * arrive before Start must not reach it. The last state is kept so that a language change can lay
 * out the same screen again with newly translated text.
 */
using System.Collections.Generic;
using LorroMex.GameHelper;
using LorroMex.Helper;
using LorroMex.Helper.Localization;
using LorroMex.PlatformHelper;
using UnityEngine;

namespace LorroMex
{	
	/// <summary>
	/// Serializable so that the label, button and window references can be assigned in the Unity
	/// inspector.
	/// </summary>
	[System.Serializable]
	public class MainGuiElements
	{
		public UILabel          LabelHintWhatToTo;
		public UILabel          LabelRoundValue;

		public UILabel          LabelStartButtonText;
		public UIButton         StartButton;
		public UILabel          CharLabel;
		public GameObject       SolvingWindow;
		public UI2DSprite       SpeakerHint;
		public UILabel          LabelAttention;
		public FmNguiLevelView  levelView;

		public string HintWhatToDo
		{
			get { return LabelHintWhatToTo.text; }
			set { LabelHintWhatToTo.text = value; }
		}

		public string RoundValue
		{
			get { return LabelRoundValue.text; }
			set { LabelRoundValue.text = value; }
		}

		public string TextOnStartButton
		{
			get { return LabelStartButtonText.text;	}
			set { LabelStartButtonText.text = value; }
		}

		/// <summary>
		/// Reads and writes the same label as RoundValue, so whichever property is set last decides
		/// what is shown.
		/// </summary>
		public string RemainingRounds
		{
			get { return LabelRoundValue.text; }
			set { LabelRoundValue.text = value; }
		}
	}
	
	public class LogicConnector : MonoBehaviour, IZahlenketteView, IFmGameView, IFmShowAutoMaskWindow, Helper.Localization.IFmLanguageChangedListener
	{
	                 /// <summary>
	                 /// Created in Start with this object as its view, so it is null until Start
	                 /// has run.
	                 /// </summary>
	                 ZahlenketteGameController gameController;
		             /// <summary>
		             /// The last state passed to SetGameState, applied again by LanguageChanged.
		             /// </summary>
		             EsGameState               currentGameState;
		private      FmNguiNumericKeyboard     keyboard;
		
		         /// <summary>
		         /// Color.clear means the label's default color has not been captured yet;
		         /// SetGameState captures it on its first call.
		         /// </summary>
		         Color  HintLabelDefaultColor = Color.clear;
		public   float  soundVolume  = 1.0f;		//**Volume of all sounds
		public   MainGuiElements    MainGui;	        // Gui Elements of main window
		
		#region ***************  Lifecycle Methods  ***************
		/// <summary>
		/// The keyboard is found once, by the scene object name "NumericKeyboard". The listener is
		/// registered before the controller exists, and the controller gets this object as its
		/// view.
		/// </summary>
		void Start()
		{
			keyboard = FmGameObject.FindGameObjectInScene("NumericKeyboard").GetComponent<FmNguiNumericKeyboard>();
			FmLocalization.AddListener(this);
			gameController = new ZahlenketteGameController(this);
		}

		/// <summary>
		/// Removes the listener so that the localization registry does not keep calling a destroyed
		/// object.
		/// </summary>
		void OnDestroy()
		{
			FmLocalization.RemoveListener(this);
		}

		void OnApplicationPause(bool paused)
		{
			// Returns early if Start has not yet created the controller.
			if(null == gameController) return;
			
			if(paused)
			{
				gameController.RequestApplicationPause();
			}
			else
			{
				gameController.RequestApplicationResume();
			}
		}
		
		/// <summary>
		/// Stopwatch callbacks are fired from the fixed timestep, so timers advance at that rate
		/// and not with the rendered frame rate.
		/// </summary>
		void FixedUpdate()
		{
			FmGlobalStopwatchCollection.TriggerTimerCallbacks();
		}
		#endregion
		
		#region ***************  EventListeners  ***************
		public void StartButtonClicked()
		{
			gameController.RequestStartButtonClicked();
		}
		
		public void CancelButtonClicked()
		{		
			gameController.RequestEndeButtonClicked();
		}
		#endregion
		
		/// <summary>
		/// Forwards the finished keyboard input, unchanged, as the player's solution.
		/// </summary>
		public void InputFinished(string input)
		{
			gameController.RequestSolutionEntered(input);
		}
		
		public void SetGameState(EsGameState state)
		{
			// The color must be captured before the switch, because the Unknown case turns the
			// label red. Example: first call with Unknown stores the inspector color, then sets
			// red; a later Showing call restores the stored color.
			if(Color.clear == HintLabelDefaultColor)
			{
				HintLabelDefaultColor = MainGui.LabelHintWhatToTo.color;
			}
		
			// States not listed here change no widgets but are still stored as the current state.
			switch (state)
			{
			case EsGameState.Unknown:
				MainGui.HintWhatToDo    = LocZahlenkette.Translated.HintClickStart;
				MainGui.TextOnStartButton = LocCommon.Translated.ButtonStart;
				
				// Only Unknown reactivates the round label; no other state here hides or shows it.
				FmGameObject.SetActive(MainGui.StartButton            , true);
				FmGameObject.SetActive(MainGui.LabelRoundValue        , true);
				FmGameObject.SetActive(MainGui.CharLabel              , false);
				FmGameObject.SetActive(MainGui.SolvingWindow          , false);
				FmGameObject.SetActive(MainGui.SpeakerHint            , false);
				FmGameObject.SetActive(MainGui.LabelAttention         , false);
				
				MainGui.LabelHintWhatToTo.color = Color.red;
				break;

			// Closes any result windows left from the previous round before the new sequence is
			// shown. The speaker hint is left as it was.
			case EsGameState.Showing:
				MainGui.LabelHintWhatToTo.color = HintLabelDefaultColor;
				FmNguiShortResult.Close();
				ZahlenketteIntermediateResult.Close();
				
				FmGameObject.SetActive(MainGui.StartButton            , false);
				FmGameObject.SetActive(MainGui.CharLabel              , false);
				FmGameObject.SetActive(MainGui.SolvingWindow          , false);
				FmGameObject.SetActive(MainGui.LabelAttention         , true);
				break;
				
			case EsGameState.EnterSolution:
				MainGui.LabelHintWhatToTo.color = HintLabelDefaultColor;
				FmGameObject.SetActive(MainGui.StartButton            , false);
				FmGameObject.SetActive(MainGui.CharLabel              , false);
				FmGameObject.SetActive(MainGui.SolvingWindow          , false);
				FmGameObject.SetActive(MainGui.LabelAttention         , false);
				break;

			// Clears the keyboard text so the next entry starts empty, and relabels the start
			// button to repeat.
			case EsGameState.Correction:
				MainGui.LabelHintWhatToTo.color = HintLabelDefaultColor;
				MainGui.TextOnStartButton       = LocCommonGame.Translated.Repeat;
				keyboard.EditString             = string.Empty;
				
				FmGameObject.SetActive(MainGui.StartButton            , true);
				FmGameObject.SetActive(MainGui.CharLabel              , false);
				FmGameObject.SetActive(MainGui.SolvingWindow          , true);
				FmGameObject.SetActive(MainGui.SpeakerHint            , false);
				FmGameObject.SetActive(MainGui.LabelAttention         , false);
				break;
			
			// The start button is relabelled to continue; the solving window stays hidden.
			case EsGameState.Brave:
				MainGui.LabelHintWhatToTo.color = HintLabelDefaultColor;
				MainGui.TextOnStartButton = LocCommon.Translated.ButtonContinue;
				
				FmGameObject.SetActive(MainGui.StartButton            , true);
				FmGameObject.SetActive(MainGui.CharLabel              , false);
				FmGameObject.SetActive(MainGui.SolvingWindow          , false);
				FmGameObject.SetActive(MainGui.SpeakerHint            , false);
				FmGameObject.SetActive(MainGui.LabelAttention         , false);
				
				break;
			
			case EsGameState.EndOfRounds:
				MainGui.HintWhatToDo    = LocZahlenkette.Translated.HintClickStart;
				MainGui.TextOnStartButton = LocCommon.Translated.ButtonStart;
				MainGui.LabelHintWhatToTo.color = HintLabelDefaultColor;
				ZahlenketteIntermediateResult.Close();
				
				FmGameObject.SetActive(MainGui.StartButton            , true);
				FmGameObject.SetActive(MainGui.CharLabel              , false);
				FmGameObject.SetActive(MainGui.SolvingWindow          , false);
				FmGameObject.SetActive(MainGui.SpeakerHint            , false);
				FmGameObject.SetActive(MainGui.LabelAttention         , false);
				break;
			
			// Closes the result popup and the solving window only; the other widgets and the hint
			// color are left unchanged.
			case EsGameState.Exiting:
				FmNguiShortResult.Close();
				MainGui.SolvingWindow.SetActive(false);
				break;

			}
			currentGameState = state;
		}

		/// <summary>
		/// Null or empty text is ignored, so the hint label keeps its previous text.
		/// </summary>
		public void SetInfoText(string text)
		{
			if(!string.IsNullOrEmpty(text))
			{
				MainGui.LabelHintWhatToTo.text = text;
			}
		}

		/// <summary>
		/// The label is activated before its text is set.
		/// </summary>
		public void ShowNextChar(char characterToLearn)
		{
			FmGameObject.SetActive(MainGui.CharLabel    , true);
			MainGui.CharLabel.text = characterToLearn.ToString();
		}
		
		public void ShowSpeakerHint()
		{
			FmGameObject.SetActive(MainGui.SpeakerHint  , true);
		}
		
		public void ShowStartHint()
		{
			MainGui.LabelAttention.gameObject.SetActive(true);
		}
		
		/// <summary>
		/// Opens the comparison popup of the shown digits and the checked input; SetGameState
		/// closes it on Showing and EndOfRounds.
		/// </summary>
		public void ShowIntermediateResult(string presentedChars, List<CheckedChar> enteredChars)
		{
			ZahlenketteIntermediateResult.Show(presentedChars, enteredChars);
		}
		
		public void ShowRemainingRounds(string rounds)
		{
			MainGui.RemainingRounds = rounds;
		}
		
		public void BackToMainMenu()
		{
			Application.LoadLevel("Main");
		}
		
		/// <summary>
		/// Empty on purpose in this view: the level change flag is not shown.
		/// </summary>
		public void SetAutoLevelChange(bool isAutoAdjustable)
		{
		}
		
		public void ShowAutoMaskWindow(bool fullscreen, string title, FmAutoMaskCollection itemCollection, Callback callback)
		{
			FmNguiAutoMaskWindow.Create(fullscreen, title, itemCollection, callback);
		}
		
		/// <summary>
		/// Empty on purpose in this view: the level list is not shown.
		/// </summary>
		public void SetGameLevels(FmGameLevel gameLevels)
		{
		}
		
		public void LevelChanged(FmLevelParameter level)
		{
			MainGui.levelView.LevelChanged(level);
		}
		
		public void SetLevelChangeVisualisationFlag(bool visualizeLevelChanges)
		{
			MainGui.levelView.SetLevelChangeVisualisationFlag(visualizeLevelChanges);
		}
		
		public void ShowHighscore(FmHighscoreViewController controller, Callback callback)
		{
			FmNguiHighscore.ShowHighscore(controller, callback);
		}
		
		/// <summary>
		/// The game controller is passed to the result popup along with the points.
		/// </summary>
		public void ShowResults(int points, FmAutoMaskCollection itemCollection)
		{
			FmNguiShortResult.Show(points, itemCollection, gameController);
		}
		
		/// <summary>
		/// The message is formatted here with string.Format, so format and msgParams must match.
		/// </summary>
		public void ShowTextFeedback(EFmFeedbackType feedbackType, string format, params object[] msgParams)
		{
			FmNguiFeedbackMessage.Show(feedbackType, string.Format(format, msgParams));
		}

		public void HideTextFeedback()
		{
			FmNguiFeedbackMessage.Close();
		}

		public void ShowInfoMessage(string text)
		{
			FmNguiInfoBox.ShowInfoBox(LocCommonGame.Translated.TheTask, text);
		}

		public void HideInfoMessage()
		{
			FmNguiInfoBox.CloseAll();
		}

		/// <summary>
		/// Running SetGameState again with the stored state rewrites the translated hint and button
		/// texts in the new language.
		/// </summary>
		public void LanguageChanged(FmLanguage language)
		{
			SetGameState(currentGameState);
		}
	}
}
