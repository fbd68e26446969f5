using UnityEngine;

/// <summary>
/// manage enemy pointing to the vip enemy, enemy one points to vip man
/// </summary>
public class EnemyPoiinting : MonoBehaviour {

	/// <summary>
	/// EnemyPointingAI reads only one of these flags, and only in its Start.
	/// </summary>
	public bool one ;
    public bool two;
    public bool three;
	
	// Use this for initialization
	void Start (){
	
	}
	
	// Update is called once per frame
	void Update (){
	
	}
}
