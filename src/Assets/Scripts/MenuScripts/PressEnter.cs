/*
 * Pulses the object's alpha as a sine wave over time, and loads the named scene when Return is
 * pressed, if that scene can be loaded.
 */
using UnityEngine;

public class PressEnter : MonoBehaviour {

    public float _amplitude = 0.1f;
    public float _speed = 1.0f;		
    public string _nextScene = "Next Scene";
    
    // Update is called once per frame
    void Update () 
    {
	    Color newColor = renderer.material.color;
        newColor.a = _amplitude * Mathf.Sin(_speed * Time.time);
        renderer.material.color = newColor;
        
        if(Input.GetKeyDown(KeyCode.Return) && Application.CanStreamedLevelBeLoaded(_nextScene))
            Application.LoadLevel(_nextScene);
    }
}
