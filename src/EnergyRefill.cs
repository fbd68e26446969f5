/*
 * Mirrors EnergyHandler's shared countdown text on a label every frame. The refill button asks the
 * store whether 10 gems can be spent, then opens either the confirmation panel or the
 * not-enough-gems panel found on RunTimePanelsShow.
 */
using UnityEngine;

public class EnergyRefill : MonoBehaviour {
	
	public GameObject energy_refill_timer;
    GameObject RuntimePanelShow;
	ConfirmationController confirmationPanelInstance;
	TopBar topBarInstance;

	void Start () {
	
		// The panel references are looked up only when RunTimePanelsShow exists in the scene; the
		// confirmation branch of the refill button relies on them.
		if(GameObject.Find("RunTimePanelsShow") != null){
			RuntimePanelShow = GameObject.Find("RunTimePanelsShow").gameObject;
			confirmationPanelInstance = RuntimePanelShow.GetComponent<ConfirmationController>();
			topBarInstance = GameObject.Find ("TopBar").GetComponent<TopBar>();
		}
		
	}
	
	void Update () {

		EnergyRefillTimer();
	}
	 
	void EnergyRefillTimer(){
		
		energy_refill_timer.GetComponent<UILabel>().text = EnergyHandler.EnergyRefillPanelTimer;
		
	}

    public void EnergyRefillBtnClicked(){
		
		
		PlayerPrefs.SetString("ComingFromWhichScreen", "EnergyRefill");
		if(StoreManager.Instance.canBuyJemsItem(10)){
			confirmationPanelInstance.InitializeConfirmationPanel();
			confirmationPanelInstance.SetLabelText("10");	
			confirmationPanelInstance.SetImage("jem_icon");
		    Debug.Log("buy with diamond");
		}else{
			GameObject.Find("RunTimePanelsShow").gameObject.GetComponent<NotEnoughJems>().InitializeJemsPanel();
		    Debug.Log("buy coins or diamonds");
		}
		
	 }
	
	public void BackBtnClicked(){
		
		Destroy(gameObject);
	}
}
