using UnityEngine;

public class SpaceBehaviour : MonoBehaviour {

	// Where to display the GUI
	public Rect _rectPos = new Rect(5.0f, 30.0f, 20.0f, 100.0f);

	/// <summary>
	/// Starts below the 0.2 minimum. Platforms read this value every frame.
	/// </summary>
	public float _hSliderValue = 0.1f;

	// Min and Max value of the slider
	float _valueMin = 0.2f;
	float _valueMax = 1.0f;

	void OnGUI()
	{
		GUILayout.BeginArea(_rectPos);

		_hSliderValue = GUILayout.HorizontalSlider(_hSliderValue, _valueMin, _valueMax);

		GUILayout.EndArea();	
	}
}
