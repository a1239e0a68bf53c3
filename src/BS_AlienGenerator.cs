/*
 * Spawns a bonus-stage alien every two seconds: Update sums frame time and Spawn picks one of five
 * prefabs and one of ten spawn points at random, each equally likely, then pushes the new alien
 * sideways. Points 0 to 4 send it right and 5 to 9 send it left.
 */
using UnityEngine;

public class BS_AlienGenerator : MonoBehaviour {
    private float spawnInterval = 2.0f;
    private float spawnTimer;

    private int randAlienSelect;

    private GameObject thisAlien;

    private Vector2 thisAlienSpawnPos;
    private int randSpawnPosSelect;

    private GameObject newAlien;
    private Rigidbody2D rb;

    public GameObject BS_Alien0;
    public GameObject BS_Alien1;
    public GameObject BS_Alien2;
    public GameObject BS_Alien3;
    public GameObject BS_Alien4;

    public GameObject spawnPos0;
    public GameObject spawnPos1;
    public GameObject spawnPos2;
    public GameObject spawnPos3;
    public GameObject spawnPos4;
    public GameObject spawnPos5;
    public GameObject spawnPos6;
    public GameObject spawnPos7;
    public GameObject spawnPos8;
    public GameObject spawnPos9;

    void Update () {
        spawnTimer += Time.deltaTime;

        if (spawnTimer >= spawnInterval)
        {
            // Resetting to zero drops any overshoot, so at a low frame rate the gap between spawns
            // runs slightly over two seconds.
            spawnTimer = 0.0f;
            Spawn();
        }
    }

    void Spawn()
    {
        // Integer Range excludes its upper limit, giving 0 to 4, one per prefab.
        randAlienSelect = Random.Range(0, 5);

        if(randAlienSelect == 0)
        {
            thisAlien = BS_Alien0;
        }

        if (randAlienSelect == 1)
        {
            thisAlien = BS_Alien1;
        }

        if (randAlienSelect == 2)
        {
            thisAlien = BS_Alien2;
        }

        if (randAlienSelect == 3)
        {
            thisAlien = BS_Alien3;
        }

        if (randAlienSelect == 4)
        {
            thisAlien = BS_Alien4;
        }

        // 0 to 9, one per spawn point; the same number later sets the push direction.
        randSpawnPosSelect = Random.Range(0, 10);
        
        if(randSpawnPosSelect == 0)
        {
            thisAlienSpawnPos = spawnPos0.transform.position;
        }

        if (randSpawnPosSelect == 1)
        {
            thisAlienSpawnPos = spawnPos1.transform.position;
        }

        if (randSpawnPosSelect == 2)
        {
            thisAlienSpawnPos = spawnPos2.transform.position;
        }

        if (randSpawnPosSelect == 3)
        {
            thisAlienSpawnPos = spawnPos3.transform.position;
        }

        if (randSpawnPosSelect == 4)
        {
            thisAlienSpawnPos = spawnPos4.transform.position;
        }

        if (randSpawnPosSelect == 5)
        {
            thisAlienSpawnPos = spawnPos5.transform.position;
        }

        if (randSpawnPosSelect == 6)
        {
            thisAlienSpawnPos = spawnPos6.transform.position;
        }

        if (randSpawnPosSelect == 7)
        {
            thisAlienSpawnPos = spawnPos7.transform.position;
        }

        if (randSpawnPosSelect == 8)
        {
            thisAlienSpawnPos = spawnPos8.transform.position;
        }

        if (randSpawnPosSelect == 9)
        {
            thisAlienSpawnPos = spawnPos9.transform.position;
        }

        // The new alien takes the generator's rotation rather than the spawn point's.
        newAlien = Instantiate(thisAlien, thisAlienSpawnPos, transform.rotation);

        rb = newAlien.GetComponent<Rigidbody2D>();

        // A one-time force of 200 along x; the speed it gives depends on the prefab's Rigidbody2D
        // mass and drag.
        if (randSpawnPosSelect <= 4)
        {
            rb.AddForce(new Vector2(2, 0) * 100f);
        }

        if (randSpawnPosSelect > 4)
        {
            rb.AddForce(new Vector2(-2, 0) * 100f);
        }
    }



}
