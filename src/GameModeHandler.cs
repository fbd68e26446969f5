/*
 * Holds the selected game mode and spawns waves of enemies at tagged spawn points. Awake counts
 * the existing LionEnemy objects into Lions_limit and registers this instance on the
 * UniversalController singleton. Start clears the wave flag and caches the spawn points.
 * GenerateRobots adds a level-scaled count to Lions_limit and starts one delayed spawn coroutine
 * per enemy, and the robots_Wave flag stops a second wave from starting.
 */
using UnityEngine;
using System.Collections;

public class GameModeHandler : MonoBehaviour {

    public enum GameMode
    {
        None,
        Single,Multiple, Endless, TimeBase, WaveMode
    }

    public GameObject bot1;
    public GameObject bot2;
    public bool robots_Wave;
    public int Lions_limit;
    GameObject[] spawnpoints;


    public GameMode SelectedMode=GameMode.None;

	// Use this for initialization

    void Awake()
    {
        Lions_limit = 0;
        Lions_limit = GameObject.FindGameObjectsWithTag("LionEnemy").Length;
        // Other scripts reach this handler through the singleton, so it registers in Awake, before
        // any Start runs.
        Singleton<UniversalController>.Instance.gameModeHandler_ref = this;
    }

	void Start () {
        robots_Wave = false;
        // g_robot indexes this array, so the scene needs at least one object tagged
        // LionSpawnPoints.
        spawnpoints = GameObject.FindGameObjectsWithTag("LionSpawnPoints");
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void GenerateRobots(int current_Level)
    {
        if (robots_Wave) return;

        // Integer division: levels 4 and 5 both give 6 + 2 = 8 enemies, and level 7 gives 9.
        int perRowLimt = 6 + System.Convert.ToInt32(current_Level/2);
        Lions_limit += perRowLimt ;

        for (int i = 0; i < perRowLimt; i++)
        {
            StartCoroutine(g_robot());
        }

        // Once this is set, later calls return at the guard above, and Start is the only place
        // that clears it.
        robots_Wave = true;
    }


    IEnumerator g_robot()
    {
        // Every coroutine starts in the same frame, so the whole wave appears together about 4
        // seconds later. Each spawn point is picked on its own, so two enemies can share one.
        yield return new WaitForSeconds(4f);
        int index = Random.Range(0, spawnpoints.Length);

        // Spawned enemies take this handler's rotation, and only bot2 is used here.
        GameObject bot = Instantiate(bot2, spawnpoints[index].transform.position, transform.rotation) as GameObject;
        

    }

    public void checkLevel() 
    {
        switch (Singleton<MissionController>.Instance.selectedMission)
        {
            case 1:
                {
                    break;
                }
            case 2:
                {
                    
                    break;
                }
            case 3:
                {
                    
                    break;
                }
            case 4:
                {
                    
                    break;
                }
            case 5:
                {

                    break;
                }

            case 6:
                {
                    break;
                }
            case 7:
                {
                    break;
                }
            case 8:
                {
                    break;
                }
            case 9:
                {
                    break;
                }
            case 10:
                {
                    break;
                }
            case 11:
                {
                    break;
                }
            case 12:
                {
                    break;
                }
            case 13:
                {
                    break;
                }
            case 14:
                {
                    break;
                }
            case 15:
                {
                    break;
                }
            default:
                {
                    
                    break;
                }
        }
    }

    
}
