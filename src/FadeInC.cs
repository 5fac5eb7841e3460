using UnityEngine;

public class FadeInC : MonoBehaviour
{
	public Texture2D fadeOutTexture;
	public Color ColorNew;
	public float fadeSpeed = 0.3f;

	public int drawDepth = -1000;
	public float alpha = 1.0f;
	public float fadeDir = -1; 

    void OnGUI(){
    // Alpha moves fadeSpeed per second in fadeDir, clamped to 0..1; at 0.3 a full fade takes about
    // 3.3 s. OnGUI runs for several events a frame, so alpha steps on the repaint alone.
    if (Event.current.type==EventType.Repaint)
    alpha += fadeDir * fadeSpeed * Time.deltaTime;
	alpha = Mathf.Clamp01(alpha);

	ColorNew.a = alpha;
  	GUI.color = ColorNew;
	GUI.depth = drawDepth;
	GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height), fadeOutTexture);
	}
	
	public void fadeIn(){
		alpha = 1;
		fadeDir=-1;
	}
	public void fadeOut(){
		fadeDir=1;
	}
	void Start () {
	}
	
	/// <summary>
	/// Every enable restarts fully opaque and fading in.
	/// </summary>
	void OnEnable(){
	alpha = 1;
		fadeIn();
	}
}
