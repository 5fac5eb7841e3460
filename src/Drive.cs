/*
 * Drives the player car with a three-position gear slider and Gas and Brake flags, which Update
 * turns into wheel torques each frame while it keeps the visible wheel meshes on the colliders.
 * Start must run first, because it finds the UI, the camera follow, the slider and the sounds by
 * tag or name. The first shift into forward gear starts a once-a-second coin countdown. A crash, a
 * fail trigger or the countdown reaching zero calls Failed; shifting to the middle position while
 * isRichtig is set calls Win. Both paths run End, which sets Done, stops the countdown and slides
 * the controls away.
 */
using UnityEngine;

public class Drive : MonoBehaviour {
public int Bonus;
public int SelectedCar;
/// <summary>
/// Update spins the wheel meshes about local Z or local X; for Y neither branch runs, so the meshes
/// are not spun.
/// </summary>
public enum AchseTypes { X, Y, Z};
public AchseTypes AchseType  = AchseTypes.Z;

public WheelCollider R;
public WheelCollider L;
public WheelCollider RH;
public WheelCollider LH;

/// <summary>
/// RM, LM, RHM and LHM follow the R, L, RH and LH colliders in spin and position; RM2 and LM2 take
/// only the front steer angles.
/// </summary>
public Transform RM;
public Transform LM;
public Transform RM2;
public Transform LM2;
public Transform RHM;
public Transform LHM;

public float Speed;
public float SpeedKMH;
public float SpeedKMHFake;
public float SteerAngle;
public int BreakTorque;
/// <summary>
/// First restricts the countdown start and the AI brake release to the first shift into forward
/// gear.
/// </summary>
private bool First=true;
private Transform CamTransform;

public CountUp CountScript;
public string Place;
public Transform CENTEROFMASS;
public bool isRichtig;
public Transform RückwertsLook;
public Transform NormalLook;

private bool died;
/// <summary>
/// 0 drives backward, 1 stops with brakes on, 2 drives forward; OnValueChange sets it from the
/// slider.
/// </summary>
public int GearState=1;

public bool CrashSoundIsComing=true;
private UIPanel PedalsPanel;


public AudioSource MyAudioSource;
private AudioClip CrashSound;
private AudioClip BrakeSound;

public bool DriveNow;

private UISlider Slider;
private GameObject FailedUI;
private GameObject WinUI;
private SmoothFollow FollowScript;
private GameObject EndPanel;

public GameObject BrakeLights;
public GameObject Checkpoint;
public GameObject RückwertsLights;

public float Acceleration;


public int CoinsToGet;
public UILabel CoinLabel;
public bool Done;

private UIToggle ButtonGas;
private UIToggle ButtonBrake;
public bool Gas;
public bool Brake;
public GameObject HitEffect;
private float z;
private bool HasFailed;
private bool HasWon;
private RaycastHit hit1;
private RaycastHit hit2;
private RaycastHit hit3;
private RaycastHit hit4;
/// <summary>
/// Korrektur divides the wheel radius when a mesh sits on a ground hit; KorrekturY is subtracted
/// from every mesh position.
/// </summary>
public float Korrektur;
public Vector3 KorrekturY;

private AIDrive AiScript;
public GameObject ParkThing;

public TweenPosition PedalTween;
public TweenPosition SteerWheel;
public TweenPosition AnzeigenTween;
// Use this for initialization
void Start () {
		MyAudioSource=gameObject.audio;
		FailedUI=GameObject.FindGameObjectWithTag("FailedUI");
		WinUI=GameObject.FindGameObjectWithTag("WinUI");
		FollowScript=Camera.main.gameObject.GetComponent<SmoothFollow>();
		Slider=GameObject.FindGameObjectWithTag("Gear").GetComponent<UISlider>();
		rigidbody.centerOfMass=CENTEROFMASS.localPosition;
		// Loaded from Assets/Resources/Sounds, which a built player keeps.
		CrashSound=(AudioClip)Resources.Load("Sounds/Crash", typeof(AudioClip));
		BrakeSound=(AudioClip)Resources.Load("Sounds/Brake", typeof(AudioClip));
		AnzeigenTween=GameObject.Find("Background1").GetComponent<TweenPosition>();
		PedalTween=GameObject.Find("PedalAll").GetComponent<TweenPosition>();
		SteerWheel=GameObject.Find("Wheel1").GetComponent<TweenPosition>();
		CamTransform=Camera.main.transform;
		EndPanel=GameObject.Find("EndPanel");
		// GameObject.Find returns only active objects, so EndPanel is found before it is
		// deactivated, and End can show it again.
		EndPanel.SetActive(false);
		CoinLabel.text="$ "+CoinsToGet.ToString();

		PedalsPanel=GameObject.Find("Pedals").GetComponent<UIPanel>();
	// The counter and the AI car are optional; without them End skips Hide and the first forward
	// shift releases no AI brake.
	if (GameObject.FindGameObjectWithTag("CountUp")!=null){
	CountScript=GameObject.FindGameObjectWithTag("CountUp").GetComponent<CountUp>();}
	if (GameObject.FindGameObjectWithTag("AiCar")!=null){
	AiScript=GameObject.FindGameObjectWithTag("AiCar").GetComponentInParent<AIDrive>();}
}

/// <summary>
/// Failed ignores repeated calls, so further hits after the first have no effect.
/// </summary>
void OnCollisionEnter(Collision collision){
	if (collision.transform.CompareTag("Fail")||collision.transform.CompareTag("AiCar")) {
			print("Failing");
			Failed();}
	}

/// <summary>
/// Does nothing until Failed or Win has set its flag, then shows the matching UI and replays a
/// bounce-in scale on its label.
/// </summary>
public void EndFade(){
	if (HasFailed){
	FailedUI.SetActive(true);
	GameObject.Find("FailLabel").GetComponent<UILabel>().text="FAILED!";
	TweenScale Scaling=GameObject.Find("FailLabel").GetComponent<TweenScale>();
	Scaling.enabled=true;
	Scaling.method=UITweener.Method.BounceIn;
	Scaling.ResetToBeginning();
	Scaling.Play(true);}
	if (HasWon){
	WinUI.SetActive(true);
	GameObject.Find("SuccessLabel").GetComponent<UILabel>().text="Success!";
	TweenScale Scaling=GameObject.Find("SuccessLabel").GetComponent<TweenScale>();
	Scaling.enabled=true;
	Scaling.method=UITweener.Method.BounceIn;
	Scaling.ResetToBeginning();
	Scaling.Play(true);}
}

public void ShowButtons(GameObject[] List){
		foreach (GameObject Button in List){
			Button.SetActive(true);
		}
}

/// <summary>
/// Exact float comparisons, so only slider values 1, 0.5 and 0 act; any other value changes
/// nothing, and all input is ignored once Done is set.
/// </summary>
public void OnValueChange(){
	float Value=Slider.value;
		if (!Done){
			if (Value==1){
				GearState=0;
				BrakeStop();
				FollowScript.target=RückwertsLook;
				RückwertsLights.SetActive(true);
			}
			if (Value==0.5f){
				// Win is checked before the gear changes, so a correct park followed by this shift
				// wins; Win runs End, which sets Done.
				if (isRichtig){
				Win();}
				GearState=1;
				Gas=false;
				BrakeNow();
				FollowScript.target=NormalLook;
				RückwertsLights.SetActive(false);
			}
			if (Value==0){
				if (First==true){
					First=false;
					// First tick after 1 s, then every 1 s, until End cancels it.
					InvokeRepeating("CountDown", 1, 1);
				if (AiScript!=null){	
				AiScript.Brake=false;}
				}
				GearState=2;
				BrakeStop();
				FollowScript.target=NormalLook;
				RückwertsLights.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// With CoinsToGet 3, the ticks show $ 2, $ 1 and $ 0, and the third tick fails the level.
	/// </summary>
	public void CountDown(){
	CoinsToGet--;
	CoinLabel.text="$ "+CoinsToGet.ToString();
		if (CoinsToGet==0){
			HasFailed=true;
			Failed();
		}
	}
	
	/// <summary>
	/// A correct park shows ParkThing with the pedals fully opaque; otherwise the pedals are dimmed
	/// to half alpha.
	/// </summary>
	public void RefreshParking(){
	if (isRichtig){
	ParkThing.SetActive(true);
	PedalsPanel.alpha=1;}
	else {
	ParkThing.SetActive(false);
	PedalsPanel.alpha=0.5f;}
	}

	public void Failed(){
	// died makes the crash sound and End run at most once, and Done keeps them from running after a win.
	if (!died&&!Done){
	HasFailed=true;
	if (CrashSoundIsComing){MyAudioSource.PlayOneShot(CrashSound);}
	End();
	died=true;
	}}

 	public void Win(){
		
		// Takes the level number from the scene name, so "Level7" gives 7; with car 2 this unlocks
		// the key "2Level8", and the remaining coins are added to both coin totals.
		int Level = int.Parse(Application.loadedLevelName.Replace("Level",string.Empty));
		print(Level.ToString());
		print((Level+1).ToString());
		PlayerPrefsX.SetBool(PlayerPrefs.GetInt("SelectedCar")+"Level"+(Level+1) ,true);
		CryptoPlayerPrefs.SetInt("TotalCoins",CryptoPlayerPrefs.GetInt("TotalCoins")+CoinsToGet);
		CryptoPlayerPrefs.SetInt("UsableCoins",CryptoPlayerPrefs.GetInt("UsableCoins")+CoinsToGet);
		// The Percent entry for the car holds the highest level won with it, and the score is
		// posted only when this level is not below that entry.
		if (CryptoPlayerPrefs.GetInt("Percent"+PlayerPrefs.GetInt("SelectedCar"))<=Level){
		CryptoPlayerPrefs.SetInt("Percent"+PlayerPrefs.GetInt("SelectedCar"),Level);
		// 250 total coins posts 250,000,000.
		Social.ReportScore((long)CryptoPlayerPrefs.GetInt("TotalCoins")*1000000,"YOUR_LEADERBOARD_ID",(bool success) => {
        });}
	
		HasWon=true;
		End();
	}
	
	private void End(){
	if (CountScript!=null){	
	CountScript.Hide();}
	if (GameObject.FindGameObjectWithTag("Rotate")!=null){
		GameObject.FindGameObjectWithTag("Rotate").animation.Stop();}
		ParkThing.SetActive(false);
		RückwertsLights.SetActive(false);
		EndPanel.SetActive(true);
		// Brakes before Done is set; from then on Update limits torque to MaxSpeed/2 and the
		// slider no longer responds.
		BrakeNow();
		Done=true;
		CancelInvoke("CountDown");
		PedalTween.from=new Vector3(0,0,0);
		PedalTween.to=new Vector3(320,0,0);
		PedalTween.duration=0.5f;
		PedalTween.enabled=true;
		PedalTween.ResetToBeginning();
		PedalTween.Play(true);
		
		// The steering wheel and display tweens start from their current end point and slide to
		// fixed positions over 0.5 s.
		SteerWheel.from=SteerWheel.to;
		SteerWheel.to=new Vector3(-141,174.2f,0);
		SteerWheel.duration=0.5f;
		SteerWheel.enabled=true;
		SteerWheel.ResetToBeginning();
		SteerWheel.Play(true);
		
		AnzeigenTween.from=AnzeigenTween.to;
		AnzeigenTween.to=new Vector3(-200,-57.26003f,0);
		AnzeigenTween.duration=0.5f;
		AnzeigenTween.enabled=true;
		AnzeigenTween.ResetToBeginning();
		AnzeigenTween.Play(true);
	}
	
	public void PlayBrakeSound(){
		MyAudioSource.PlayOneShot(BrakeSound);
	}
	
	

	/// <summary>
	/// Only the front colliders get brake torque. Update calls BrakeNow or BrakeStop every frame
	/// from the Brake flag, so the flag decides the result by the next frame.
	/// </summary>
	public void BrakeNow(){
			BrakeLights.SetActive(true);
			Brake=true;
			SpeedMobile=0;
			R.brakeTorque=1000;
			L.brakeTorque=1000;
		
	}
	
	public void BrakeStop(){
			BrakeLights.SetActive(false);
			Brake=false;
			R.brakeTorque=0;
			L.brakeTorque=0;
		
	}
	
	
// Update is called once per frame
	void Update () {
		// Pitch rises with speed: 0 gives 1 and 20 gives 2.
		MyAudioSource.pitch=SpeedKMH/20+1;
		if (Done){
		// After the end, both camera look targets turn 30 degrees a second about their up axis.
		NormalLook.transform.Rotate(NormalLook.up * Time.deltaTime * 30);
		RückwertsLook.transform.Rotate(RückwertsLook.up * Time.deltaTime * 30);}
		// In gear 1 SpeedMobile is left alone here, and BrakeNow zeroes it while Brake is set.
		if (GearState!=1){
		if (Gas){
		if (GearState==2){
		SpeedMobile=Acceleration;}
		if (GearState==0){
		SpeedMobile=-Acceleration;}
		}
		else {
		SpeedMobile=0;}
		}
		
		if (Brake){
			BrakeNow();
		}
		else {
			BrakeStop();
		}
		
		
		if (AchseType==AchseTypes.Z){
		// rpm/60*360*deltaTime is degrees this frame: 120 rpm at 0.02 s gives 14.4 degrees.
		RHM.Rotate(new Vector3(0, 0, RH.rpm/60*360*Time.deltaTime));
		LHM.Rotate(new Vector3(0, 0, LH.rpm/60*360*Time.deltaTime));
		RM.Rotate(new Vector3(0,0, R.rpm/60*360*Time.deltaTime));
		LM.Rotate(new Vector3(0,0, L.rpm/60*360*Time.deltaTime));	
		}
		if (AchseType==AchseTypes.X){
		RHM.Rotate(new Vector3(RH.rpm/60*360*Time.deltaTime, 0, 0));
		LHM.Rotate(new Vector3(LH.rpm/60*360*Time.deltaTime, 0 , 0));
		RM.Rotate(new Vector3(R.rpm/60*360*Time.deltaTime, 0, 0));
		LM.Rotate(new Vector3(L.rpm/60*360*Time.deltaTime, 0 , 0));	
		}
	
		//Falls zu wenige Mesh Objekte da sind
		RM2.localEulerAngles = new Vector3(0, R.steerAngle, 0);
		LM2.localEulerAngles = new Vector3(0, L.steerAngle, 0);
		
      	// A ray the length of suspension plus radius finds the ground; on a hit the mesh sits
      	// radius/Korrektur above it (radius 0.4 with Korrektur 2 gives 0.2), and on a miss it
      	// hangs at full suspension extension.
      	if (Physics.Raycast(L.transform.position, -L.transform.up, out hit1, L.suspensionDistance+L.radius)) {
    		LM.position=hit1.point-KorrekturY+L.transform.up*L.radius/Korrektur;} 
      	else {
        	LM.position=L.transform.position-KorrekturY-L.transform.up*L.suspensionDistance;}
    
  		if (Physics.Raycast(R.transform.position, -R.transform.up, out hit2, R.suspensionDistance+R.radius)) {
   			RM.position=hit2.point-KorrekturY+R.transform.up*R.radius/Korrektur;} 
      	else {
        RM.position=R.transform.position-KorrekturY-R.transform.up*R.suspensionDistance; }
        
        if (Physics.Raycast(RH.transform.position, -RH.transform.up, out hit3, RH.suspensionDistance+RH.radius)) {
    		RHM.position=hit3.point-KorrekturY+RH.transform.up*RH.radius/Korrektur;} 
      	else {
        RHM.position=RH.transform.position-KorrekturY-RH.transform.up*RH.suspensionDistance;}
        
        if (Physics.Raycast(LH.transform.position, -LH.transform.up, out hit4, LH.suspensionDistance+LH.radius)) {
    		LHM.position=hit4.point-KorrekturY+LH.transform.up*LH.radius/Korrektur;} 
      	else {
        LHM.position=LH.transform.position-KorrekturY-LH.transform.up*LH.suspensionDistance;}
		
		z=transform.localEulerAngles.z;
		
		// The rounded velocity magnitude in physics units per second, with no unit conversion, is
		// compared with MaxSpeed below.
		SpeedKMH=Mathf.Round(rigidbody.velocity.magnitude);
		SpeedKMHFake=Mathf.Round(rigidbody.velocity.magnitude);
		
		// Before the end, forward driving is capped at MaxSpeed, while backward driving and all
		// driving after the end are capped at MaxSpeed/2. Past the cap the torque reverses, so
		// SpeedMobile 10 gives 500 below the cap and -300 above it.
		if (GearState!=0&&!Done){
			if (SpeedKMH<MaxSpeed){
				R.motorTorque=SpeedMobile*50;
				L.motorTorque=SpeedMobile*50;	
			}
			else {
				R.motorTorque=SpeedMobile*-30;
				L.motorTorque=SpeedMobile*-30;	
			}
		}
		else {
			if (SpeedKMH<MaxSpeed/2){
				R.motorTorque=SpeedMobile*50;
				L.motorTorque=SpeedMobile*50;	
			}
			else {
				R.motorTorque=SpeedMobile*-30;
				L.motorTorque=SpeedMobile*-30;	
			}
		}
	
	

		// Only the front wheels steer; input 1 gives 10 degrees.
		R.steerAngle=10*SteerAngleMobile;
		L.steerAngle=10*SteerAngleMobile;
	
	}
	
	
public int MaxSpeed;
/// <summary>
/// Update overwrites it from Gas and GearState unless the car is in gear 1, and BrakeNow zeroes it.
/// </summary>
public float SpeedMobile;
public float SteerAngleMobile;
}
