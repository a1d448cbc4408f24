using UnityEngine;

public class PatronControllerScr : MonoBehaviour {

	public GameObject[] enemy;
	
	// Use this for initialization
	void Start () {
	enemy = GameObject.FindGameObjectsWithTag("Enemy");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// One enemy loses 1 health per bullet, and the bullet is then hidden so it cannot hit again.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Enemy")
		{
			print("SHOTED!!!");
			col.GetComponent<EnemyControllerScr>().health -= 1;
			gameObject.SetActive(false);
		}
		
	}
}
