/*
 * Fails the level through the Drive on the object tagged Car when that car enters this trigger.
 */
using UnityEngine;

public class FailTrigger : MonoBehaviour {
public Drive DriveScript;

void Start(){
		DriveScript=GameObject.FindGameObjectWithTag("Car").GetComponent<Drive>();
}
	void OnTriggerEnter(Collider other) {
		if (other.CompareTag("Car")){
			DriveScript.Failed();
		}
	}
}
