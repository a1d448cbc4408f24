/*
 * Drives the player in the Game state: each frame it clamps and shows health, ends the game at
 * zero, rotates and moves from keys or from flags set by the on-screen button methods, and fires.
 * Each shot spawns a short-lived trigger sphere carrying PatronControllerScr, pushed forward by
 * physics, with a random effect attached. A magazine counter starts a reload animation that blocks
 * firing. Health also changes through hit_player, enemy projectiles and HP pickups.
 */
using UnityEngine;


public class PlayerControllerScr : MonoBehaviour {

	public GameObject[] Patron;
	public UILabel text;
	
	/// <summary>
	/// Update keeps this at most 100; pickups can push it higher until the next frame clamps it.
	/// </summary>
	public int Health;
	
	public float speed_move;
	public float speed_rotate;
	
	public AudioSource AUDIO;
	public AudioClip[] clips;
	
	public GameObject model;
	
	public GameObject[] Effects;
	
	public UIButton[] buttons;
	
	public Camera CAMERA;
	
	
	


	/// <summary>
	/// With Need_Reload false, shots do not decrement the magazine count.
	/// </summary>
	public bool Need_Reload; 
	public int CountPatronInMagazine;
	public int currentCountPatronInMagazine; 
	
	
	private bool fire;
	
	
	private Animation animashka;
	private bool shooting;
	
	
	private bool rot_left;
	private bool rot_right;
	
	private bool run_r;
	private bool run_l;
	private bool run_back;
	private bool run_forward;
	
	public AudioSource AUDIO1;
	public AudioSource AUDIO2;
	
	
	
	private int index; 
	// Use this for initialization
	void Start () {
	// Caches the legacy Animation component, which hit_player uses.
	animashka = animation;
	}
	
	// Update is called once per frame
	void Update () {
		// Nothing, including input and health checks, runs outside the Game state.
		if (NGameMenu.Instance.State != NGameMenu.EType.Game)
			return;

		if(Health > 100)
		{
			Health = 100;	
		}
		
		text.text = Health.ToString();
		
		if(Health < 1)
			{
			SoundPlayer.Instance.Play("loose");
				NGameMenu.Instance.OnLost();
			}
		
		if(Input.GetKey(KeyCode.A)||rot_left)
		{
			transform.Rotate(0, -speed_rotate * Time.deltaTime, 0);	
		}	
		
		if(Input.GetKey(KeyCode.D)||rot_right)
		{
			transform.Rotate(0, speed_rotate * Time.deltaTime, 0);	
		}	
		
				
		if(Input.GetKey(KeyCode.W))
		{
			transform.Rotate(-speed_rotate * Time.deltaTime, 0, 0);	
		}	
		
		if(Input.GetKey(KeyCode.S))
		{
			transform.Rotate(speed_rotate * Time.deltaTime, 0, 0);	
		}	
		
		
		
		
		
		if(Input.GetKey(KeyCode.LeftArrow)||run_l)
		{
			transform.Translate(-speed_move * Time.deltaTime, 0, 0);	
			
			
		}
		
		
		if(Input.GetKey(KeyCode.RightArrow)||run_r)
		{
			transform.Translate(speed_move * Time.deltaTime, 0, 0);	
			
			
		}
		
		
		if(Input.GetKey(KeyCode.UpArrow)||run_forward)
		{
			transform.Translate(0,0,speed_move * Time.deltaTime);	
				
			
			// Height is capped at 2 only after a forward or back step, since pitching with W/S can
			// tilt the local forward axis upward.
			if(transform.position.y > 2)
			{
				transform.position = new Vector3(transform.position.x, 2, transform.position.z);	
			}
			
			
		}
		
		if(Input.GetKey(KeyCode.DownArrow)||run_back)
		{
			transform.Translate(0,0,-speed_move * Time.deltaTime);	
				
			
			if(transform.position.y > 2)
			{
				transform.position = new Vector3(transform.position.x, 2, transform.position.z);	
			}
			
			}
			
			
		
		if(fire||Input.GetKey(KeyCode.Space))
		{
			// While reloading, the request is ignored and fire stays true, so a button press made
			// during the reload fires once it ends.
			if(animation.IsPlaying("reload"))
			{
				
			}
			else
			{
				animation.Play("shoot");
				
				fire = false;
				
				if(Need_Reload)
				{
					currentCountPatronInMagazine -= 1;	
				}
				
				// The refill happens once the count reaches 0. A magazine of 5 therefore gives five
				// shots, and the fifth shot still fires as the reload starts.
				if(currentCountPatronInMagazine < 1)
				{
					currentCountPatronInMagazine = CountPatronInMagazine;
					animation.Play("reload");
				}
				 AUDIO1.Play();
			
			
				// The projectile starts as a child at local origin, so it takes the player's
				// position and rotation. It is unparented after the force is applied, so it then
				// flies on its own.
				GameObject core = new GameObject();
				
				core.transform.parent = gameObject.transform;
				core.transform.position = gameObject.transform.position;
				core.transform.rotation = gameObject.transform.rotation;
				core.transform.localPosition = new Vector3(0,0,0);
				
				core.AddComponent("SphereCollider");
				core.GetComponent<SphereCollider>().radius = 0.01f;
				core.GetComponent<SphereCollider>().isTrigger = true;
				
				core.AddComponent<Rigidbody>();
				core.GetComponent<Rigidbody>().useGravity = false;
				
				core.name ="PATRON";
				
				core.AddComponent<PatronControllerScr>();
				core.rigidbody.AddRelativeForce(0,0,1000);
				
				core.transform.parent = null;
				
				
				//эффект выстрела
				int a = (int)UnityEngine.Random.Range(0 , Effects.Length - 0.001f);
				// Range(0, Length - 0.001) cast to int picks 0 to Length-1; with 3 effects the
				// float tops out near 2.999, giving index 2.
				GameObject bang = Instantiate(Effects[a]) as GameObject;
				
				bang.name = "light";
				bang.transform.parent = core.transform;
				
				bang.transform.position = core.transform.position;
				bang.transform.rotation = core.transform.rotation;
				
				// The effect, parented to the projectile, is destroyed along with it after two
				// seconds.
				Destroy(core, 2.0f);
				
			}
			
			
		}
		
		
	}
	
	public void hit_player(bool big = false)
	{
		animashka.Play("aaaaa");
		
		
		print("hit");
		Health -= 1;
		// A big hit costs 6 in total, a normal one 1.
		if(big)
		{
			Health -=5;
		}
		
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.tag =="HP1")
		{
			Health += 3;
			Destroy(col.gameObject);
		}
		
		
		if(col.tag =="HP2")
		{
			// This adds 40 and plays AUDIO2, while HP1 adds 3 without sound; both destroy the
			// pickup so it counts once.
			Health += 40;
			
			AUDIO2.Play();
			Destroy(col.gameObject);
		}
		
			
	}
	
	#region Кнопки
	/// <summary>
	/// Each On/Off pair sets or clears a flag that Update reads alongside its key, so a held button
	/// acts like a held key.
	/// </summary>
	public void rot_leftOn()
	{
		rot_left = true;	
	}	
	
	public void rot_leftOff()
	{
		rot_left = false;	
	}	
	
	
	
	
	public void rot_rightOn()
	{
		rot_right = true;	
	}	
	
	public void rot_rightOff()
	{
		rot_right = false;	
	}	
	
	
	
	public void run_leftOn()
	{
		run_l = true;	
	}	
	
	public void run_leftOff()
	{
		run_l = false;
	}	
	
	
	
	
	
	public void run_rightOn()
	{
		run_r = true;	
	}	
	
	public void run_rightOff()
	{
		run_r = false;	
	}	
	
	
	
	
	public void run_backOn()
	{
		run_back = true;	
	}	
	
	public void run_backOff()
	{
		run_back = false;	
	}	
	
	
	
	
	public void run_forwardOn()
	{
		run_forward = true;	
	}	
	
	public void run_forwardOff()
	{
		run_forward = false;	
	}	
	
	
	
	
	public void fireOn()
	{
		fire = true;	
	}	
	
	public void fireOff()
	{
		fire = false;	
	}	
	
	#endregion
}
