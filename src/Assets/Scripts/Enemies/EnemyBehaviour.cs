using UnityEngine;

public class EnemyBehaviour : MonoBehaviour {

	public GameObject _camera;

	public float _repeatRate = 3.0f;

	/// <summary>
	/// The repeat rate is read once here, so later changes do not alter the firing interval.
	/// </summary>
	void Awake()
	{
		// Get the camera
		_camera = GameObject.FindGameObjectWithTag("MainCamera");

		// Shooter
		InvokeRepeating("ShootProjectile", 0.5f, _repeatRate);
	}

	void Update()
	{
		// Set transparency based on the Time Speed 
		Color tempColor = gameObject.renderer.material.color;
		// Inverse of the projectiles and spikes: fully opaque only when time speed reaches 0.
		tempColor.a = 1.0f - _camera.GetComponent<TimeBehaviour>()._timeSpeed;

		gameObject.renderer.material.color = tempColor;
	}

	void ShootProjectile()
	{
		// Create the projectiles at the enemy position
		Instantiate(Resources.Load("Prefabs/EnemyProjectile"), transform.position, Quaternion.identity);

	}
}
