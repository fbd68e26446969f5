using UnityEngine;

public class LionAIHandler : MonoBehaviour {
	
	public Animator anim;
	public Animation anum;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void canActivate()
	{
	}

	public void canAnimalwalk()
	{
		anum.enabled = true;
		anum.Play ();
		anim.SetBool("canWalk",true);
	}

	public void canAnimalRun()
	{
		anim.SetBool("canRun",true);
	}

	public void canAnimalJump()
	{
		anim.SetBool("canJump",true);
	}
}
