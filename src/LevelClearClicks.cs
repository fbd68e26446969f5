/*
 * On start, mutes the camera's music, counts consecutive clears in PlayerPrefs, pays the coin
 * reward for the cleared level, logs an analytics event and shows an interstitial ad. The reward
 * depends on MissionController's selected mission and, for mission 1, on whether this scene is the
 * highest unlocked level. QuitToMenu, restartLevel and nextLevel are button handlers that each ask
 * the Ads-tagged object to show an interstitial, play a click sound and then load a scene.
 */
using UnityEngine;

public class LevelClearClicks : MonoBehaviour {

	[HideInInspector]
	int total_score;
	public UILabel missionReward;
	public UILabel message;
	public GoogleAnalyticsV3 ref_analytics;

	
	void Start () {
		if (Constants.isMusicOn()) {
				Camera.main.GetComponent<AudioSource>().loop=false; 				
				Camera.main.GetComponent<AudioSource>().mute=true;
		}

		print ("MissionController.Instance.selectedMission==2 "+ MissionController.Instance.selectedMission);
		print ("MissionController.Instance.GetTotalUnlockedMissions " + MissionController.Instance.GetTotalUnlockedMissions ());
		// ConsectiveLevel grows by one on each clear; with no saved value the first clear stores
		// 1.
		PlayerPrefs.SetInt("ConsectiveLevel",PlayerPrefs.GetInt("ConsectiveLevel",0)+1);

		checkLevelModeText ();

		if (PlayerPrefs.GetInt ("RemoveAdsStatus", 0) == 0) {
		}

		// The analytics component is looked up by tag, and the event is only logged when one is
		// found or already assigned in the inspector.
		if (GameObject.FindGameObjectWithTag ("Analytics") != null) {
			ref_analytics= GameObject.FindGameObjectWithTag ("Analytics").GetComponent<GoogleAnalyticsV3>();	
		}
		if (ref_analytics != null) {
			ref_analytics.LogEvent(new EventHitBuilder()
			                       .SetEventCategory("LevelStatus")
			                       .SetEventAction (" Clear")
			                       .SetEventValue (MissionController.Instance.selectedLevel)); 	
		}
		HZInterstitialAd.show("default");
	}

	public void checkLevelModeText()
	{
		DescriptionModel descModel;
		if(MissionController.Instance!=null){
			descModel= DescriptionController.Instance.getDescModel(MissionController.Instance.selectedLevel);
		}
		else
		{
			descModel= DescriptionController.Instance.getDescModel(1);
		}
		// Mission 2 pays most_wanted_score plus BasicScoreHandler's headShoot value. restAllTemp
		// runs only after AddCoins, so the sum still uses this level's values.
		if (MissionController.Instance.selectedMission==2) {
			print (" unlo"+ PlayerPrefs.GetInt("unlockedLevelsOfMission"+1,1));
			missionReward.text=descModel.most_wanted_score.ToString();
			total_score= System.Convert.ToInt32(descModel.most_wanted_score)+
				System.Convert.ToInt32(BasicScoreHandler.Instance.headShoot);
			StoreManager.Instance.AddCoins(total_score);
			BasicScoreHandler.Instance.restAllTemp();
			message.text=descModel.motivated_messages;
			Debug.Log("MOTIVATED WANTED MESSAGE"+descModel.motivated_messages);
			// Marks this scene as played under its build index minus 19. For example, scene index
			// 25 sets random_level_6 to 1.
			int v=Application.loadedLevel-19;
			PlayerPrefs.SetInt("random_level_"+v,1);
			Debug.Log ("CURRETN LEVEL IS"+Application.loadedLevel); 

			Debug.Log("V IS"+v);
		}
		else if(MissionController.Instance.selectedMission==1){
			
			string currentLevelName=Application.loadedLevelName;			
			
			// Scene names are expected in the form prefix_number. For example, Lion_7 gives level
			// 7; a name without an underscore makes the index read throw.
			string[] seperateArr = currentLevelName.Split ('_');
			int level= System.Convert.ToInt32(seperateArr[1]);			
			int unlockedLevelNumberInSelectedMission= 
				PlayerPrefs.GetInt("unlockedLevelsOfMission"+MissionController.Instance.selectedMission,1);
			// Below the unlocked count the level is a replay paying normal_score, plus a flat 40
			// on a headshot. An equal value means a first clear: the next level is unlocked and
			// first_attempt_score plus headShoot is paid. Above the count nothing is paid. With 5
			// levels unlocked, Lion_3 is a replay and Lion_5 a first clear.
			if(level<unlockedLevelNumberInSelectedMission)
			{
				missionReward.text=descModel.normal_score.ToString();
				if(UniversalController.Instance.gamePlayclick_ref.is_headShoot)
				{
					total_score= System.Convert.ToInt32(descModel.normal_score)+40;
				}
				else{
					total_score= System.Convert.ToInt32(descModel.normal_score);
				}
				message.text=descModel.motivated_messages;
				StoreManager.Instance.AddCoins(total_score);
				BasicScoreHandler.Instance.restAllTemp();
			}
			else if(level==unlockedLevelNumberInSelectedMission)
			{ 
				print("ITS FIRST ATTEMPT");
				MissionController.Instance.UnLockedNextLevel();
				missionReward.text=descModel.first_attempt_score.ToString();
				total_score= System.Convert.ToInt32(descModel.first_attempt_score)+
					System.Convert.ToInt32(BasicScoreHandler.Instance.headShoot);
				message.text=descModel.motivated_messages;
				StoreManager.Instance.AddCoins(total_score);
				BasicScoreHandler.Instance.restAllTemp();
			}
			
			
		}
	}
	public void QuitToMenu()
	{
		GameObject temp= GameObject.FindGameObjectWithTag("Ads");
		if (temp != null) {
				temp.SendMessage("ShowInterstitial");
		}
		GameObject.Find ("SoundHandler").GetComponent<GamePlaySoundHandler> ().SoundToPlay ("btnClick");
		Application.LoadLevel(0);
	}
	
	public void restartLevel()
	{
		GameObject temp= GameObject.FindGameObjectWithTag("Ads");
		if (temp != null) {
				temp.SendMessage("ShowInterstitial");
		}
		GameObject.Find ("SoundHandler").GetComponent<GamePlaySoundHandler> ().SoundToPlay ("btnClick");
		Destroy(this.gameObject,0f);
		// Time.timeScale is global and is kept across LoadLevel, so it is reset to 1 before the
		// scene reloads.
		Time.timeScale = 1;
		Application.LoadLevel( Application.loadedLevel);
		
	}
	
	public void nextLevel()
	{
		GameObject temp= GameObject.FindGameObjectWithTag("Ads");
		if (temp != null) {
				temp.SendMessage("ShowInterstitial");
		}
		GameObject.Find ("SoundHandler").GetComponent<GamePlaySoundHandler> ().SoundToPlay ("btnClick");
		Time.timeScale = 1;
		if(MissionController.Instance.selectedMission==1){
			// On Lion_15 no scene is loaded. Otherwise selectedLevel is incremented first, and the
			// scene name is built from the new value; for example, level 7 loads Lion_8.
			if(!Application.loadedLevelName.Equals("Lion_15")){
				MissionController.Instance.selectedLevel=MissionController.Instance.selectedLevel+1;
				Application.LoadLevel("Lion_"+MissionController.Instance.selectedLevel);	
			}
		}
		else if(MissionController.Instance.selectedMission==2){
			if(!Application.loadedLevelName.Equals("Lion_30")){
			}
		}
	}
	
	private void AssignNextLevelDescription()
	{
		DescriptionModel descModel = DescriptionController.Instance.getDescModel (MissionController.Instance.selectedLevel);
		Debug.Log ("MissionController.Instance.selectedLevel" + MissionController.Instance.selectedLevel);
		Debug.Log (string.Empty + descModel.heading);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
