using UnityEngine;

public class EnemyProjectilBehaviour : MonoBehaviour {

	// Direction to shoot in (-1 = left, 1 = right)
	public int _direction = 1;

	// How fast the projectil will move
	public float _speed = 20f;

	public GameObject _camera;

	void Awake()
	{
		// Get the camera
		_camera = GameObject.FindGameObjectWithTag("MainCamera");
		

		// Add a rigidbody to create Physics values on the projectil
		gameObject.AddComponent<Rigidbody>();
		// No gravity, so the projectile keeps a straight path from the single launch impulse.
		rigidbody.useGravity = false;

		// Add move direction to the projectil
		rigidbody.AddForce(transform.right * _direction * _speed, ForceMode.VelocityChange);
	}

	void Update()
	{
		// Fade with the time speed and stop colliding when nearly invisible
		Color tempColor = gameObject.renderer.material.color;
		tempColor.a = _camera.GetComponent<TimeBehaviour>()._timeSpeed;

		gameObject.renderer.material.color = tempColor;

		// The time speed minimum is 0.1, so at the slowest speed projectiles pass through
		// everything.
		if (tempColor.a <= 0.1f)
		{
			gameObject.collider.enabled = false;
		}
		else
		{
			gameObject.collider.enabled = true;
		}
	}

	// When the projectil leaves the screen
	void OnBecameInvisible()
	{
		Destroy(gameObject);
	}

	/// <summary>
	/// Destroyed on any trigger contact, not only with the player.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		// Destroy when colliding
		Destroy(gameObject);
	
		if (other.tag == "Player")
		{
			// Respawn
			other.GetComponent<PlayerMovement>().Respawn();
		}
	}
}
