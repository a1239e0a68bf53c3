/*
 * Destroys this alien, spawning green and red explosion effects, on the first frame the shared
 * stage timer reaches zero or below.
 */
using UnityEngine;

public class BsAlienDestroy : MonoBehaviour
{

    public GameObject EXP_AlienDeathGreen;
    public GameObject EXP_AlienDeathRed;

    //destroy Alien as timer runs out, create explosion
    void Update()
    {
        if (BonusScoreManager.stageTimer<=0f)
        {
            Instantiate(EXP_AlienDeathGreen, transform.position, Quaternion.identity);
            Instantiate(EXP_AlienDeathRed, transform.position, Quaternion.identity);
            Destroy(gameObject, 0f);
        }
    }
}
