/*
 * Moves the whole alien formation sideways, drops and reverses it whenever an alien flags a bound
 * hit, and recounts aliens on request to raise speed, animation rate and fire rate at set counts.
 * Aliens reach it only through static fields: changeDir, countAliens and currentAlienCount. When
 * the count reaches zero during play it marks the stage clear, may show an ad, and loads the next
 * scene four seconds later.
 */
using UnityEngine;

public class AlienWave : MonoBehaviour {

    public float minBound;
    public float maxBound;

    private float dir = 1f;

    public GameObject[] alienWave;
    
    public static float currentspeed;

    private float speed;
    

    public int initialAlienCount;
    public static int currentAlienCount;

    public static bool checkAlienSpeed;

    public int speedCheck1;
    public int speedCheck2;
    public int speedCheck3;
    public int speedCheck4;
    public int speedCheck5;

    public float AlienFireRate1;
    public float AlienFireRate2;
    public float AlienFireRate3;
    public float AlienFireRate4;
    public float AlienFireRate5;

	public GameObject leftBound;
	public GameObject rightBound;
	public GameObject TopBound;
	public GameObject BottomBound;

    private bool canMoveDown = true;

    public static bool changeDir;
    public float AliFireRate;
    public static float AlienFireRate;

    public bool isMainMenu;

    public static bool countAliens;

    public GameObject[] Alien1Counter;
    public GameObject[] Alien2Counter;
    public GameObject[] Alien3Counter;

    void Start()
    {
        AlienFireRate = AliFireRate;

        alienWave = GameObject.FindGameObjectsWithTag("Alien");

        currentAlienCount = initialAlienCount;

        changeDir = false;
        countAliens = false;
		
		// Horizontal speed scales with the gap between the side bounds: with bounds 8 units apart
		// and speed 15, the formation moves 8/240*15 = 0.5 units per second.
		dir =  rightBound.transform.position.x - leftBound.transform.position.x;

        if (isMainMenu == false)
        {
            speed = 15f;
        }

        if (isMainMenu == true)
        {
            speed = 0.0f;
        }
    }

    void Update()
    {
        if (GameManager.stageInPlay == true)
        {
            transform.Translate(Vector2.right * dir / 240.0f * speed * Time.deltaTime);

			if(changeDir){
				changeDir = false;
			if(canMoveDown){
				canMoveDown = false;
				dir = -dir;
				// Each drop is one fortieth of the vertical bound span; canMoveDown blocks further
				// drops and reversals for 0.25 seconds, so several aliens touching a bound
				// together turn the formation once, while changeDir is still cleared.
				transform.position += Vector3.down * (TopBound.transform.position.y - BottomBound.transform.position.y)/40;
				Invoke("canMoveDownAgain", 0.25f);
				return;

                }
			}

            if (countAliens == true)
            {
                countAliens = false;
                // The tag search runs in a later frame, after aliens destroyed in this one are
                // gone from the scene.
                Invoke("CountAliens", 0.001f);
            }

            if (currentAlienCount == 0 && GameManager.stageInPlay == true)
            {

                // Clearing stageInPlay keeps this block from running again during the four-second
                // wait.
                GameManager.stageInPlay = false;
                GameManager.stageIsClear = true;

                // GetInt returns 0 when the key is missing, so ads show unless RemoveAds was
                // stored as nonzero.
                if (PlayerPrefs.GetInt("RemoveAds") == 0)
                {
                    if (GameManager.stageCounter == 2 || GameManager.stageCounter == 5 || GameManager.stageCounter == 7 || GameManager.stageCounter == 10 || GameManager.stageCounter == 12 || GameManager.stageCounter == 15 || GameManager.stageCounter == 17 || GameManager.stageCounter == 20 || GameManager.stageCounter == 22 || GameManager.stageCounter == 25 || GameManager.stageCounter == 27 || GameManager.stageCounter == 30)
                    {
                        UnityEngine.Advertisements.Advertisement.Show();
                    }
                }
                 
                Invoke("LoadNextStage", 4.0f);
            }
        }

        // Runs even when the stage is not in play. Each check matches only an exact count, and
        // equal thresholds all apply: in a normal stage hitting each once takes speed from 15 to
        // 25, 35, 48.5, 75 and 127, and the sprite interval from 1.0 to 0.8, 0.6, 0.4, 0.35 and
        // 0.31 seconds.
        if (checkAlienSpeed == true)
        {
            checkAlienSpeed = false;

            if (currentAlienCount == speedCheck1)
            {
                speed += 10f;
                AlienManager.sprChangeInterval -= 0.200f;
                AlienFireRate = AlienFireRate1;


            }

            if (currentAlienCount == speedCheck2)
            {
                speed += 10f;
                AlienManager.sprChangeInterval -= 0.200f;
                AlienFireRate = AlienFireRate2;

            }

            if (currentAlienCount == speedCheck3)
            {
                speed += 13.5f;
                AlienManager.sprChangeInterval -= 0.200f;
                AlienFireRate = AlienFireRate3;

            }

            if (currentAlienCount == speedCheck4)
            {
                speed += 26.5f;
                AlienManager.sprChangeInterval -= 0.050f;
                AlienFireRate = AlienFireRate4;

            }

            if (currentAlienCount == speedCheck5)
            {
                speed += 52f;
                AlienManager.sprChangeInterval -= 0.040f;
                AlienFireRate = AlienFireRate5;


            }
        }
        }

    void CountAliens()
    {
        Alien1Counter = GameObject.FindGameObjectsWithTag("Alien1");
        Alien2Counter = GameObject.FindGameObjectsWithTag("Alien2");
        Alien3Counter = GameObject.FindGameObjectsWithTag("Alien3");

        // Only objects tagged Alien1, Alien2 or Alien3 count toward the total.
        currentAlienCount = Alien1Counter.Length + Alien2Counter.Length + Alien3Counter.Length;
       
        checkAlienSpeed = true;
    }

    void StageIsClear()
    {

        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            if (GameManager.stageCounter == 5 || GameManager.stageCounter == 10 || GameManager.stageCounter == 15 || GameManager.stageCounter == 20 || GameManager.stageCounter == 25 || GameManager.stageCounter == 30)
            {
                UnityEngine.Advertisements.Advertisement.Show();
            }
        }

        GameManager.stageIsClear = true;

        Invoke("LoadNextStage", 4.0f);

    }

    void canMoveDownAgain() {
		canMoveDown = true;	
	}

    void LoadNextStage()
    {
        GameManager.speedChecker++;
        GameManager.stageCounter++;

        UnityEngine.SceneManagement.SceneManager.LoadScene(GameManager.nextStageIden);

    }
    }
