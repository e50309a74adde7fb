/*
 * Declares the states a Zahlenkette view can be switched into, and the view contract through which
 * game logic pushes those states, texts, single characters, hints, intermediate results and
 * remaining rounds to the display.
 */
using LorroMex.GameHelper;
using System.Collections.Generic;

namespace LorroMex
{
    public enum EsGameState
    {
        /// <summary>
        /// Grundstellung is fixed at 0, so the members after it take 1, 2, 3 and so on in
        /// declaration order, and reordering them changes their numeric values.
        /// </summary>
        Grundstellung = 0,
        WaitForStart,
        Learning,
        Solving,
        ZwischenergebnisAnzeigen,
        ErgebnisAnzeigen,
        Help,
        Unknown,
        Showing,
        EnterSolution,
        Correction,
        Brave,
        EndOfRounds,
        Exiting
    }

    public interface IZahlenketteView : IFmGameView, IFmShowAutoMaskWindow
    {
        void SetGameState(EsGameState state);
        void SetInfoText(string text);
        void ShowNextChar(char outChar);
        void ShowSpeakerHint();
        void ShowStartHint();
        void ShowIntermediateResult(string presentedChars, List<CheckedChar> enteredChars);
        void ShowRemainingRounds(string rounds);
    }
}
