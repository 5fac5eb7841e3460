using UnityEngine;

public class FirstStart : MonoBehaviour {


	
	
	// Use this for initialization
	void Start () {
		// A missing FirstStart key reads 0, so the controls reset.
		if (PlayerPrefs.GetInt("FirstStart")==0){
		NGUIControlls.Reset();}
	}
	

}
