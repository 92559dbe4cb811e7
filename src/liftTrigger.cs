using UnityEngine;

public class liftTrigger : MonoBehaviour
{
public BHopController player;
float playerGravity;

void Start()
{
// Waits ten seconds for the networked local player to spawn before looking it up; an entry into
// the lift looks it up again while it is missing.
Invoke("searchForPlayer", 10f);
}

void searchForPlayer()
{
if(GameObject.Find("playa_local"))
{
player = GameObject.Find("playa_local").GetComponent(typeof(BHopController)) as BHopController;
}
}

void OnTriggerEnter (Collider other)
{
if(!player)
{
searchForPlayer();
}
if(player && other.gameObject == player.gameObject)
{
playerGravity = player.gravity;
}
}

void OnTriggerStay (Collider other)
{
if(player && other.gameObject == player.gameObject)
{
// Negative gravity inside the lift volume pushes the local player upward; their own gravity is
// restored on exit.
player.gravity = -1;
}
}

void OnTriggerExit (Collider other)
{
if(player && other.gameObject == player.gameObject)
{
player.gravity = playerGravity;
}
}
}
