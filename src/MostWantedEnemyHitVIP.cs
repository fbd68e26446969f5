/*
 * Scripts an enemy that, 17 seconds after start, walks to a randomly chosen EnemyTarget point and
 * faces vipPOs. Seven seconds after arriving it draws the pistol and fires. If it is still tagged
 * Enemy, the VIP is hit 1.4 seconds later, the enemy dies 2 seconds after that, and a game-over
 * panel appears 3 seconds later. Each stage is a timed Invoke, and changing the tag stops the walk
 * or the kill.
 */
using UnityEngine;

public class MostWantedEnemyHitVIP : MonoBehaviour {
	NavMeshAgent nav;
	int pos;
	public GameObject[] target;
	public GameObject vipMan;
	public GameObject pistol;
	public GameObject vipPOs;
	Vector3 s;
	bool startUpdate;
	Animator anim;

	// Use this for initialization
	void Start () {
		pistol.SetActive (false);
		nav = GetComponent<NavMeshAgent>();
		anim=GetComponent<Animator>();
		target=GameObject.FindGameObjectsWithTag("EnemyTarget");
		pos=Random.Range(0,target.Length);
		// The target position is copied once at start, so later moves of the target object are not
		// followed.
		s= new Vector3(target[pos].transform.position.x,target[pos].transform.position.y,target[pos].transform.position.z);

		Invoke ("followTarget", 17f);
	}


	// Update is called once per frame
	void Update () {
		// While a golden bullet is active, movement and animation are slowed every frame and
		// arrival is not checked.
		if(golden_bullet_mover.is_golden_bullet){
			nav.speed=0.01f;
			GetComponent<Animator>().speed=0.1f;
			return;
		}
		// Once the path is computed, a remaining distance under 0.01 counts as arrival. Clearing
		// startUpdate makes this fire only once.
		if(startUpdate)
		if(nav.enabled)
			if(!nav.pathPending && nav.remainingDistance<0.01f)
				{
					nav.Stop(true);
					nav.speed=0;
					startUpdate=false;
					transform.LookAt(vipPOs.transform.position);

					anim.SetBool("canLook",true);
					Invoke ("hitTarget", 7f);
				}
		
	}

	void hitTarget()
	{
		if(!golden_bullet_mover.is_golden_bullet){
			transform.LookAt(vipPOs.transform.position);
			pistol.SetActive(true);
			anim.SetBool("canFire",true);
			// The tag is checked again, so an enemy untagged during the wait fires but never kills
			// the VIP.
			if(gameObject.tag.Equals("Enemy")){
				Invoke("dieTarget",1.4f);
			}
		}
	}

	void alertCivil()
	{
		
	}
	void run()
	{
		
	}

	void dieTarget()
	{
		GameObject.Find ("SoundHandler").GetComponent<GamePlaySoundHandler> ().SoundToPlay ("enemyFire");
		vipMan.GetComponent<CivilBehavior> ().IdlecivilResponse (vipMan, vipMan);
		GameObject.Find ("SoundHandler").GetComponent<GamePlaySoundHandler> ().SoundToPlay ("femaleDie");
		Invoke("killSelf",2f);
	}
	void killSelf()
	{
		GameObject.Find ("SoundHandler").GetComponent<GamePlaySoundHandler> ().SoundToPlay ("enemyFire");
		GameObject.Find ("SoundHandler").GetComponent<GamePlaySoundHandler> ().SoundToPlay ("civilDie");
		GetComponent<Animator>().SetBool("canDie",true);
		Invoke("gameOver",3f);
	}
	void gameOver()
	{
		GameObject uI = GameObject.Find ("UI Root");
		GameObject.Find ("SoundHandler").GetComponent<GamePlaySoundHandler> ().SoundToPlay ("missionFailed");
		GameObject gameOverPanel = (GameObject)Instantiate(Resources.Load ("GamePlayUI/gameOverPanel")) as GameObject;
		gameOverPanel.transform.parent = uI.transform;
		gameOverPanel.transform.localPosition = new Vector3 (0, 0, 0);
		gameOverPanel.transform.localScale = new Vector3 (1, 1, 1);
	}

	void followTarget()
	{
		if(tag.Equals("Enemy"))
		{
			GetComponent<Animator>().SetBool("canWalk",true);
			nav.destination=s;
			nav.speed=0.17f;
			transform.LookAt(s);
			startUpdate=true;
		}
	}
}
