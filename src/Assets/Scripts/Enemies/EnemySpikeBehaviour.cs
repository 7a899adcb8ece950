using UnityEngine;

public class EnemySpikeBehaviour : MonoBehaviour {

	public GameObject _camera;

	// Use this for initialization
	void Awake()
	{
		// Get the camera
		_camera = GameObject.FindGameObjectWithTag("MainCamera");
	}
	
	// Update is called once per frame
	void Update()
	{
		// Fade with the time speed and stop colliding when nearly invisible
		Color tempColor = gameObject.renderer.material.color;
		tempColor.a = _camera.GetComponent<TimeBehaviour>()._timeSpeed;

		// At exactly 0.2 the collider keeps its previous state. The time speed starts at 0.2.
		if (tempColor.a < 0.2f)
		{
			gameObject.collider.enabled = false;
		}
		else if (tempColor.a > 0.2f)
		{
			gameObject.collider.enabled = true;
		}

		gameObject.renderer.material.color = tempColor;
	}
}
