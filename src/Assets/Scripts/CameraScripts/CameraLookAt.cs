using UnityEngine;

public class CameraLookAt : MonoBehaviour {

	public GameObject _target;

	Vector3 _offset;
	
	// Use this for initialization
	void Start () {
		// Offset is taken once at Start, so the initial placement sets the follow distance.
		_offset = transform.position - _target.transform.position;
	}
	
	// Update is called once per frame
	void LateUpdate () {

		Vector3 _pos = _target.transform.position + _offset;
		// Follows the target on x and z only and keeps its own height.
		transform.position = new Vector3(_pos.x, transform.position.y, _pos.z);
	}
}
