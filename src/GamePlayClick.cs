using UnityEngine;

/// <summary>
/// Gameplay state on the "UI Root" object.
/// </summary>
public class GamePlayClick : MonoBehaviour {

	public bool is_headShoot;
	public bool isGameover;
	public bool civillionDown;

	void Awake () {
		Singleton<UniversalController>.Instance.gamePlayclick_ref = this;
	}

	/// <summary>
	/// Marks the game over and shows the game-over panel under this UI root.
	/// </summary>
	public void showGameoverUI () {
		isGameover = true;
		GameObject gameOverPanel = (GameObject)Instantiate(Resources.Load("GamePlayUI/gameOverPanel"));
		gameOverPanel.transform.parent = transform;
		gameOverPanel.transform.localPosition = new Vector3(0, 0, 0);
		gameOverPanel.transform.localScale = new Vector3(1, 1, 1);
	}
}
