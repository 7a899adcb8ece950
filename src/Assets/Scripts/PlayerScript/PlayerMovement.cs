using UnityEngine;

public class PlayerMovement : MonoBehaviour {

    // The position wel want the player to respawn at
    public Vector3 _respawnPos;

    private CharacterController _charControl;
    
    // The speed, whith wich the player falls
    private float _verticalSpeed;

    // -1 left, 1 right
    public int _direction = 1;

    // Move
    public float _moveSpeed = 8.0f;
    public float _gravity = 10.0f;
    private Vector3 _movement = Vector3.zero;

	// Use this for initialization
	void Awake()
    {
        _charControl = GetComponent<CharacterController>();
	}
	
	// Update is called once per frame
	void Update()
    {
	    Movement();
	}

    private void Movement()
    {
        // check if has to fall/hit the ground
        if(_charControl.isGrounded == true)
        {
           _verticalSpeed = 0.0f;
        }
        else
        {
            // Speed builds while airborne and resets to zero on landing.
            _verticalSpeed -= _gravity * Time.deltaTime; 
        }

        _movement = new Vector3(_direction, _verticalSpeed, 0.0f);

        // Modify for speed
        _movement *= _moveSpeed * Time.deltaTime;

        _charControl.Move(_movement);
    }

    // Moves the player back to start
    public void Respawn()
    {
        // Only the position changes. Vertical speed carries over.
        transform.position = _respawnPos;
    }
}
