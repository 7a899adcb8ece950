using UnityEngine;

public class NextLevel : MonoBehaviour {

	// Next level that we want to load
	public string _nextLevel = "Next Level";

	// When we touch the area
	void OnTriggerEnter(Collider other)
	{
		// Check if the next level exist
		if (Application.CanStreamedLevelBeLoaded(_nextLevel))
		{
			// Any collider entering triggers the load, not only the player.
			Application.LoadLevel(_nextLevel);
		}
	}
}
