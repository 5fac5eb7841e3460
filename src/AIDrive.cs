using UnityEngine;

/// <summary>
/// Drives a car toward WPs in order, using the front wheels L and R for steering, drive and
/// braking.
/// </summary>
public class AIDrive : MonoBehaviour {
	
	public int MaxSpeed; // max speed
	public float CurrentSpeed; //Current Speed
	public Transform CenterOfMass;
	
	//wheel colliders
	public WheelCollider R;
	public WheelCollider L;
	public WheelCollider RH;
	public WheelCollider LH;
	
	//wheel meshes
	public Transform RM;
	public Transform LM;
	public Transform RM2;
	public Transform LM2;
	public Transform RHM;
	public Transform LHM;
	
	
	//waypoints
	public int CurrentWP;
	public GameObject[] WPs;
	public int Range;
	public int Progress;
	public float Progress2;
	public float DISTANCE;
	
	//addons
	public AudioClip Horn;
	public AudioSource MySource;
	
	//more
	public int Maxangle; //max steering angle
	public float newSteer; //new steering angle
	public bool Loop;
	public bool Brake;
	public int CarAvoidBrakeTorque = 150;
	public float Torque = 40.0f;
	
	public void CarAvoid() 
	{
		MySource.PlayOneShot(Horn); //horn
		// Only the front wheels brake. Brake also stops FixedUpdate from applying drive torque.
		L.brakeTorque = CarAvoidBrakeTorque; // and brake
		R.brakeTorque = CarAvoidBrakeTorque;
		Brake = true;
	}
	public void CarRelease() 
	{
		// This also clears the brake set near the last waypoint of a non-looping route.
		L.brakeTorque = 0 ; // stop brake
		R.brakeTorque = 0;
		Brake = false;
	}
	
	void Start()
	{
	}
	void Update()
	{
		// WPs must be non-empty and CurrentWP must be a valid index.
		DISTANCE = Vector3.Distance(transform.position, WPs[CurrentWP].transform.position); //distance from next WP
		//if its the last wp in list
		if (Loop == false)
			if (CurrentWP == WPs.Length -1 && DISTANCE < 20.0f)
			{ 
			// On a non-looping route, a fixed 150 brake torque is applied within 20 units of the
			// last waypoint.
			Brake = true;
			L.brakeTorque = 150;
			R.brakeTorque = 150;
			}
		//Change the car's center of mass
		rigidbody.centerOfMass = CenterOfMass.localPosition;
		
		//AI Steering
		Vector3 RelativeWaypointPosition = transform.InverseTransformPoint(new Vector3(WPs[CurrentWP].transform.position.x, transform.position.y, WPs[CurrentWP].transform.position.z)); //check position for waypoint
		// The waypoint is flattened to the car's height, so x/magnitude is the sine of the heading
		// error. With Maxangle 30 and a local waypoint at (1,0,1), the steer angle is about 21.2
		// degrees.
		newSteer = Maxangle * (RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude); //steering angles
		// Each frame covers about 5*deltaTime of the remaining gap, roughly 8% at 60 fps.
		L.steerAngle = Mathf.Lerp(L.steerAngle, newSteer, Time.deltaTime * 5); //stepping toward next angle with smooth
		R.steerAngle = Mathf.Lerp(R.steerAngle, newSteer, Time.deltaTime * 5);
			
		//next wp
		if (!Loop)
		{
		// The last waypoint never advances, so it stays the target.
		if (CurrentWP != WPs.Length-1){
			if(Vector3.Distance(transform.position, WPs[CurrentWP].transform.position) < Range) //distance between positions to step toward next waypoint
			{
			CurrentWP ++;
			if (CurrentWP == WPs.Length)
				CurrentWP = 0;
			}
		}
		}
		else
		{
			if(Vector3.Distance(transform.position, WPs[CurrentWP].transform.position) < Range) //distance between positions to step toward next waypoint
			{
			CurrentWP ++;
			if (CurrentWP == WPs.Length)
				CurrentWP = 0;
			}
		}		
	}
	
	void FixedUpdate() 
	{
		// Speed is rounded to whole units per second before comparing it with MaxSpeed.
		CurrentSpeed = Mathf.Round(rigidbody.velocity.magnitude); // creat current speed value
		
		//control
		if (!Brake)
			if (CurrentSpeed < MaxSpeed)
		{
			R.motorTorque = Torque;
			L.motorTorque = Torque;
		} else 
		{
			R.motorTorque = 0;
			L.motorTorque = 0;
		}
		
		
		//Wheel Meshes need to spin 
		RHM.Rotate(new Vector3(RH.rpm/60*360*Time.deltaTime,0,0)); 
		// rpm/60*360 is degrees per second. Inside FixedUpdate deltaTime is the fixed step, so 120
		// rpm turns 14.4 degrees per 0.02 s step.
		LHM.Rotate(new Vector3(LH.rpm/60*360*Time.deltaTime,0,0));
		RM.Rotate(new Vector3(R.rpm/60*360*Time.deltaTime,0,0));
		LM.Rotate(new Vector3(L.rpm/60*360*Time.deltaTime,0,0));

		//front wheel meshes turning
		RM2.localEulerAngles = new Vector3(0,R.steerAngle, 0);
		LM2.localEulerAngles = new Vector3(0,L.steerAngle, 0);

		//wheels meshes position
		RaycastHit hit;
		// The ray reaches the tyre bottom at full extension. On a hit, the wheel centre sits one
		// radius above the contact point.
		if (Physics.Raycast(L.transform.position, -L.transform.up, out hit, L.suspensionDistance + L.radius))
			LM.position = hit.point + L.transform.up * L.radius; // If something touched, then put the wheel on collision point + length of radius in upward direction
		
		else
			LM.position = L.transform.position - L.transform.up * L.suspensionDistance; // if nothing touched then use suspension distance with wheel collider
		
		RaycastHit hit2;
		if (Physics.Raycast(R.transform.position, -R.transform.up, out hit2, R.suspensionDistance + R.radius))
			RM.position = hit2.point + R.transform.up * R.radius; // If something touched, then put the wheel on collision point + length of radius in upward direction
		
		else
			RM.position = R.transform.position - R.transform.up * R.suspensionDistance; // if nothing touched then use suspension distance with wheel collider
		
		RaycastHit hit3;
		if (Physics.Raycast(RH.transform.position, -RH.transform.up, out hit3, RH.suspensionDistance + RH.radius))
			RHM.position = hit3.point + RH.transform.up * RH.radius; // If something touched, then put the wheel on collision point + length of radius in upward direction
		
		else
			RHM.position = RH.transform.position - RH.transform.up * RH.suspensionDistance; // if nothing touched then use suspension distance with wheel collider
		
		RaycastHit hit4;
		if (Physics.Raycast(LH.transform.position, -LH.transform.up, out hit4, LH.suspensionDistance + LH.radius))
			LHM.position = hit4.point + LH.transform.up * LH.radius; // If something touched, then put the wheel on collision point + length of radius in upward direction
		
		else
			LHM.position = LH.transform.position - LH.transform.up * LH.suspensionDistance; // if nothing touched then use suspension distance with wheel collider
		
	}
}
