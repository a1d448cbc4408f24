/*
 * Spins and slides the object every frame at speeds set in the inspector, scaled by frame time.
 * Start records the starting world position. Update rotates on the enabled axes and translates on
 * the enabled axes in the direction held by toX/toY/toZ. It then flips each direction flag once
 * the object passes its max distance from the start, so the movement swings back and forth around
 * the starting point.
 */
using UnityEngine;

public class NonStopRotateOrMove : MonoBehaviour 
{
	
	public bool RotateIt;
	public bool _RotX;	
	public bool _RotY;	
	public bool _RotZ;
	
	public float RotX;
	public float RotY;
	public float RotZ;

	public bool MoveIt;
	public bool _moveX;
	public bool _moveY;
	public bool _moveZ;
	
	public float moveX;
	public float moveY;
	public float moveZ;
	
	public float maxX;

	public float maxY;

	public float maxZ;
	
	public bool toX = true;

	public bool toY = true;

	public bool toZ = true;

	/// <summary>
	/// World position captured in Start; the bounds in Update are measured from it.
	/// </summary>
	private float StartX;
	
	private float StartY;

	private float StartZ;
	
	private float rotX_K;
	
	private float rotY_K;
	
	private float rotZ_K;
	
	// Use this for initialization
	void Start() 
	{
		StartX = transform.position.x;
		StartY = transform.position.y;
		StartZ = transform.position.z;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		if (RotateIt)
		{
			// Each factor is 1 while its axis is enabled and 0 otherwise, so a disabled axis adds no rotation.
			if(_RotX)
			{
				rotX_K = 1;	
			}
			else
			{
				rotX_K = 0;
			}
			if(_RotY)	
			{
			rotY_K = 1;	
			}
			else
			{
			rotY_K = 0;
			}
			if(_RotZ)	
			{
			 rotZ_K = 1;
			}
			else
			{
			 rotZ_K = 0;
			}
			transform.Rotate(RotX*rotX_K * Time.deltaTime, RotY*rotY_K * Time.deltaTime, RotZ*rotZ_K * Time.deltaTime);
		}
		
		if(MoveIt)
		{
			
			if(_moveX)
			{
				// Translate uses the object's local axes, while the bounds below test world
				// coordinates, so with rotation also on the two can differ.
				if(toX)
				{
				transform.Translate(moveX*Time.deltaTime,0,0);
				}
				else
				{
				transform.Translate(-moveX*Time.deltaTime,0,0);
				}
			}
			
			
			if(_moveY)
			{
				
				
				if(toY)
				{
				transform.Translate (0, moveY*Time.deltaTime, 0);
				}
				else
				{
				transform.Translate (0,-moveY*Time.deltaTime, 0);
				}

			}
			
			
			
			if(_moveZ)
			{
				if(toZ)
				{
				transform.Translate(0, 0, moveZ*Time.deltaTime);
				} else
				{	
				transform.Translate(0, 0, -moveZ*Time.deltaTime);
					
				}
			}
			
			
			
			if(toX)
			{
				// Example: StartX 0 and maxX 3 flip the direction at x > 3 while moving positive
				// and back at x < -3 while moving negative, a swing of about 6 units.
				if(transform.position.x > (StartX + maxX))
				{
					toX = false;
				}
				
			}
			else if (StartX > (transform.position.x + maxX))
			{
				toX = true;
			}
			
			
			
			if(toY)
			{
				// This is the same test as on X and Z, rearranged: it is true when y > StartY +
				// maxY.
				if(StartY < transform.position.y-maxY)
				{
					toY = false;		
				}
				
			}
			else if (StartY > (transform.position.y + maxY))
			{
				toY = true;
			}
			
			
			
			
			if(toZ)
			{
				if(transform.position.z > (StartZ + maxZ))
				{
					toZ = false;
				}
				
			}
			else if (StartZ > (transform.position.z + maxZ))
			{
				toZ = true;
			}
			
			
			
			
		}
		
		
	}
}
