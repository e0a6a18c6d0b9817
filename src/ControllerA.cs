using UnityEngine;

public class ControllerA : MonoBehaviour {
	public TouchController ctrl;
	public static float value;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Stick 0's horizontal axis is republished each frame through the static value.
		TouchStick stick= ctrl.GetStick(0);
		value= stick.GetAxis("Horizontal");
	}
}
