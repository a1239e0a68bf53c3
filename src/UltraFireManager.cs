using UnityEngine;

/// <summary>
/// Turns on rapid fire for rapidFireTime seconds when the ship catches an UltraFire pack; Player
/// fires power bullets on its own meanwhile.
/// </summary>
public class UltraFireManager : MonoBehaviour {

    public static bool RapidFireIsActive;
    public static bool addRapidFire;

    public float rapidFireTime;

	void Start () {
        // Static, so rapid fire left on when the last stage ended is turned off here.
        RapidFireIsActive = false;
        addRapidFire = false;
	}

	void Update () {
        if (addRapidFire == true)
        {
            addRapidFire = false;
            RapidFireIsActive = true;
            CancelInvoke("RapidFireDeactivate");
            Invoke("RapidFireDeactivate", rapidFireTime);
        }
	}

    void RapidFireDeactivate()
    {
        RapidFireIsActive = false;
    }
}
