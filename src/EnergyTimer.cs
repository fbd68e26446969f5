/*
 * Runs the refill countdown shown while energy is zero. Each frame it computes the seconds left
 * from the saved start time and writes them as mm:ss both to its own label and to EnergyHandler's
 * shared string. While it counts, it holds EnergyHandler's periodic refill off. Once the countdown
 * has passed zero, it restarts the saved start, grants exactly one energy, hides the label, and
 * hands control back to EnergyUI by refreshing its icons and scheduling its periodic check again.
 */
using UnityEngine;

public class EnergyTimer : MonoBehaviour {
	
	public GameObject EnergyRefillTimerLbl;
	public GameObject energy_Panel;
	/// <summary>
	/// Set once the countdown reaches zero or goes negative; the next frame with a negative
	/// remainder uses it to grant energy and then clears it.
	/// </summary>
	bool IsEnergyRefillTimerStop;
	void Start () {
	
		IsEnergyRefillTimerStop = false;
	}
	
	void Update () {
		
		StartTimer();
	
	}
	
	public void StartTimer()
	{
		if(EnergyHandler.GetEnergy() == 0){
			
			EnergyRefillTimerLbl.SetActive(true);
			// A value above -1 means zero or more seconds remain, so the countdown keeps showing. A
			// countdown that ran out unseen is shown once, which marks it finished.
			if(GetTotalIntervelForEnergyRefill() > -1 || !IsEnergyRefillTimerStop){
				Debug.Log("Start Timer ON................ "+GetTotalIntervelForEnergyRefill());
				// Holding isTimerActive false stops EnergyUI's periodic check from adding energy
				// while this countdown runs.
				EnergyHandler.isTimerActive = false;
				TimeShowIntoMinutesAndSecond();
				
			}else if(IsEnergyRefillTimerStop && GetTotalIntervelForEnergyRefill() < 0){
				Debug.Log("Start Timer OFF................ "+GetTotalIntervelForEnergyRefill());
				PlayerPrefs.SetInt("InitialTimeInSeconds", System.Convert.ToInt32(TimeInSeconds()));
				IsEnergyRefillTimerStop = false;
				EnergyHandler.SetEnergy(1);
				EnergyHandler.isTimerActive = true;
				EnergyRefillTimerLbl.SetActive(false);
				gameObject.GetComponent<EnergyUI>().PlusOrMinusEnergyLevel();
				// Schedules EnergyUI's check to run at once and then every 10 seconds.
				gameObject.GetComponent<EnergyUI>().InvokeRepeating("TimeCheckToIncreaseEnergy", 0.0f,10.0f);
			}
    	}
	}
	
	int GetTotalIntervelForEnergyRefill()
	{
		int lastRefillTime = PlayerPrefs.GetInt("InitialTimeInSeconds", 0);
		Debug.Log("lastrefillTime"+lastRefillTime);
		int currTime = System.Convert.ToInt32(TimeInSeconds());
		int netTotalTime = currTime - lastRefillTime;
		int totalInterval = EnergyHandler.TotalTimeInSecond - netTotalTime;
		
		return totalInterval;
		
		
	}
	
	void TimeShowIntoMinutesAndSecond(){
		
		int totalInterval = GetTotalIntervelForEnergyRefill();
		Debug.Log("------netTotalTime--------- " + totalInterval);
		if(totalInterval >= 0){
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
			
			EnergyRefillTimerLbl.GetComponent<UILabel>().text = energyRefillMinute + ":" + energyRefillSecond + string.Empty;
			EnergyHandler.EnergyRefillPanelTimer = energyRefillMinute + ":" + energyRefillSecond + string.Empty;
			
			// Reaching exactly 0 also sets the flag, so once the display has read 00:00, the next
			// frame with a negative remainder can grant the energy.
			if(totalInterval == 0){
				IsEnergyRefillTimerStop = true;
			}
		}else{
			
		    Debug.Log("+++++++++++++++ "+IsEnergyRefillTimerStop);
		
			IsEnergyRefillTimerStop = true; 
		}
		
	}
	
	public double TimeInSeconds()
	{
		System.DateTime epochStart = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
		double timestamp = (System.DateTime.UtcNow - epochStart).TotalSeconds;
		return timestamp;
	}
	
}
