using UnityEngine;

/// <summary>
/// On "RunTimePanelsShow": the panel telling the player that the gems do not cover a price.
/// </summary>
public class NotEnoughJems : MonoBehaviour {

	public GameObject jemsPanel;

	public void InitializeJemsPanel () {
		jemsPanel.SetActive(true);
	}
}
