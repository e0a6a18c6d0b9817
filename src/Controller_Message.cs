/*
 * Writes a message into the lower label of the message centre.
 */
using UnityEngine;

public class Controller_Message : MonoBehaviour {

	public void ShowLowerMessage(string message){
		GameObject.Find ("UI Root/MessageCentre/LowerMessage").transform.GetComponent<UILabel> ().text = message;
	}
}
