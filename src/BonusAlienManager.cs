using UnityEngine;

/// <summary>
/// Spawns aliens one at a time from a random side until eight have been launched. The static fields
/// are shared with BonusScoreManager and BsAlienDestroy.
/// </summary>
public class BonusAlienManager : MonoBehaviour
{
    //declare variables
    public static int alienCounter;
    private int randSpawnPos;
    private int randAlienSpawn;
    GameObject thisSpawnPos;
    public GameObject spawnPos1;
    public GameObject spawnPos2;
    GameObject thisAlien;
    GameObject thisAlienpref;
    Rigidbody2D rb;
    CircleCollider2D thisColl;
    public GameObject pref_Alien1, pref_Alien2, pref_Alien3, pref_Alien4, pref_Alien5;
    private bool canSpawnAlien = true;
    private int randDir;
    private float AlienXDir, AlienYDir;
    private float randSpeed;
    public static bool inPlay = false;
    public GameObject[] BS_Alien1Arr;
    public GameObject[] BS_Alien2Arr;
    public GameObject[] BS_Alien3Arr;

    void Start()
    {   //wait for instance to fall into place, before beginning 'play'
        // Play starts after a 2 second delay. inPlay is static, and only BonusScoreManager clears
        // it when the timer reaches zero.
        Invoke("startStage", 2f);
        //reset all variables
        alienCounter = 0;
    }

    void Update()
    {   //continue spawning Aliens, until max number of Aliens has been reached
        // alienCounter only rises in moveAlien, one second after a spawn. With canSpawnAlien
        // gating, at most eight aliens are ever created.
        if(alienCounter<8)
        {
            if (canSpawnAlien && inPlay)
            {   //disable ability to spawn Alien, until the current Alien has been positioned & dropped
                // thisAlien, rb and thisColl are overwritten on every spawn and read again by
                // moveAlien. A second spawn inside that second would leave the first alien without
                // velocity or collider.
                canSpawnAlien = false;
                spawnAlien();
            }
        }
    }

    void startStage()
    {   //allow 'play'
        inPlay = true;
    }

    void spawnAlien()
    {   //if '0', spawn Alien on the right-hand side
        // The integer Random.Range excludes the upper bound, so this gives 0 or 1 and the next one
        // gives 0 to 4.
        randSpawnPos = Random.Range(0, 2);
        if (randSpawnPos == 0)
        {
            thisSpawnPos = spawnPos1;
        }
        //if '1', spawn Alien on the left-hand side
        if (randSpawnPos == 1)
        {
            thisSpawnPos = spawnPos2;
        }
        //define which Alien to spawn, on a random basis
        randAlienSpawn = Random.Range(0, 5);
        if(randAlienSpawn == 0)
        {   //if '0', Alien is type1
            thisAlienpref = pref_Alien1;
        }
        if (randAlienSpawn == 1)
        {
            thisAlienpref = pref_Alien2;
        }
        if (randAlienSpawn == 2)
        {
            thisAlienpref = pref_Alien3;
        }
        if (randAlienSpawn == 3)
        {
            thisAlienpref = pref_Alien4;
        }
        if (randAlienSpawn == 4)
        {
            thisAlienpref = pref_Alien5;
        }
        //spawn 'thisAlien' into the scene, at the location of 'thisSpawnPos'
        thisAlien = Instantiate(thisAlienpref, thisSpawnPos.transform.position, Quaternion.identity);
        //**give Alien Physics
        rb = thisAlien.GetComponent<Rigidbody2D>();
        thisColl = thisAlien.GetComponent<CircleCollider2D>();
        // The collider stays off while the alien slides in, so nothing hits it before it moves.
        thisColl.enabled = false;
        //orientate Alien so they appear to 'drop in', and pick a random direction for Alien to move in
        if (randSpawnPos == 0)
        {
            // Moves 2.5 units over 1 second, which matches the 1 second Invoke of moveAlien.
            iTween.MoveBy(thisAlien, iTween.Hash("x", 2.5f, "time", 1, "easetype", iTween.EaseType.linear));
            randDir = Random.Range(0, 2);
            AlienXDir = 2;
            if (randDir==0)
            {
                AlienYDir = 2;
            }
            if (randDir == 1)
            {
                AlienYDir = -2;
            }
        }
        if (randSpawnPos == 1)
        {
            iTween.MoveBy(thisAlien, iTween.Hash("x", -2.5f, "time", 1, "easetype", iTween.EaseType.linear));
            randDir = Random.Range(0, 2);
            AlienXDir = -2;
            if (randDir == 0)
            {
                AlienYDir = 2;
            }
            if (randDir == 1)
            {
                AlienYDir = -2;
            }
        }
        //begin moving Alien, any collision will change Alien current direction
        Invoke("moveAlien", 1f);
    }


    void moveAlien()
    {   //give physics
        thisColl.enabled = true;
        //dependent upon stage, increase speed as time passes
        if (BonusScoreManager.stageTimer >= 30f)
        {   //first 15sec
            // Speed rises as the timer falls: 0.8–1.1 at 45–30s, 1.3–1.7 at 30–15s, and 1.8–2.1
            // below 15s.
            randSpeed = Random.Range(0.8f, 1.1f);
        }
        if (BonusScoreManager.stageTimer >= 15f && BonusScoreManager.stageTimer < 30f)//from 15 to 30 passed
        {
            randSpeed = Random.Range(1.3f, 1.7f);
        }
        if (BonusScoreManager.stageTimer < 15f)//last 15
        {
            randSpeed = Random.Range(1.8f, 2.1f);
        }
        // Example: direction (2, -2) at speed 1.5 gives velocity (3, -3).
        rb.velocity = new Vector2(AlienXDir, AlienYDir) * randSpeed;
        //allow to spawn the next Alien, once current has been 'dropped in'
        canSpawnAlien = true;
        //count Alien
        alienCounter++;
    }
}
