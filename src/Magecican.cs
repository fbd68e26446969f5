/*
 * Makes the magecian blink around the scene. It hides after 5 seconds and reappears 4 seconds
 * later at a random pos point, in a chain of Invoke calls that runs only while its tag is
 * IdleEnemy and no golden bullet is active. disguise ends the chain, untags it and starts a
 * game-over panel.
 */
using UnityEngine;
using System.Collections;

public class Magecican : MonoBehaviour {

	public GameObject[] pos;
	public GameObject magecian;
	public GameObject hideParticles;
	public GameObject appearParticles;
	// Use this for initialization
	void Start () {
		if(!golden_bullet_mover.is_golden_bullet)
			Invoke ("hide",5f);
	}
	
	void hide()
	{
		if (magecian.tag.Equals ("IdleEnemy")) {
						if (!golden_bullet_mover.is_golden_bullet) {
								GameObject dur = (GameObject)Instantiate (hideParticles, magecian.transform.position, magecian.transform.rotation);
								GameObject.Find ("SoundHandler").GetComponent<GamePlaySoundHandler> ().SoundToPlay ("magic");
								magecian.transform.gameObject.SetActive (false);
								Invoke ("appear", 4f);
						}
				}
	}
	void appear()
	{

		if(magecian.tag.Equals("IdleEnemy")){
				if(!golden_bullet_mover.is_golden_bullet){

				// The next hide is scheduled before moving, which keeps the loop going.
				Invoke ("hide",5f);
				magecian.transform.position=pos[Random.Range(0,pos.Length)].transform.position;
				GameObject dur=(GameObject)Instantiate(appearParticles,magecian.transform.position,magecian.transform.rotation);
				magecian.transform.gameObject.SetActive(true);
				GameObject.Find ("SoundHandler").GetComponent<GamePlaySoundHandler>().SoundToPlay("magic");
			}
		}
	}
	public void disguise()
	{
		if(magecian.tag.Equals("IdleEnemy"))
			if(!golden_bullet_mover.is_golden_bullet){
		
		// CancelInvoke drops any pending hide or appear, so the magecian stays hidden.
		CancelInvoke();
		magecian.transform.gameObject.SetActive(false);
		magecian.tag="Untagged";
		StartCoroutine ("GameOver");
	}
	}

	void Update()
	{
	
		if(golden_bullet_mover.is_golden_bullet){
			magecian.GetComponent<Animator>().speed=0.1f;
		}
	}
	IEnumerator GameOver()
	{
		yield return new WaitForSeconds (3);
		
		GameObject uI = GameObject.Find ("UI Root");
		
		GameObject gameOverPanel = (GameObject)Instantiate(Resources.Load ("GamePlayUI/gameOverPanel")) as GameObject;
		GameObject.Find ("SoundHandler").GetComponent<GamePlaySoundHandler> ().SoundToPlay ("missionFailed");
		// The panel is reparented under UI Root and reset to the origin at unit scale.
		gameOverPanel.transform.parent = uI.transform;
		gameOverPanel.transform.localPosition = new Vector3 (0, 0, 0);
		gameOverPanel.transform.localScale = new Vector3 (1, 1, 1);

	}
}
