/*
 * Shows an interstitial on start, then after 1.5 seconds pauses the game by setting Time.timeScale
 * to 0, shows the AttentionPanel found at start, and hides itself.
 */
using UnityEngine;

public class LoadingPanel : MonoBehaviour {
	GameObject AttentionPanel;

	// Use this for initialization
	void Start () {
		AttentionPanel=GameObject.Find ("AttentionPanel");
		Invoke ("LoadingPanelDelayToDisable",1.5f);
		GameObject temp=GameObject.FindGameObjectWithTag("Ads");
		if(temp!=null)
		{
			temp.SendMessage("ShowInterstitial");
		}

	}
	
	void LoadingPanelDelayToDisable()
	{
		Time.timeScale = 0f;
		AttentionPanel.SetActive(true);
		gameObject.SetActive(false);
	}
	
}
