/*
 * Start publishes the instance statically; State stays Game until OnLost sets Lost.
 */
using UnityEngine;

public class NGameMenu : MonoBehaviour {

	public static NGameMenu Instance;
	
	public enum EType { Game, Lost }
	
	public EType State = EType.Game;
	
	// Use this for initialization
	void Start () {
		Instance = this;
	}
	
	public void OnLost()
	{
		State = EType.Lost;
	}
}
