/*
 * Drives one alien: it swaps between two sprites on a shared interval and, while a non-bonus stage
 * is in play, fires downward bullets at random delays drawn from AlienWave.AlienFireRate. A bound
 * contact sets the static AlienWave.changeDir flag, which turns the whole formation; touching the
 * base or player ends the game through GameManager's static flags.
 */
using UnityEngine;
using System.Collections;

public class AlienManager : MonoBehaviour {

    private SpriteRenderer spriteRenderer;
    public Sprite startingImage;
    public Sprite altImage;
	/// <summary>
	/// Shared by every alien and the audio loop; each alien's Start resets it to 1 second and
	/// AlienWave shortens it as the wave thins.
	/// </summary>
	public static float sprChangeInterval = 1.0f;

    private GameObject thisBullet;
    public GameObject Bullet_Alien;

    private float fireTimer;
    // No shot until InitialFire sets the first delay.
    private float nextFireTimer = float.MaxValue;

    private GameObject thisBound;
    private GameObject thisPlayer;

    public GameObject EXP_TouchBase;

    public GameObject AUD_AlienDestroy;

    public bool isBonusStage;
	
	void Start () {
        sprChangeInterval = 1.0f;

        spriteRenderer = GetComponent<SpriteRenderer>();

        StartCoroutine(changeAlienSprite());

        Invoke("InitialFire", 0.1f);

    }

    void Update()
    {
        fireTimer += Time.deltaTime;
        
        if (fireTimer > nextFireTimer && GameManager.stageInPlay == true && isBonusStage == false)
        {
            fireTimer = 0.0f;
            thisBullet = Instantiate(Bullet_Alien, this.transform.position, Quaternion.identity);
            // Integer Random.Range excludes its top, so the force is 6, 8 or 10 units downward.
            thisBullet.GetComponent<Rigidbody2D>().AddForce(new Vector2(0.0f, -2.0f) * Random.Range(3, 6));

            // Float Range includes both ends: with AlienFireRate 3, the next shot comes 3 to 4
            // seconds later.
            nextFireTimer = Random.Range(AlienWave.AlienFireRate, AlienWave.AlienFireRate +1);

            Destroy(thisBullet, 7.0f);
        }
    }

    public IEnumerator changeAlienSprite()
	{
		while (true)
		{
		if (spriteRenderer.sprite == startingImage)
		{
			spriteRenderer.sprite = altImage;
			
		} else {
			spriteRenderer.sprite = startingImage;
		
		}

            if (isBonusStage == false)
            {
                 yield return new WaitForSeconds(sprChangeInterval);
            }

            if (isBonusStage == true)
            {
                yield return new WaitForSeconds(0.5f);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Bound")
        {
            AlienWave.changeDir = true;

        }

        if (coll.gameObject.tag == "Base" || coll.gameObject.tag == "Player")
        {
            GameManager.stageInPlay = false;
            GameManager.gameOver = true;
            GameManager.lifeCounter = 0;

            thisPlayer = GameObject.FindGameObjectWithTag("Player");

            Instantiate(EXP_TouchBase, thisPlayer.transform.position, Quaternion.identity);

            Destroy(thisPlayer, 0.0f);

            Instantiate(AUD_AlienDestroy);

        }
    }

    void ReEnableBoundColl()
    {
        thisBound.GetComponent<BoxCollider2D>().enabled = true;
    }

    void InitialFire()
    {
        // fireTimer has been counting since Start, so the first shot comes once that total passes
        // a delay between 1 second and AlienFireRate.
        nextFireTimer = Random.Range(1.0f, AlienWave.AlienFireRate);
    }
}
