using UnityEngine;

public class liftTrigger : MonoBehaviour
{
public BHopController player;

void Start()
{
// Waits ten seconds for the networked local player to spawn before looking it up.
Invoke("searchForLift", 10f);
}

void searchForLift()
{
if(GameObject.Find("playa_local"))
{
player = GameObject.Find("playa_local").GetComponent(typeof(BHopController)) as BHopController;
}
}

void OnTriggerStay ()
{
if(player)
{
// Negative gravity inside the lift volume pushes the player upward; 15 is restored on exit.
player.gravity = -1;
}
}

void OnTriggerExit ()
{
if(player)
{
player.gravity = 15;
}
}
}
