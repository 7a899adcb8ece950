/*
 * Each frame, rescales the platform on the chosen axes from its starting scale by the slider value
 * on the main-camera object's SpaceBehaviour, used either directly or inverted. It then sets the
 * platform's alpha from that object's TimeBehaviour time speed. Awake must run first so the
 * starting scale and the camera are stored.
 */
using UnityEngine;

public enum EScaleChoices
{
	ScaleInNone,
	ScaleInX,
	ScaleInY,
	ScaleInBoth
};

public class PlatformBehaviour : MonoBehaviour {

	// Camera
	public GameObject _camera;
	
	// Choices for what direction to scale on
	public EScaleChoices _scaleChoice = EScaleChoices.ScaleInX;
	
	// 0 to grow
	// 1 to shrink
	public int _direction;

	/// <summary>
	/// Captured once in Awake; each update multiplies this rather than the current scale, so
	/// scaling never compounds from frame to frame.
	/// </summary>
	Vector3 _startScale;

	// Use this for initialization
	void Awake()
	{
		// Store the scale value
		_startScale = transform.localScale;
		
		// Get the camera
		_camera = GameObject.FindGameObjectWithTag("MainCamera");
	}
	
	// Update is called once per frame
	void Update()
	{
		// Change scale
		if (_direction == 0)
		{
			ScaleUpdate();
		}
		else
		{
			// Any _direction other than 0 takes this shrinking path, not only 1.
			ScaleUpdateReverse();
		}
		
		// Change transparency
		TransparencyUpdate();
	}
	
	void TransparencyUpdate()
	{
		// Change transparency
		Color tempColor = gameObject.renderer.material.color;
		tempColor.a = _camera.GetComponent<TimeBehaviour>()._timeSpeed;
		gameObject.renderer.material.color = tempColor;
	}
	
	void ScaleUpdate()
	{
		Vector3 _scale = transform.localScale;
		
		switch (_scaleChoice)
		{
		case EScaleChoices.ScaleInNone:
			break;
			
		case EScaleChoices.ScaleInX:
			_scale.x = _startScale.x * _camera.GetComponent<SpaceBehaviour>()._hSliderValue;
			break;
			
		case EScaleChoices.ScaleInY:
			_scale.y = _startScale.y * _camera.GetComponent<SpaceBehaviour>()._hSliderValue;
			break;
			
		case EScaleChoices.ScaleInBoth:
			_scale.x = _startScale.x * _camera.GetComponent<SpaceBehaviour>()._hSliderValue;
			_scale.y = _startScale.y * _camera.GetComponent<SpaceBehaviour>()._hSliderValue;
			break;
		}
		
		// Only x and y are ever written; z keeps its existing scale.
		transform.localScale = _scale;
	}

	void ScaleUpdateReverse()
	{
		// Inverts the slider: across its 0.2 to 1.0 range, 0.2 gives 0.9 and 1.0 gives about 0.1,
		// so the size never reaches zero.
		float _reverseValue = 1.1f - _camera.GetComponent<SpaceBehaviour>()._hSliderValue;

		Debug.Log ("reverseValue " + _reverseValue);
		Debug.Log ("Value " + _camera.GetComponent<SpaceBehaviour>()._hSliderValue);

		Vector3 _scale = transform.localScale;
		
		switch (_scaleChoice)
		{
		case EScaleChoices.ScaleInNone:
			break;
			
		case EScaleChoices.ScaleInX:
			_scale.x = _startScale.x * _reverseValue;
			break;
			
		case EScaleChoices.ScaleInY:
			_scale.y = _startScale.y * _reverseValue;
			break;
			
		case EScaleChoices.ScaleInBoth:
			_scale.x = _startScale.x * _reverseValue;
			_scale.y = _startScale.y * _reverseValue;
			break;
		}
		
		transform.localScale = _scale;
	}
}
