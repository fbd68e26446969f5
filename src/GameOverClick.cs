/*
 * Runs the mission-failed panel. On start it silences the music, resets the consecutive-level
 * counter, freezes game time, fills in the tip, logs a failure event and shows an interstitial ad.
 * Its button handlers play a click sound, restore the time scale, and then load either the menu
 * scene or the current level again.
 */
using UnityEngine;

public class GameOverClick : MonoBehaviour {

    public UILabel gameOverTitle;
    public UILabel gameOverTip;
    public GoogleAnalyticsV3 ref_analytics;
    public GameObject ref_EnergyRefillPopUp;


	void Start () {

        if (Constants.isMusicOn())
        {
            Camera.main.GetComponent<AudioSource>().loop = false;
            Camera.main.GetComponent<AudioSource>().mute = true;
        }
        PlayerPrefs.SetInt("ConsectiveLevel", 0);
        // Freezing time halts gameplay behind the panel, and both button handlers set it back to 1
        // before loading.
        Time.timeScale = 0;
        textOnFailed();

        if (GameObject.FindGameObjectWithTag("Analytics") != null)
        {
            // The reference is replaced only when an Analytics-tagged object exists; otherwise any
            // value set in the Inspector is kept.
            ref_analytics = GameObject.FindGameObjectWithTag("Analytics").GetComponent<GoogleAnalyticsV3>();
        }

        if (ref_analytics != null)
        {

            // Sends the selected level number as the event value.
            ref_analytics.LogEvent(new EventHitBuilder().SetEventCategory("LevelStatus").SetEventAction(" Failed")
            .SetEventValue((long)Singleton<MissionController>.Instance.selectedLevel));
        }
        HZInterstitialAd.show("default");
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Lets other scripts replace the panel title.
    /// </summary>
    public void setFailedText(string s)

    {
        gameOverTitle.text = s;
    }

    /// <summary>
    /// show tip on failed 
    /// </summary>
    void textOnFailed()
    {
       DescriptionModel m=  Singleton<DescriptionController>.Instance.getDescModel(Singleton<MissionController>.Instance.selectedLevel);
       gameOverTip.text = "Find and kill the Robots before they attacks any one";
    }

    public void QuitToMenu()
    {
        GameObject ad = GameObject.FindGameObjectWithTag("Ads");
        if (ad != null)
        {
            ad.SendMessage("ShowInterstitial");
        }
            
        GameObject.Find("SoundHandler").GetComponent<GamePlaySoundHandler>().SoundToPlay("btnClick");
        // Start froze time, and Time.timeScale carries over into the menu scene.
        Time.timeScale = 1;
        // This button goes to scene index 2 in the build settings.
        Application.LoadLevel(2);
    }

    public void restartLevel()
    {
        GameObject ad = GameObject.FindGameObjectWithTag("Ads");
        if (ad != null)
        {
            ad.SendMessage("ShowInterstitial");
        }
            
        GameObject.Find("SoundHandler").GetComponent<GamePlaySoundHandler>().SoundToPlay("btnClick");
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
        Destroy(gameObject, 0f);
    }
}
