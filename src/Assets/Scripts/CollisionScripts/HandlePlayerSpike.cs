/*
 * Respawns any Player-tagged object that enters this spike's trigger.
 */
using UnityEngine;

public class HandlePlayerSpike : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			// Respawn
			other.gameObject.GetComponent<PlayerMovement>().Respawn();
		}
	}
}
