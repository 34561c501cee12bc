/*
 * Receives input-method text, commit, click and cancel strings by method name and mirrors them
 * into UIInput's static edit state.
 */
using UnityEngine;

public class HalfScreenEditBoxListener : MonoBehaviour
{
	private void message(string str)
	{
		int iStartComma = str.LastIndexOf(",start=");
		int iEndComma = str.LastIndexOf(",end=");
		// For "abc,start=1,end=3" this gives text abc with selection 1 to 3. The last occurrence
		// of each marker is used, so the text itself may contain those markers.
		int iStart = int.Parse(str.Substring(iStartComma + 7, iEndComma - iStartComma - 7));
		int iEnd = int.Parse(str.Substring(iEndComma + 5, str.Length - iEndComma - 5));
		UIInput.imeText = str.Substring(0, iStartComma);
		UIInput.curIMEInput.value = UIInput.imeText;
		UIInput.curIMEInput.selectionStart = iStart;
		UIInput.curIMEInput.selectionEnd = iEnd;
	}
	
	private void CommitInput(string str)
	{
		UIInput.imeText = str;
		UIInput.curIMEInput.CommitInput();
		UIInput.isIuputing = false;
	}
	
	private void OnInputClick(string xy)
	{
		// xy has the form x_y, and both parts must parse as int.
		string[] xAyB = xy.Split('_');
		UIInput.isIuputing = false;
		if (UIInput.curIMEInput != null)
		{
			UIInput.curIMEInput.OnImeClick(int.Parse(xAyB[0]), int.Parse(xAyB[1]));
		}
	}
	
	private void CanelInput()
	{
		UIInput.isIuputing = false;
	}
}
