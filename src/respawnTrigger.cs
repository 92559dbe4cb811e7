/*
 * Passes this trigger's respawnID and the entering collider's PhotonView to
 * gameManager.setRespawn.
 */
using UnityEngine;

public class respawnTrigger : MonoBehaviour
{
	
	public int respawnID;
	public gameManager game_manager;
	
	void OnTriggerEnter (Collider other)
	{
		game_manager.setRespawn (respawnID, other.gameObject.GetComponent<PhotonView>());
	}
}
