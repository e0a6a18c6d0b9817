using UnityEngine;

public class Controller_HydPB : MonoBehaviour {

		private bool canScore = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter( Collision collision )
	{ 


		// canScore latches false on the first hit by the object named "Car", so each instance pays
		// out only once.
		if (collision.transform.name == "Car" && canScore) {
			canScore =false;
			Controller_StaticValues.currentMoney += 10;
			Controller_StaticValues.currentScore += 50;
			Controller_StaticValues.LevelMoney += 10;
			Controller_StaticValues.LevelScore += 7;
		
		}
	}
}
