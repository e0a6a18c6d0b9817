// Stand-in for the touch-stick asset: a controller of sticks, each turning the finger's offset from
// its centre into an axis value of -1..1. The host puts the finger down.
using System;
using System.Collections.Generic;
using UnityEngine;

public class TouchController : MonoBehaviour {
	private readonly List<TouchStick> sticks = new List<TouchStick>();

	public TouchStick GetStick(int id){
		while (sticks.Count <= id) {
			sticks.Add(new TouchStick());
		}
		return sticks[id];
	}
}

public class TouchStick {
	public Vector2 centre;
	public Vector2 finger;
	public float radius = 100;

	public float GetAxis(string axis){
		float offset = axis == "Horizontal" ? finger.x - centre.x : finger.y - centre.y;
		return Math.Clamp(offset / radius, -1f, 1f);
	}
}
