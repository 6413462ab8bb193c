// Stand-in for the phone's native dialog (NativeAlert), a device that is not here. ShowAlert
// prints the dialog; Answer, the stand-in's own call, delivers the button pressed, or a cancel,
// to the listeners.
using System;
using UnityEngine;

namespace NativeAlert
{
	public static class AndroidNativeAlert
	{
		public static void ShowAlert(string title, string message, string yesButton, string noButton)
		{
			Runner.Print("dialog: " + title + message + " [" + yesButton + "] [" + noButton + "]");
		}
	}

	public static class NativeAlertListener
	{
		public static event Action<string> onFinish;
		public static event Action onCancel;

		/// <summary>The button pressed, or null for a cancel.</summary>
		public static void Answer(string clickedBtn)
		{
			if (clickedBtn == null && onCancel != null)
				onCancel();
			if (clickedBtn != null && onFinish != null)
				onFinish(clickedBtn);
		}
	}
}
