/*
 * Sets the parking trigger's mode to Front or Back while a collider with that tag is inside this
 * bar, sets it to Nix when the collider leaves, and calls Refresh after every change.
 */
using UnityEngine;

public class BarTrigger : MonoBehaviour {
public ParkTrigger ParkScript;

	void OnTriggerEnter(Collider other){
		if (other.CompareTag("Front")){
			ParkScript.EinparkType=ParkTrigger.EinparkTypes.Front;
			ParkScript.Refresh();}
		if (other.CompareTag("Back")){
			ParkScript.EinparkType=ParkTrigger.EinparkTypes.Back;
			ParkScript.Refresh();}
	}
	
	void OnTriggerExit(Collider other){
		if (other.CompareTag("Front")){
			ParkScript.EinparkType=ParkTrigger.EinparkTypes.Nix;
			ParkScript.Refresh();}
		if (other.CompareTag("Back")){
			ParkScript.EinparkType=ParkTrigger.EinparkTypes.Nix;
			ParkScript.Refresh();}
	}
}
