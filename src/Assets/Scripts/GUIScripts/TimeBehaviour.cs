/*
 * Each frame, holding Space lowers the time speed by 0.05 and releasing Space raises it, clamped
 * to 0.1–1.0. The result becomes Unity's time scale.
 */
using UnityEngine;

public class TimeBehaviour : MonoBehaviour {

	// Where to display the GUI
	public Rect _rectPos = new Rect(5.0f, 5.0f, 100.0f, 20.0f);

	float _valueMin = 0.1f;
	float _valueMax = 1.0f;

	// is the time modifier, set to 0.2 at start
	public float _timeSpeed = 0.2f;
	float _timeSpeedDiff = 0.05f;
	
	void IncreaseSpeed()
	{
		_timeSpeed += _timeSpeedDiff;

		if (_timeSpeed >= _valueMax)
		{
			_timeSpeed = _valueMax;
		}
	}
	
	void DecreaseSpeed()
	{
		_timeSpeed -= _timeSpeedDiff;

		if (_timeSpeed <= _valueMin)
		{
			_timeSpeed = _valueMin;
		}
	}
	
	void Update()
	{
		if (Input.GetKey(KeyCode.Space))
		{
			DecreaseSpeed();
		}
		else
		{
			IncreaseSpeed();
		}

		// Other scripts read _timeSpeed for alpha, so fading and game speed change together.
		Time.timeScale = _timeSpeed;
	}
}
