using UnityEngine;

public class PatronEnemyControllerScr : MonoBehaviour {
	
	public int Strange;
	public Collider ccoll;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col)
	{
		ccoll = col;
		if(col.tag == "PLAYER")
		{
			print("SHOTED Player!!!");
			// A hit costs 1 + Strange health, so Strange 0 costs 1 and Strange 4 costs 5.
			col.GetComponent<PlayerControllerScr>().Health -= 1+Strange;
		}	
		
	}	
	
	
}
