using UnityEngine;

/// <summary>
/// Each alien hit adds one to a meter. A full meter turns on the x5 multiplier for multTime seconds,
/// shows its text at the last hit's position and empties the meter.
/// </summary>
public class MultiplerManager : MonoBehaviour {

    public static bool multIsActive;
    public static bool MultSliderIncrease;
    public static Vector3 MultActiveTxt_Pos;

    public int meterSize;
    public float multTime;
    public GameObject TXT_MultActive;

    private int meter;

	void Start () {
        // Static, so a multiplier left on when the last stage ended is turned off here.
        multIsActive = false;
        MultSliderIncrease = false;
	}

	void Update () {
        if (MultSliderIncrease == true)
        {
            MultSliderIncrease = false;
            meter++;

            if (meter >= meterSize)
            {
                meter = 0;
                multIsActive = true;
                Instantiate(TXT_MultActive, MultActiveTxt_Pos, Quaternion.identity);
                // A refill while it is on restarts the time, and leaves no end call behind.
                CancelInvoke("MultDeactivate");
                Invoke("MultDeactivate", multTime);
            }
        }
	}

    void MultDeactivate()
    {
        multIsActive = false;
    }
}
