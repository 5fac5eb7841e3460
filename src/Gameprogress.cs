/*
 * Sums the stored Percent values for indices 0 to 14 and shows sum/90 as a percentage; a sum of 45
 * gives 50%.
 */
using UnityEngine;

public class Gameprogress : MonoBehaviour {
public UILabel Label;
public float All;

	// Use this for initialization
	void Start () {
	Refresh();
	}
	
	void OnEnable () {
	Refresh();
	}
	
	public void Refresh(){
	All=0;
	for (int A=0;A<15;A++){
	All=All+CryptoPlayerPrefs.GetInt("Percent"+A.ToString());
	}
	Label.text="Gameprogress  "+System.Math.Round(All/90,2)*100+"%";
	}
	
}
