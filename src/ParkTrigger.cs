/*
 * Marks one parking zone. When the player's car enters or leaves, it toggles the zone's mesh and
 * Drive's isRichtig flag, then asks Drive to re-evaluate parking. Refresh checks whether the
 * required parking direction matches the trigger side. In a multi-step park it swaps MainObj for
 * NextPark and counts a step on the CountUp-tagged object. An AI car touching the zone fails the
 * level.
 */
using UnityEngine;

public class ParkTrigger : MonoBehaviour
{

    public TriggerTypes TriggerType;

    public EinparkTypes EinparkType;

    Drive DriveScript;

    public bool CarDrine;

    public MeshRenderer MyMesh;

    public Transform ArrowTransform;

    public Transform BackTransform;

    public GameObject MainObj;

    public bool MultiplePark;
    public GameObject NextPark;

    public CountUp CountScript;

    public bool EndMultiple;

    // Use this for initialization
    void Start()
    {
        DriveScript = GameObject.FindGameObjectWithTag("Car").GetComponent<Drive>();
        if (TriggerType == TriggerTypes.Back)
        {
            // Back zones copy BackTransform's rotation onto the arrow.
            ArrowTransform.rotation = BackTransform.rotation;
        }

        if (GameObject.FindGameObjectWithTag("CountUp") != null)
        {
            CountScript = GameObject.FindGameObjectWithTag("CountUp").GetComponent<CountUp>();
        }
    }

    public void Refresh()
    {
        // Only a Front zone that requires front parking, or a Back zone that requires back
        // parking, changes state. Any other pair just re-evaluates parking, and Nix never matches.
        if (TriggerType == TriggerTypes.Front && EinparkType == EinparkTypes.Front)
        {
            if (!MultiplePark)
            {
                DriveScript.isRichtig = true;
                if (EndMultiple)
                {
                    CountScript.Count();
                }
            }
            else
            {
                // Moves on to the next zone of a multi-step park instead of marking the car as
                // correctly parked.
                MainObj.SetActive(false);
                NextPark.SetActive(true);
                CountScript.Count();
            }
        }
        if (TriggerType == TriggerTypes.Back && EinparkType == EinparkTypes.Back)
        {
            if (!MultiplePark)
            {
                DriveScript.isRichtig = true;
                if (EndMultiple)
                {
                    CountScript.Count();
                }
            }
            else
            {
                NextPark.SetActive(true);
                MainObj.SetActive(false);
                CountScript.Count();
            }

        }
        DriveScript.RefreshParking();

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("AiCar"))
        {
            DriveScript.CrashSoundIsComing = false;
            DriveScript.Failed();
        }
        if (other.CompareTag("Car"))
        {
            CarDrine = true;
            MyMesh.enabled = false;
            // Egal zones accept the car in any direction as soon as it enters, unless they belong
            // to a multi-step park.
            if (TriggerType == TriggerTypes.Egal && !MultiplePark)
            {
                DriveScript.isRichtig = true;
            }
        }
        DriveScript.RefreshParking();
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Car"))
        {
            // Leaving a single zone restores its MainObj and hides NextPark. In every case the
            // correct-parking flag is cleared.
            if (!MultiplePark)
            {
                if (NextPark != null)
                {
                    NextPark.SetActive(false);
                }
                if (MainObj != null)
                {
                    MainObj.SetActive(true);
                }
            }
            MyMesh.enabled = true;
            CarDrine = false;
            DriveScript.isRichtig = false;
            DriveScript.RefreshParking();
        }
    }



    public enum EinparkTypes { Nix, Front, Back, };
    public enum TriggerTypes { Egal, Front, Back, };
}
