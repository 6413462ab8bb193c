// Stand-in for the ad and share services (IGamesAdsManager), which are not here: nothing is shown
// or shared; each request is printed.
using UnityEngine;

public class IGamesAdsManager
{
	public static readonly IGamesAdsManager Instance = new IGamesAdsManager();

	public void ShowAd(GameState state)
	{
		Runner.Print("ads: show ad (" + state + ")");
	}

	public void HideGplus()
	{
		Runner.Print("ads: hide G+ button");
	}

	public void Share()
	{
		Runner.Print("share: requested");
	}
}
