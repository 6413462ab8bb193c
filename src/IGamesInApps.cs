/// <summary>
/// The game's in-app products. The store sells the first two; the purchase prompt sells 1 (all
/// levels) and 4 (all guns).
/// </summary>
public class IGamesInApps {
	public static IGamesInApps Instance = new IGamesInApps();
	public string[] allSkus = {"remove_ads", "unlock_all_levels", "unlock_all_cars", "coin_pack", "unlock_all_guns"};
}
