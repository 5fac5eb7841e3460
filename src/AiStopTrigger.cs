/*
 * Calls CarAvoid on the AI driver when a Car or AiCar enters this trigger, and CarRelease when it
 * leaves.
 */
using UnityEngine;

public class AiStopTrigger : MonoBehaviour {
public AIDrive AiScript;

	void OnTriggerEnter(Collider other) {
		if (other.CompareTag("Car")||other.CompareTag("AiCar")){
			AiScript.CarAvoid();}
	}

void OnTriggerExit(Collider other){
		if (other.CompareTag("Car")||other.CompareTag("AiCar")){
			AiScript.CarRelease();}
	}
	
}
