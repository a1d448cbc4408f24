using UnityEngine;

public class EnemyControllerScr : MonoBehaviour {

	public int health;
	
	// Update is called once per frame
	void Update () {
		if(health < 1)
		{
			Destroy(gameObject);
		}
	}
}
