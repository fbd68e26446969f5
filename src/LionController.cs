/*
 * Drives a NavMeshAgent lion. It spawns at a random LionSpawnPoints object and walks toward a
 * random walk target. After lion_CanChooseTarget seconds it picks a real civilian and chases it
 * while all civilians flee. When it reaches the prey it kills it and starts game over. The calls
 * run in order: findTheTarget sets isTargetFound and selected_Prey, startUpdate opens the
 * canUpdateController gate one second later, and only then does Update chase. An active golden
 * bullet slows everything and closes that gate. canDie handles the lion's death and, by game mode,
 * the level clear.
 */
using UnityEngine;
using System.Collections;

public class LionController : MonoBehaviour {

	public enum AnimalMood{ Aggressive, Normal};

	public Transform blood_pos;
	
	public GameObject bloodOnGround;
	/// <summary>
	/// Both arrays hold the Civil-tagged objects found at Start. civillian is used for group speed
	/// changes, and TargetsToAttack for choosing the prey.
	/// </summary>
	GameObject[] civillian;
	public state lionState;
	int counter;
	
	bool isTargetFound=false;

	NavMeshAgent agent;
	Animator animator;
	GameObject[] walkTargets;
	GameObject[] TargetsToAttack;
	int selected_Prey;

	public AnimalMood Animal_Mood;
	GameObject uI;

	public enum state{idle, walking,running,attacking,die};

	// Use this for initialization
	void Awake () {
		canUpdateController = false;
		agent=GetComponent<NavMeshAgent>();
		animator=GetComponent<Animator>();
		uI = GameObject.Find ("UI Root");
		counter = 0;
	}

	void initialNavMeshParameters()
	{
		agent.speed = 0.2f;
	}

	/// <summary>
	/// Random.Range with int bounds excludes the upper bound. With 3 spawn points the index is 0, 1
	/// or 2.
	/// </summary>
	void Start () {
		TargetsToAttack = GameObject.FindGameObjectsWithTag ("Civil");
		civillian = GameObject.FindGameObjectsWithTag ("Civil");
		walkTargets = GameObject.FindGameObjectsWithTag ("LionWalkTargets");
		
		GameObject[] spawnpts = GameObject.FindGameObjectsWithTag ("LionSpawnPoints");
		
		int index = Random.Range (0, spawnpts.Length);
		transform.position=spawnpts [index].transform.position;
		
		if (walkTargets.Length > 0) {
			
			animator.SetBool("canWalk",true);
			lionState=state.walking;
			int pos_selected = Random.Range (0,walkTargets.Length);
			agent.SetDestination (walkTargets [pos_selected].transform.position);
		}

		Invoke ("findTheTarget", lion_CanChooseTarget);
	}
	
	public void findTheTarget()
	{

		// When a golden bullet is active or the lion is dead, no prey is chosen and isTargetFound
		// stays false.
		if(golden_bullet_mover.is_golden_bullet || lionState.Equals(state.die))
			return;
		if (isTargetFound) {
			return;		
		}
		
			isTargetFound = true;

		bool twist=false;
		// The loop keeps drawing random indices until it hits a civilian whose CivillionAI is not
		// fakeCivil. It requires at least one such object among the Civil-tagged ones; otherwise
		// it never ends.
		while(!twist){

			selected_Prey = Random.Range (0, TargetsToAttack.Length);
			Debug.Log("SELECTED INDEX"+selected_Prey +" LENGTH IS "+TargetsToAttack.Length);
			CivillionAI civilian = TargetsToAttack[selected_Prey].GetComponent<CivillionAI>();

			if(civilian!=null)
			if(!civilian.fakeCivil)
			{
				twist=true;

				// Every civilian starts fleeing first. The prey is then slowed to 0.3 while the
				// lion runs at 1, so the lion can catch it.
				runCiviliian();
				animator.SetBool("canWalk",false);
				GameObject.Find ("SoundHandler").GetComponent<GamePlaySoundHandler> ().SoundToPlay ("lion_roar");
				GameObject.Find ("SoundHandler").GetComponent<GamePlaySoundHandler> ().SoundToPlay ("maleHelp");
				animator.SetBool("canRun",true);
				agent.speed=1f;
				lionState = state.running;
				agent.SetDestination (TargetsToAttack [selected_Prey].transform.position);
			
				TargetsToAttack[selected_Prey].GetComponent<NavMeshAgent>().speed=0.3f;
				
				Invoke ("startUpdate", 1f);
			}
		}
	}


	void startUpdate()
	{
		canUpdateController = true;
	}
	#region Civillian Functions

	/// <summary>
	/// Only civilians whose Animator and NavMeshAgent are both enabled are touched, so disabled
	/// ones keep their state.
	/// </summary>
	void slowCiviliian()
	{
		foreach (GameObject civil in civillian) {
			if(civil.GetComponent<Animator>().enabled && civil.GetComponent<NavMeshAgent>().enabled){
				civil.GetComponent<Animator> ().speed = 0.05f;
				civil.GetComponent<NavMeshAgent>().speed=0.001f;
			}
		}
	}


	void resumeCiviliian()
	{
		foreach (GameObject civil in civillian) {
			if(civil.GetComponent<Animator>().enabled && civil.GetComponent<NavMeshAgent>().enabled){
				civil.GetComponent<Animator> ().speed = 1f;
				civil.GetComponent<NavMeshAgent>().speed=0.17f;
			}
		}
	}

	/// <summary>
	/// Fake civilians run at a random 0.4 to 0.8 toward their FixedFakeDest. Real ones run at 0.76
	/// toward a random civilRunning object, which requires at least one such object to exist. Both
	/// kinds have their CivillionAI updates switched off.
	/// </summary>
	void runCiviliian()
	{
		GameObject[] s = GameObject.FindGameObjectsWithTag ("civilRunning");
		GameObject[] behindRun = GameObject.FindGameObjectsWithTag ("civilFakeHide");
	
		foreach (GameObject civil in civillian) {
			if(civil.activeInHierarchy)
			    if(civil.GetComponent<Animator>().enabled && civil.GetComponent<NavMeshAgent>().enabled){
					civil.GetComponent<Animator> ().speed=1f;
					civil.GetComponent<Animator>().SetBool("canRun",true);
					civil.GetComponent<CivillionAI>().canUpdate=false;
					civil.GetComponent<CivillionAI>().startUpdate=false;
				
					if(civil.GetComponent<CivillionAI>().fakeCivil){
						civil.GetComponent<NavMeshAgent>().speed=Random.Range(0.4f,0.8f);
						civil.GetComponent<CivillionAI>().canUpdate=false;
						civil.GetComponent<CivillionAI>().startUpdate=false;
						civil.GetComponent<NavMeshAgent>().SetDestination( civil.GetComponent<FixedFakeDest>().dest.transform.position);
					}else
					{
						civil.GetComponent<NavMeshAgent>().speed=0.76f;
						civil.GetComponent<CivillionAI>().canUpdate=false;
						civil.GetComponent<CivillionAI>().startUpdate=false;
						civil.GetComponent<NavMeshAgent>().SetDestination(s[Random.Range(0,s.Length)].transform.position);
					}


				}
		}
	}
#endregion

	
	void Update () {
		// This repeats every frame while the golden bullet is active. Pending target and start
		// invokes are cancelled and the chase gate is closed, so the chase only resumes if
		// startUpdate is invoked again.
		if (golden_bullet_mover.is_golden_bullet) {
			agent.speed=0.001f;
			animator.speed=0.001f;
			CancelInvoke("findTheTarget");
			CancelInvoke("startUpdate");
			slowCiviliian();
			canUpdateController=false;
			return;
		}

		if(!canUpdateController)
			return;

		Debug.Log("UPDATE"+canUpdateController);
		if (!isTargetFound || TargetsToAttack == null || lionState.Equals(state.die))
						return;
				// The destination is reset each frame because the prey keeps moving.
				agent.SetDestination (TargetsToAttack [selected_Prey].transform.position);
		Debug.Log("AGENT DIS IS"+agent.remainingDistance);
		if (agent.remainingDistance < 0.3f ) {	

			if(UniversalController.Instance.gamePlayclick_ref.isGameover)
				return;
				agent.Stop(true);
				TargetsToAttack[selected_Prey].GetComponent<NavMeshAgent>().Stop(true);
				animator.SetBool("canAttack",true);
				TargetsToAttack[selected_Prey].GetComponent<Animator>().SetBool("canDie",true);
				GameObject.Find ("SoundHandler").GetComponent<GamePlaySoundHandler> ().SoundToPlay ("lion_roar");
				GameObject.Find ("SoundHandler").GetComponent<GamePlaySoundHandler> ().SoundToPlay ("civilDie");
				FireInterface a= FindObjectOfType<FireInterface>();
				UniversalController.Instance.gamePlayclick_ref.civillionDown=true;
				// Game over starts only while the FireInterface is still active. Hiding it stops
				// further shots, and FindObjectOfType no longer finds it.
				if(a==null || !a.gameObject.activeInHierarchy)
					return;
				a.gameObject.SetActive(false);
				
				// Untagging removes the prey from later Civil tag searches.
				TargetsToAttack[selected_Prey].GetComponent<CivillionAI>().tag="Untagged";
				StartCoroutine("GameOver");
			   // Closing the gate makes the attack run only once.
			   canUpdateController=false;
		}
	
		}


	bool canUpdateController = false;
	public float lion_CanChooseTarget;

		/// <summary>
		/// The die state makes findTheTarget and Update bail out. resumeCiviliian runs after
		/// runCiviliian, so civilians that are still enabled end at speed 0.17, not at the run
		/// speeds.
		/// </summary>
		public void canDie(bool last_lion)
		{
		agent.speed = 0;
		agent.Stop (true);

		lionState = LionController.state.die;
		runCiviliian ();
				animator.speed = 1f;
				resumeCiviliian ();

		animator.SetBool ("canDie", true);
		gameObject.tag = "Untagged";
		Invoke ("spreadBlood", 2f);

		// Modes are compared by enum name. In Multiple mode each death lowers Lions_limit, and the
		// level clears only when the limit is at or below 0 and last_lion is true. With a limit of
		// 2, the first kill leaves 1 with no clear, and a second kill with last_lion set reaches 0
		// and clears.
		if(UniversalController.Instance.gameModeHandler_ref.SelectedMode.ToString().Equals(Mode.Multiple.ToString())){
			UniversalController.Instance.gameModeHandler_ref.Lions_limit--;
			if(UniversalController.Instance.gameModeHandler_ref.Lions_limit<=0 && last_lion){
				GameObject.Find ("SoundHandler").GetComponent<GamePlaySoundHandler> ().SoundToPlay ("lion_hit");
				// Run on the mode handler: a robot is destroyed in this frame, and its coroutines with it.
				UniversalController.Instance.gameModeHandler_ref.StartCoroutine(LevelClear());
			}
			else
			{
				Debug.Log("GENERATE NEW LION");
			}
			
		}
		else if(UniversalController.Instance.gameModeHandler_ref.SelectedMode.ToString().Equals(Mode.Single.ToString()))
		{
			if(last_lion){
				GameObject.Find ("SoundHandler").GetComponent<GamePlaySoundHandler> ().SoundToPlay ("lion_hit");
				// In Single mode, any lion killed with last_lion set clears the level.
				StartCoroutine("LevelClear");
			}
			
		}
		

	}

	void spreadBlood()
	{
		if (Constants.isBloodOn ()) {

			Center_pt pt= FindObjectOfType<Center_pt>();
			print ("Blood is disable"); 
		}
	}
	
	/// <summary>
	/// After 4 seconds, a mission 1 or mission 2 panel is placed under UI Root. Local position and
	/// scale are reset after reparenting so the panel sits at the origin at unit scale. For other
	/// missions only the sound plays.
	/// </summary>
	IEnumerator LevelClear()
	{
		yield return new WaitForSeconds(4);
		if(MissionController.Instance.selectedMission==1){
			GameObject ler=  (GameObject) Instantiate(Resources.Load ("GamePlayUI/LevelClear")) as GameObject;
			ler.transform.parent = uI.transform;
			ler.transform.localPosition = new Vector3 (0, 0, 0);
			ler.transform.localScale = new Vector3 (1, 1, 1);
		}else if(MissionController.Instance.selectedMission==2){
			GameObject ler=  (GameObject) Instantiate(Resources.Load ("GamePlayUI/LevelClear2")) as GameObject;
			ler.transform.parent = uI.transform;
			ler.transform.localPosition = new Vector3 (0, 0, 0);
			ler.transform.localScale = new Vector3 (1, 1, 1);
		}


		GameObject.Find ("SoundHandler").GetComponent<GamePlaySoundHandler> ().SoundToPlay ("LevelUp");
		print ("LEVEL CLEAR");
	}
	
	/// <summary>
	/// After 3 seconds, UI Root is asked to show its game-over UI if it was found in Awake.
	/// </summary>
	IEnumerator GameOver()
	{
		yield return new WaitForSeconds (3);
		GameObject.Find ("SoundHandler").GetComponent<GamePlaySoundHandler> ().SoundToPlay ("missionFailed");
		if(uI!=null)
			uI.SendMessage("showGameoverUI");
		
	}


	public enum Mode{None,Single,Multiple,Endless,TimeBase};
}
