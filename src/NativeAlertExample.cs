/*
 * Shows native Android yes/no prompts offering to unlock all guns or all levels, storing which one
 * was asked in a static field. A Yes from the alert listener then starts a Google in-app purchase
 * of the matching SKU.
 */
using UnityEngine;
using NativeAlert;

public class NativeAlertExample : MonoBehaviour 
{

	private string log = string.Empty;
	public static string askedProduct=string.Empty;
	public static int gunsshowtimes;
	public static int levelshowtimes;
	void OnEnable()
	{
		// Handlers are attached on enable and removed on disable, so only enabled instances
		// respond.
		NativeAlertListener.onFinish += OnAlertFinish;
		NativeAlertListener.onCancel += OnAlertCancel;
		}

			void OnDisable()
			{
				NativeAlertListener.onFinish -= OnAlertFinish;
				NativeAlertListener.onCancel -= OnAlertCancel;
		}

	void OnAlertFinish (string clickedBtn)
	{
		if (clickedBtn == "Yes" && askedProduct == "guns")
		{
			GoogleIAB.purchaseProduct(IGamesInApps.Instance.allSkus[4]);

		}
		if (clickedBtn == "Yes" && askedProduct == "level")
		{
			GoogleIAB.purchaseProduct(IGamesInApps.Instance.allSkus[1]);
		}
		
		if (clickedBtn == "No")
		{
			
		}
	}
	
	void OnAlertCancel ()
	{
		log += "\n Cancelled";
	}

	public static void ShowAlert(){
		askedProduct = "guns";
		NativeAlert.AndroidNativeAlert.ShowAlert (string.Empty, "Do you want to unlock all Guns?", "Yes", "No");
	}
	
	public static void ShowAlert1(){
		askedProduct = "level";
		NativeAlert.AndroidNativeAlert.ShowAlert (string.Empty, "Do you want to unlock all levels?", "Yes", "No");
	}
	
}
