using UnityEngine;

/// <summary>
/// This level's head-shot bonus, cleared once it has been paid.
/// </summary>
public class BasicScoreHandler : Singleton<BasicScoreHandler> {

	public int headShoot;

	public void restAllTemp () {
		headShoot = 0;
	}
}
