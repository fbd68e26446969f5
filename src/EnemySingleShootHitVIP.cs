using UnityEngine;

public class EnemySingleShootHitVIP : MonoBehaviour {

    #region private data members
    //Navigation mesh agent of this enemy

    private NavMeshAgent nav;
	
    //index of the randomly chosen target
    int pos ;
	
    //target for the enemy to run
    public GameObject[] target;
	
    public GameObject vipMan;
    public GameObject pistol;

    //to match the vector of enemy agent's destination
    private Vector3 s;

    //if we have to change update function
    bool startUpdate;

    //model enemy to hide after firing
    public GameObject hide;

    Animator anim;

    #endregion
    #region private functions
    /// <summary>
    /// Timeline after arrival: 14 s talking, then hitTarget; 1.6 s later dieTarget; 1.5 s later
    /// run; 2.6 s later gameOver. That is 19.7 s in all.
    /// </summary>
    void Start() {
        // The pistol stays hidden until hitTarget shows it.
        pistol.SetActive(false);
        nav = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();
		
		//Get the targets to move
		target = GameObject.FindGameObjectsWithTag("EnemyTarget");
		pos = Random.Range(0,target.Length);
		
		//Vector3 type of s
		s = target[pos].transform.position;
		
		//invoke the follow target function after some time to create a delay
        Invoke("followTarget", 2f);
		
	}

    void Update () {

        if (golden_bullet_mover.is_golden_bullet)
        {
            nav.speed = 0.01f;
            GetComponent<Animator>().speed = 0.1f;
        }
		else if(startUpdate && nav.enabled)
		{
			//if the enemy has reached its destination, it turns to the vip and starts talking
			if(!nav.pathPending && nav.remainingDistance < 0.01f)
			{
                nav.Stop(true);
                nav.speed = 0f;
				// Cleared first so that the talk and the hitTarget timer are set up only once.
				startUpdate=false;
                transform.LookAt(vipMan.transform.position);
                vipMan.transform.LookAt(transform.position);
                anim.SetBool("canTalk", true);
                
                Invoke("hitTarget", 14f);
            }
		}
	}

    void hitTarget() {
        // A golden bullet active at this moment cancels the shot and every later step of the
        // chain.
        if (!golden_bullet_mover.is_golden_bullet)
        {
            transform.LookAt(vipMan.transform.position);
            pistol.SetActive(true);
            anim.SetBool("canHit", true);
            // Only an object still tagged Enemy goes on to dieTarget, run and gameOver.
            if (gameObject.tag.Equals("Enemy"))
            {
                Invoke("dieTarget", 1.6f);
            }
        }
	}
    void run() {
        anim.SetBool("canHide", true);
        nav.destination = hide.transform.position;
        // The agent was stopped with speed 0 on arrival, so it must be resumed and given speed
        // again before it heads to hide.
        nav.Resume();
        nav.speed = 0.7f;
        transform.LookAt(hide.transform.position);
        Invoke("gameOver", 2.6f);
        
    }
    void dieTarget() {
        GameObject.Find("SoundHandler").GetComponent<GamePlaySoundHandler>().SoundToPlay("enemyFire");
        vipMan.GetComponent<CivilBehavior>().CivilResponse(vipMan, vipMan);
        GameObject.Find("SoundHandler").GetComponent<GamePlaySoundHandler>().SoundToPlay("civilDie");
        Invoke("run", 1.5f);
    }

    void gameOver()
    {
        GameObject trans = GameObject.Find("UI Root");
        GameObject.Find("SoundHandler").GetComponent<GamePlaySoundHandler>().SoundToPlay("missionFailed");
        GameObject gameOverObjct = (GameObject)Instantiate(Resources.Load("GamePlayUI/gameOverPanel"));
        gameOverObjct.transform.parent = trans.transform;
        gameOverObjct.transform.localPosition = new Vector3(0f, 0f, 0f);
        gameOverObjct.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    void followTarget() {
        // Untagged objects never start walking, so the arrival logic in Update stays off.
        if (gameObject.tag.Equals("Enemy"))
        {
            nav.destination = s;
            nav.speed = 0.17f;
            transform.LookAt(s);
            GetComponent<Animator>().SetBool("canWalk", true);
            startUpdate = true;
        }
    }
    #endregion
}
