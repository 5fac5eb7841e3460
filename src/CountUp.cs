/*
 * Shows Current/Max on a label; Count increments Current and, on reaching Max, hides the counter
 * with a tween.
 */
using UnityEngine;

public class CountUp : MonoBehaviour {
public UILabel MeLabel;
public int Max;
public int Current;
public TweenPosition Tween;

	// Use this for initialization
	void Start () {
		Refresh();
	}

	public void Refresh(){
		MeLabel.text=Current+ "/"+Max;
	}
	
	public void Hide(){
		Tween.enabled=true;
		Tween.ResetToBeginning();
		// Swapping from and to makes each Hide play the tween in the opposite direction to the
		// previous play.
		Vector3 old=Tween.from;
		Tween.from=Tween.to;
		Tween.to=old;
		Tween.Play(true);
	}
	
	public void Count(){
	Current++;
		Refresh();
		if (Current==Max){
		Hide();}
	}
}
