using UnityEngine;

/// <summary>
/// Gets ready every interval seconds. BulletCollider_Player then fires it at the next alien hit, and
/// one of the points bonus pickups, picked at random, drops at that alien's position.
/// </summary>
public class PtsBonusManager : MonoBehaviour {

    public static bool PtsBonusReady;
    public static bool firePtsBonusNow;
    public static Vector3 spawnPos;

    public float interval;
    public GameObject[] pref_PtsBonus;

	void Start () {
        PtsBonusReady = false;
        firePtsBonusNow = false;
        Invoke("PtsBonusGetReady", interval);
	}

	void Update () {
        if (firePtsBonusNow == true)
        {
            firePtsBonusNow = false;
            PtsBonusReady = false;
            Instantiate(pref_PtsBonus[Random.Range(0, pref_PtsBonus.Length)], spawnPos, Quaternion.identity);
            Invoke("PtsBonusGetReady", interval);
        }
	}

    void PtsBonusGetReady()
    {
        PtsBonusReady = true;
    }
}
