using UnityEngine;



/// <summary>
/// For single shoot enemy looking towards vip waiting for some time than run away
/// </summary>
public class EnemyLookAndRun : MonoBehaviour {

    #region private data members

    //Navigation mesh agent of this enemy
    private NavMeshAgent nav;
	
    //index of the randomly chosen target
    int pos ;

    //if we have to change update function
    bool startUpdate;

    //target for the enemy to run
    public GameObject[] target;
	
    //to match the vector of enemy agent's destination
    private Vector3 s ;
    #endregion
	
    #region private functions
    /// <summary>
    /// Needs at least one object tagged EnemyTarget in the scene, or reading target[pos] below
    /// fails. The integer Random.Range excludes its upper bound, so pos always lands in
    /// 0..Length-1.
    /// </summary>
    void Start () {
        startUpdate = false;
        nav = GetComponent<NavMeshAgent>();

        //To make the looking animation true for this enemy
        GetComponent<Animator>().SetBool("canLook",true);
		
		//Get the targets to move
		target = GameObject.FindGameObjectsWithTag("EnemyTarget");
		pos = Random.Range(0 , target.Length);
		
		//Vector3 type of s
		s = target[pos].transform.position;
		
		//invoke the follow target function after some time to create a delay, 
		//so that this enemy will not move instantly with agent but look towards vip for some time
        Invoke("followTarget", 6f);
		
	}

    void GameOver() {
        GameObject.Find("SoundHandler").GetComponent<GamePlaySoundHandler>().SoundToPlay("missionFailed");
        GameObject trans = GameObject.Find("UI Root");
        GameObject gameOverObjct = (GameObject)Instantiate(Resources.Load("GamePlayUI/gameOverPanel"));
        gameOverObjct.transform.parent = trans.transform;
        gameOverObjct.transform.localPosition = new Vector3(0f, 0f, 0f);
        gameOverObjct.transform.localScale = new Vector3(1f, 1f, 1f);
    }
	
    void followTarget() {
        // The run starts only while the object is still tagged Enemy and no golden bullet is
        // active. If either check fails, startUpdate stays false and the arrival check never runs.
        if (gameObject.tag.Equals("Enemy") && !golden_bullet_mover.is_golden_bullet)
        {
            nav.destination = s;
            nav.speed = 0.7f;
            transform.LookAt(s);
            GetComponent<Animator>().SetBool("canRun", true);
            startUpdate = true;
            
        }
	}
	
	void Update () 
	{
        // A golden bullet slows the enemy almost to a stop and skips the arrival check.
        if (golden_bullet_mover.is_golden_bullet)
        {
            nav.speed = 0.01f;
            GetComponent<Animator>().speed = 0.1f;
        }
		else if(startUpdate && nav.enabled)
		{
			//if the enemy has reached its destination, the mission fails
			if(!nav.pathPending && nav.remainingDistance < 0.01f)
			{
				nav.Stop(true);
				nav.speed = 0;
                // Clearing startUpdate means GameOver is scheduled once, not on every frame after
                // arrival.
                Invoke("GameOver" , 3);
                startUpdate = false;
			}
		}
	}
    #endregion
	
}
