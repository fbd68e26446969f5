/*
 * Shows the player's energy as a row of icons and refills it over time. A repeating check, active
 * only while EnergyHandler.isTimerActive is true, converts whole elapsed intervals since the saved
 * start time into energy and then restarts that time. On each late update, when energy is zero and
 * the countdown label reads 00:00, it instead sets energy straight from the elapsed intervals and
 * turns the periodic check back on. Start runs the first-run setup before the check and the icon
 * refresh, so a fresh install begins full.
 */
using UnityEngine;

public class EnergyUI : MonoBehaviour {
	
	public GameObject[] EnergyLevelList;
	public GameObject EnergyTimerLbl;
	/// <summary>
	/// Copy of the stored energy taken by the last icon refresh.
	/// </summary>
	[HideInInspector]
    public int EnergyCounter;
    /// <summary>
    /// Minutes per energy unit. Start overwrites the inspector value with EnergyHandler's 10, and
    /// the code divides elapsed minutes by it, so it must not be 0.
    /// </summary>
    public int TimeOfEachEnergy = 1;
	/// <summary>
	/// Maximum energy, and the number of icons EnergyLevelList must hold.
	/// </summary>
	public int TotalEnergyLife = 8;
	/// <summary>
	/// Seconds between repeated calls of TimeCheckToIncreaseEnergy; Start reads it once.
	/// </summary>
	public float CheckTimerToIncreaseEnergy = 10.0f;
	
	void Start () {
		
		TimeOfEachEnergy = EnergyHandler.EachEnergyTimeInMints;
		InitializeEnergyLevel();
		CheckIsTimerLblActive();
		InvokeRepeating("TimeCheckToIncreaseEnergy",0.0f,CheckTimerToIncreaseEnergy);
		PlusOrMinusEnergyLevel();
	}
	
	void LateUpdate(){
		
		CheckIsTimerLblActive();
	}
	
	public void InitializeEnergyLevel(){     // initlialize energy level for singal user
		
		// GetInt returns 0 when the key is missing, so only the first run fills energy to the
		// maximum and then sets the flag to 1.
		if(PlayerPrefs.GetInt("InitializeEnergy") == 0){
			EnergyHandler.SetEnergy(TotalEnergyLife);
			PlayerPrefs.SetInt("InitializeEnergy", 1);
		}
		
	}
	
	void CheckIsTimerLblActive(){
		
		if(EnergyHandler.GetEnergy() == 0){
			EnergyHandler.isTimerActive = false;
			// Acts only while the label is visible and reads exactly 00:00.
			if(EnergyTimerLbl.activeInHierarchy && 
				EnergyTimerLbl.GetComponent<UILabel>().text.Equals("00:00")){
					int lastRefillTime = PlayerPrefs.GetInt("InitialTimeInSeconds",0);
					int currTime = System.Convert.ToInt32(TimeInSeconds());
					int difference = currTime - lastRefillTime;
					int differenceMinutes = difference / 60;
					Debug.Log("TimeInMinutes/TimeOfEachEnergy "+differenceMinutes / TimeOfEachEnergy );
					
					// Energy is zero here, so the level is set rather than added. For example, 25
					// elapsed minutes at 10 per unit gives 2, so energy becomes 2; 80 or more
					// minutes give 8.
					if(differenceMinutes / TimeOfEachEnergy >= 8)
					  {
						EnergyHandler.SetEnergy(8);
						PlayerPrefs.SetInt("InitialTimeInSeconds", System.Convert.ToInt32(TimeInSeconds()));
				        PlusOrMinusEnergyLevel();
					   }else if(differenceMinutes / TimeOfEachEnergy == 7){
					   	 EnergyHandler.SetEnergy(7);
						PlayerPrefs.SetInt("InitialTimeInSeconds", System.Convert.ToInt32(TimeInSeconds()));
				        PlusOrMinusEnergyLevel();
					   }else if(differenceMinutes / TimeOfEachEnergy == 6){
					   	 EnergyHandler.SetEnergy(6);
						PlayerPrefs.SetInt("InitialTimeInSeconds", System.Convert.ToInt32(TimeInSeconds()));
				        PlusOrMinusEnergyLevel();
					   }
					   else if(differenceMinutes / TimeOfEachEnergy == 5){
					   	 EnergyHandler.SetEnergy(5);
						PlayerPrefs.SetInt("InitialTimeInSeconds", System.Convert.ToInt32(TimeInSeconds()));
				        PlusOrMinusEnergyLevel();
					   }
					   else if(differenceMinutes / TimeOfEachEnergy == 4){
					   	 EnergyHandler.SetEnergy(4);
						PlayerPrefs.SetInt("InitialTimeInSeconds", System.Convert.ToInt32(TimeInSeconds()));
				        PlusOrMinusEnergyLevel();
					   }
					   else if(differenceMinutes / TimeOfEachEnergy == 3){
					   	 EnergyHandler.SetEnergy(3);
						PlayerPrefs.SetInt("InitialTimeInSeconds", System.Convert.ToInt32(TimeInSeconds()));
				        PlusOrMinusEnergyLevel();
					   }else if(differenceMinutes / TimeOfEachEnergy == 2){
					   	 EnergyHandler.SetEnergy(2);
						PlayerPrefs.SetInt("InitialTimeInSeconds", System.Convert.ToInt32(TimeInSeconds()));
				        PlusOrMinusEnergyLevel();
					   }else if(differenceMinutes / TimeOfEachEnergy == 1){
					   	 EnergyHandler.SetEnergy(1);
						PlayerPrefs.SetInt("InitialTimeInSeconds", System.Convert.ToInt32(TimeInSeconds()));
				        PlusOrMinusEnergyLevel();
					   }
					
					
					// With less than one full interval, the label stays shown and the periodic
					// check stays off. Otherwise the label hides and periodic refill resumes.
					if(differenceMinutes / TimeOfEachEnergy >= 1){
						Debug.Log(" timer is active then Set Energy 1");
						EnergyTimerLbl.SetActive(false);
						EnergyHandler.isTimerActive = true;
					}
				}
		}
	}
	/// <summary>
	/// Called by InvokeRepeating. Example: a saved start of 0 and a current time of 1900 give 1900
	/// seconds, which is 31 whole minutes or 3 intervals of 10, so energy rises by 3. The saved
	/// start then becomes now, so the extra minute is not carried into the next interval.
	/// </summary>
	void TimeCheckToIncreaseEnergy(){
		Debug.Log("isTimerActive ===== "+EnergyHandler.isTimerActive);
		if(EnergyHandler.isTimerActive){
			int lastRefillTime = PlayerPrefs.GetInt("InitialTimeInSeconds",0);
			int currTime = System.Convert.ToInt32(TimeInSeconds());
			Debug.Log("isTimerActive "+lastRefillTime);
			Debug.Log("currTime "+currTime);
			int difference = currTime - lastRefillTime;
			Debug.Log("DiffTime "+difference);
			int differenceMinutes = difference / 60;
			Debug.Log("TimeInMinutes "+differenceMinutes);
			
			// Each whole interval adds one unit to the energy held, up to 8. Less than one full
			// interval matches no branch, so energy and the saved start stay unchanged.
			if(differenceMinutes / TimeOfEachEnergy >= 8)
			  {
				EnergyHandler.SetEnergy(8);
				PlayerPrefs.SetInt("InitialTimeInSeconds", System.Convert.ToInt32(TimeInSeconds()));
				PlusOrMinusEnergyLevel();
			   }else if(differenceMinutes / TimeOfEachEnergy == 7){
			   	 EnergyHandler.SetEnergy(System.Math.Min(EnergyHandler.GetEnergy()+7, 8));
				PlayerPrefs.SetInt("InitialTimeInSeconds", System.Convert.ToInt32(TimeInSeconds()));
				PlusOrMinusEnergyLevel();
			   }else if(differenceMinutes / TimeOfEachEnergy == 6){
			   	 EnergyHandler.SetEnergy(System.Math.Min(EnergyHandler.GetEnergy()+6, 8));
				PlayerPrefs.SetInt("InitialTimeInSeconds", System.Convert.ToInt32(TimeInSeconds()));
				PlusOrMinusEnergyLevel();
			   }
			   else if(differenceMinutes / TimeOfEachEnergy == 5){
			   	 EnergyHandler.SetEnergy(System.Math.Min(EnergyHandler.GetEnergy()+5, 8));
				PlayerPrefs.SetInt("InitialTimeInSeconds", System.Convert.ToInt32(TimeInSeconds()));
				PlusOrMinusEnergyLevel();
			   }
			   else if(differenceMinutes / TimeOfEachEnergy == 4){
			   	 EnergyHandler.SetEnergy(System.Math.Min(EnergyHandler.GetEnergy()+4, 8));
				PlayerPrefs.SetInt("InitialTimeInSeconds", System.Convert.ToInt32(TimeInSeconds()));
				PlusOrMinusEnergyLevel();
			   }
			   else if(differenceMinutes / TimeOfEachEnergy == 3){
			   	 EnergyHandler.SetEnergy(System.Math.Min(EnergyHandler.GetEnergy()+3, 8));
				PlayerPrefs.SetInt("InitialTimeInSeconds", System.Convert.ToInt32(TimeInSeconds()));
				PlusOrMinusEnergyLevel();
			   }else if(differenceMinutes / TimeOfEachEnergy == 2){
			   	 EnergyHandler.SetEnergy(System.Math.Min(EnergyHandler.GetEnergy()+2, 8));
				PlayerPrefs.SetInt("InitialTimeInSeconds", System.Convert.ToInt32(TimeInSeconds()));
				PlusOrMinusEnergyLevel();
			   }else if(differenceMinutes / TimeOfEachEnergy == 1){
			   	 EnergyHandler.SetEnergy(System.Math.Min(EnergyHandler.GetEnergy()+1, 8));
				PlayerPrefs.SetInt("InitialTimeInSeconds", System.Convert.ToInt32(TimeInSeconds()));
				PlusOrMinusEnergyLevel();
			   }
		}
	}
	/// <summary>
	/// Returns seconds since 08:00 UTC on 1 January 1970. EnergyGamePlay and EnergyTimer use the
	/// same formula, so start times saved by any of them compare directly; callers round the result
	/// to a whole second with Convert.ToInt32.
	/// </summary>
	public double TimeInSeconds()
	{
		System.DateTime epochStart = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
		double timestamp = (System.DateTime.UtcNow - epochStart).TotalSeconds;
		return timestamp;
	}
	
	public void UpdateEnergyLevel(){
		
	}
	/// <summary>
	/// Shows icons 0 to energy minus 1 and hides the rest up to TotalEnergyLife; with energy 3,
	/// icons 0 to 2 show and icons 3 to 7 hide. The list needs at least TotalEnergyLife entries.
	/// </summary>
	public void PlusOrMinusEnergyLevel(){
		
		
		EnergyCounter = EnergyHandler.GetEnergy();
		for( int i = 1 ; i <= EnergyCounter; i ++ ){
		    EnergyLevelList[i-1].gameObject.SetActive(true);
		}
		for(int j = EnergyCounter; j<TotalEnergyLife; j++ ){
			EnergyLevelList[j].gameObject.SetActive(false);
		}
		
	}
}
