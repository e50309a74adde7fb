/*
 * Shows a popup comparing the presented digit string with the player's checked input, and closes
 * it again. The static root field holds the current popup, so the static Show and Close calls work
 * without an instance. The popup's own component animates its opening in Start and clears root in
 * OnDestroy, so root also goes back to null when the popup is destroyed in some other way.
 */
using System.Collections.Generic;
using LorroMex.Helper;
using LorroMex.PlatformHelper.Tweening;
using UnityEngine;

namespace LorroMex.PlatformHelper
{
	public class ZahlenketteIntermediateResult: MonoBehaviour
	{
		const string PrefabId = "IntermediateResultComplete";
		static GameObject root = null;
		
		public static void Show(string presentedString, List<CheckedChar> enteredChars)
		{
			GameObject window = FmLoadPrefab.LoadPrefab(PrefabId);
			// If the prefab cannot be loaded, nothing is shown and root is unchanged.
			if(null == window) return;

			root = window;
			FmUILabel.SetText(root, "LabelVorgabe", presentedString);
			FmUILabel.SetText(root, "LabelInput", CreateResultText(enteredChars));
			
			GameObject mark = FmGameObject.FindInChildren(root, "CheckMark");
			// The check mark is shown only if every entered character is correct.
			mark.SetActive(IsCorrect(enteredChars));
		}
		
		public static void Close()
		{
			if(null != root)
			{
				GameObject.Destroy(root);
				root = null;
			}
		}
		
		/// <summary>
		/// An empty list counts as correct, because no character fails.
		/// </summary>
		private static bool IsCorrect(List<CheckedChar> enteredChars)
		{
			foreach(CheckedChar c in enteredChars)
			{
				if(!c.IsCorrect) return false;
			}
			return true;
		}
		
		/// <summary>
		/// Puts an NGUI color code, green for correct or red for wrong, in front of each character.
		/// Example: "4" correct and "7" wrong give ok+"4"+nok+"7".
		/// </summary>
		private static string CreateResultText(List<CheckedChar> enteredChars)
		{
			string ok  = FmUnityColor.ToNguiHex(109,167,72);
			string nok = FmUnityColor.ToNguiHex(201,58,58);
		
			string resultText = string.Empty;
			foreach(CheckedChar c in enteredChars)
			{
				string color = ok;
				if(!c.IsCorrect) color = nok;
				resultText += string.Format("{0}{1}", color, c.Character);
			}

			return resultText;
		}
		
		/// <summary>
		/// Clears the static reference when the popup is destroyed, so Close does not destroy it a
		/// second time.
		/// </summary>
		void OnDestroy()
		{
			root = null;
		}
		
		public void Start()
		{
			TweenPopupAnimation.AnimateOpening(gameObject);
		}
		
	}
}
