/*
 * Drives an energy refill panel during gameplay. Each frame it recomputes the seconds left in the
 * current refill interval from the start time saved in PlayerPrefs, writes them as mm:ss into
 * EnergyHandler's shared string, and shows that string on a label. When the interval has run out
 * it grants one energy, capped at 8, and restarts the interval from now. The refill button opens a
 * confirmation prefab or a not-enough-gems prefab, depending on the store's answer.
 */
using UnityEngine;

public class EnergyGamePlay : MonoBehaviour {

	public GameObject energy_refill_timer_lbl;
	public GameObject energyPanel;

	void Start () {
		
		TimeShowIntoMinutesAndSecond();
	}

	void Update () {
		// The label is set from the string before it is recomputed below, so it shows the value
		// from the previous frame.
		EnergyRefillTimer();
		TimeShowIntoMinutesAndSecond();
	}

	void EnergyRefillTimer(){
		
		energy_refill_timer_lbl.GetComponent<UILabel>().text = EnergyHandler.EnergyRefillPanelTimer;
		
	}

    public void EnergyRefillBtnClicked(){
		
		
		PlayerPrefs.SetString("ComingFromWhichScreen", "EnergyRefill");
		print("confirmation pop up show");
		
		if(StoreManager.Instance.canBuyJemsItem(10)){
			
			// Each click creates a new prefab and parents it under UI Root with unit scale and
			// zero local position.
			GameObject confrimationPopUp = Instantiate(Resources.Load("UIPrefab/ConfirmationPanel_GamePlay")) as GameObject;
			confrimationPopUp.transform.parent = GameObject.Find("UI Root").transform;
			confrimationPopUp.transform.localScale = Vector3.one;
			confrimationPopUp.transform.localPosition = Vector3.zero;
			Debug.Log("buy with diamond");
		}else{
			GameObject notEnoughJemsPannel = Instantiate(Resources.Load("UIPrefab/NotEnoughJemsPanel")) as GameObject;
			notEnoughJemsPannel.transform.parent = GameObject.Find("UI Root").transform;
			notEnoughJemsPannel.transform.localScale = Vector3.one;
			notEnoughJemsPannel.transform.localPosition = Vector3.zero;
			Debug.Log("buy coins or diamonds");
		}
		
	 }
	
	public void BackBtnClicked(){
		
		energyPanel.SetActive(false);
	}

	int GetTotalIntervelForEnergyRefill()
	{
		// Remaining seconds are the interval length minus the time since the saved start, and a
		// missing start reads as 0. Example: start 1000, now 1130 and length 600 give 600 - 130 =
		// 470.
		int lastRefillTime = PlayerPrefs.GetInt("InitialTimeInSeconds", 0);
		int currTime = System.Convert.ToInt32(TimeInSeconds());
		int netTotalTime = currTime - lastRefillTime;
		int totalInterval = EnergyHandler.TotalTimeInSecond - netTotalTime;
		
		return totalInterval;
		
		
	}

	void TimeShowIntoMinutesAndSecond(){
		
		int totalInterval = GetTotalIntervelForEnergyRefill();
		
		if(totalInterval >= 0){
			// 470 seconds becomes 7 minutes and 50 seconds, shown as 07:50; a part below 10 gets a
			// leading zero.
			int energy_timer_remain_minuts = totalInterval / 60;
			int energy_timer_remain_second = totalInterval % 60;
			
			string energyRefillMinute = string.Empty;
			string energyRefillSecond = string.Empty;
			
			if(energy_timer_remain_minuts < 10){
				energyRefillMinute = "0" + energy_timer_remain_minuts;
			}else{
				energyRefillMinute = energy_timer_remain_minuts.ToString();
			}
			
			if(energy_timer_remain_second < 10){
				energyRefillSecond = "0" + energy_timer_remain_second ;
			}else{
				energyRefillSecond = energy_timer_remain_second.ToString();
			}
			
			EnergyHandler.EnergyRefillPanelTimer = energyRefillMinute + ":" + energyRefillSecond + string.Empty;
		}else{
			
		    Debug.Log("+++++++++++++++ timer "+EnergyHandler.GetEnergy());
		    // Saving now as the new start makes the next frame compute a full interval again, so
		    // one energy is added per elapsed interval rather than on every frame.
		    EnergyHandler.SetEnergy(System.Math.Min(EnergyHandler.GetEnergy()+1, 8));
		    PlayerPrefs.SetInt("InitialTimeInSeconds", System.Convert.ToInt32(TimeInSeconds()));
		    EnergyHandler.isTimerActive = true;
		}
		
	}
	
	public double TimeInSeconds()
	{
		System.DateTime epochStart = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
		double timestamp = (System.DateTime.UtcNow - epochStart).TotalSeconds;
		return timestamp;
	}
	
	
}
