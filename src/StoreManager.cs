using UnityEngine;

/// <summary>
/// The player's coin and gem balances, kept in PlayerPrefs and starting at 0. Gems are bought
/// elsewhere; nothing here adds them.
/// </summary>
public class StoreManager : Singleton<StoreManager> {

	public bool canBuyJemsItem (int price) {
		return PlayerPrefs.GetInt("TotalJems", 0) >= price;
	}

	public void AddCoins (int amount) {
		PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins", 0) + amount);
	}
}
