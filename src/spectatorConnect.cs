/*
 * When setTargetConnect is called, stores this object's name as the spectator room and the map
 * object's name as the spectator map in Globals.
 */
using UnityEngine;


public class spectatorConnect : MonoBehaviour
{
	private multiplayerManager mp_Manager;
	
	public GameObject map_name;
	
	// Use this for initialization
	void Start ()
	{
		mp_Manager = GameObject.Find("multiplayerManager").GetComponent(typeof(multiplayerManager)) as multiplayerManager;
	}
	
	public void setTargetConnect ()
	{
		Globals.MP_SpectatorViewRoom = this.gameObject.name;
		Globals.MP_SpectatorViewMap = map_name.name;
	}
}
