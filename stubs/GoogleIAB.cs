// Stand-in for the Google Play billing plug-in (GoogleIAB), a billing service that is not here.
// There is no store: every purchase is answered unpaid, and that answer is printed.
using UnityEngine;

public static class GoogleIAB
{
	public static void purchaseProduct(string sku)
	{
		Runner.Print("billing: " + sku + " not purchased (unpaid)");
	}
}
