using UnityEngine;
	/// <summary>
	/// Player.cs handles the movement and firing behavior of the player, pickup capture, and activation of powerups.
	/// </summary>
public class Player : MonoBehaviour {
	/// <summary>
	/// Ship movement fields
	/// </summary>
	public float speed;
	/// <summary>
	/// Force is scaled by Screen.width/2000, so wider screens push harder: at 1000 px, a speed of
	/// 10 gives a force of 5.
	/// </summary>
	private Rigidbody2D rb;
	/// <summary>
	/// Basic Bullet Fields
	/// </summary>
	public GameObject pref_Bullet;
	public GameObject pref_PowerBullet;			//POWER-UP INFO: 	Bullet that 1 hit kills an enemy
	private GameObject thisBullet;
	private bool ShowDisplayBullet = true;
	public GameObject DisplayBullet;
	public GameObject DisplayPowerBullet;
	public GameObject DisplayQuadBullet;
	private GameObject thisBullet1;				//POWER-UP INFO: 	MultiFire Power-Up
	private GameObject thisBullet2;				//POWER-UP INFO: 	MultiFire Power-Up
	/// <summary>
	/// Cooldown in seconds between shots. It is static so power-ups can change it, and rapid fire
	/// uses it too.
	/// </summary>
	public static float fireRate = 0.65f;
	public float bulletSpeed;
	public float bulletSpnYoffset;
	/// <summary>
	/// Quad Fire Fields POWER-UP INFO: 			QuadFire Power-Up
	/// </summary>
	public GameObject QuadFireSpawnPos1;
	public GameObject QuadFireSpawnPos2;
	public GameObject QuadFireSpawnPos3;
	public GameObject QuadFireSpawnPos4;	
	private GameObject thisBullet3;
	/// <summary>
	/// Player bullet spawn fields
	/// </summary>
	private float fireTimer;														// Basic Bullet Fields
	public GameObject 	AUD_PlayerFire;
	public GameObject 	AUD_PlayerMultiFire;										// POWER-UP INFO: 	 MultiFire Power-Up
	public GameObject 	AUD_PowerBullet;											// POWER-UP INFO: 	 Bullet that 1 hit kills an enemy
	public GameObject 	AUD_QuadFire;												// POWER-UP INFO: 	 QuadFire Power-Up
	public GameObject 	AUD_UltraFireCollect;										// POWER-UP INFO: 	 UltraFire Boss bullet

	/// <summary>
	/// Event Button Control bools.
	/// </summary>
	public static bool Button_moveLeft;
	public static bool Button_moveRight;
	/// <summary>
	/// Set by on-screen buttons. firePressed stays set until a shot actually fires, so a press made
	/// during the cooldown fires once the cooldown passes.
	/// </summary>
	public static bool firePressed;

	public GameObject 	EXP_AlienGreen;												// POWER-UP INFO: 	 UltraFire Boss bullet

	/// ///////////////////////////////////////////////////////////////
	/// POWER-UP INFO:
	/// ///////////////////////////////////////////////////////////////
	
	public GameObject 	TXT_PU_UnlimitedFire;										// POWER-UP INFO: 	 Unlimited Fire Power-Up

	public GameObject 	TXT_PU_PowerBullet;											// POWER-UP INFO: 	 Bullet that 1 hit kills an enemy
	public GameObject 	AUD_PU_Collect;												// POWER-UP INFO: 	 Bullet that 1 hit kills an enemy

	/// <summary>
	/// Power-Up Bools
	/// </summary>
	public static bool UnlimitedFireIsActive;											// POWER-UP INFO: 	 Unlimited Fire Power-Up
	public static bool PowerBulletIsActive;												// POWER-UP INFO: 	 Bullet that 1 hit kills an enemy
	public static bool shieldIsActive;													// POWER-UP INFO: 	 Shield
	public static bool multiFireIsActive;												// POWER-UP INFO: 	 MultiFire Power-up
	public static bool QuadFireIsActive;												// POWER-UP INFO: 	 QuadFire Power-up

	/// <summary>
	/// Shield INFO: 	Fields
	/// </summary>
	public GameObject shield;															// POWER-UP INFO: 	 Shield
	public GameObject Aud_ShieldActivate;												// POWER-UP INFO: 	 Shield

	/// <summary>
	/// Bullet Spawn INFORMATION
	/// </summary>
	/// 
	public GameObject EXP_UltraFireCollect;												// POWER-UP INFO: 	 UltraFire Boss bullet
	void Start () {
		this.rb = this.GetComponent<Rigidbody2D>();
		// Static flags keep their values across scene loads, so each stage starts with every
		// power-up off.
		PowerBulletIsActive = false;
		UnlimitedFireIsActive = false;
		shieldIsActive = false;
		multiFireIsActive = false;
		QuadFireIsActive = false;
		Player.fireRate = 0.65f;
		// Alpha is zeroed at once so the first shield activation fades in from fully transparent.
		iTween.FadeTo(shield, iTween.Hash("a", 0, "time", 0.0f, "easetype", iTween.EaseType.linear));
		shield.SetActive(false);

		/// 
		/// Initialize BulletDisplay
		/// 
		DisplayBullet.SetActive(true);
		DisplayPowerBullet.SetActive(false);
		DisplayQuadBullet.SetActive(false);

	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {
		/// <summary>
		/// Player movement controls
		/// </summary>
		if(Input.GetKey("a") || Button_moveLeft) {
			// Screen.width is an int, but multiplying the Vector2 first keeps the result in
			// floats, so nothing is truncated.
			rb.AddForce(new Vector2(-this.speed, 0.0f) * Screen.width/2000);
		}
		if(Input.GetKey("d") || Button_moveRight){
			rb.AddForce(new Vector2(this.speed, 0.0f) * Screen.width/2000);
		}

		/// <summary>
		/// Player fire controls // Displays before they are available to spawn.
		/// </summary>
		if (this.fireTimer > fireRate && ShowDisplayBullet == false){
			ShowDisplayBullet = true;
			if(PowerBulletIsActive == false){
				DisplayBullet.SetActive(true);
			}
			if(PowerBulletIsActive == true){
				DisplayPowerBullet.SetActive(true);
			}
			if(QuadFireIsActive == true){
				DisplayQuadBullet.SetActive(true);
			}
		}

		this.fireTimer += Time.deltaTime;
		if ((Input.GetKeyDown("space") || firePressed) && this.fireTimer > fireRate && UltraFireManager.RapidFireIsActive == false || (firePressed && this.fireTimer > fireRate && UltraFireManager.RapidFireIsActive == false))
		{
			// Cleared so one button press gives one shot.
			firePressed = false;
			this.fireTimer = 0;

			/// <summary>
			/// Basic Bullet Fields
			/// </summary>
			if(PowerBulletIsActive == false && multiFireIsActive == false){
				thisBullet = Instantiate(pref_Bullet, new Vector2(this.transform.position.x, this.transform.position.y + bulletSpnYoffset), Quaternion.identity);
				Instantiate(AUD_PlayerFire);
				}
		

				
			//End Of Basic Bullet

			/// <summary>
			/// POWER-UP INFO: 	Power Bullet. Set bool @Player.PowerBulletIsActive to true
			/// to shot a destroy bullet.
			/// Deactivate power bullet on fire.
			/// </summary>
			if(PowerBulletIsActive == true && multiFireIsActive == false){
				// A power bullet is used up by a single shot.
				thisBullet = Instantiate(pref_PowerBullet, new Vector2(this.transform.position.x, this.transform.position.y + bulletSpnYoffset), Quaternion.identity);
				PowerBulletIsActive = false;
				this.CancelInvoke("PowerBulletDeactivate");
				Instantiate(AUD_PowerBullet);

			}
			/// 
			/// Applies force to the single bullet when multi fire is off.
			/// 
			if(multiFireIsActive == false){
				// When multi fire is off, exactly one of the two blocks above has just set
				// thisBullet.
				thisBullet.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 2.0f) * bulletSpeed);
			}

			//End Of Power Bullet INFO:
			
			/// <summary>
			/// POWER-UP INFO: 	Fire 3 shots if bool @Player.multiFireIsActive is true.
			/// Included in update. 
			/// Still uses Spawn Y Value
			/// Don't spawn anything else on fire.
			/// </summary>
			if(multiFireIsActive == true ){
				Instantiate(AUD_PlayerMultiFire);

				// All three bullets start at the same point. The side ones are turned by ±45
				// degrees and pushed sideways 0.5 for every 2.0 upward.
				thisBullet = Instantiate(pref_Bullet, new Vector2(this.transform.position.x, this.transform.position.y + bulletSpnYoffset), Quaternion.identity);				
				thisBullet1 = Instantiate(pref_Bullet, new Vector2(this.transform.position.x, this.transform.position.y + bulletSpnYoffset), Quaternion.identity);
				thisBullet2 = Instantiate(pref_Bullet, new Vector2(this.transform.position.x, this.transform.position.y + bulletSpnYoffset), Quaternion.identity);

				/// 
				/// Rotate bullets to adjust direction
				/// 
				iTween.RotateTo(thisBullet1, iTween.Hash("z", 45, "time", 0));
				iTween.RotateTo(thisBullet2, iTween.Hash("z", -45, "time", 0));

				/// 
				/// Add Forces to bullets
				/// 
				thisBullet.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 2.0f) * bulletSpeed);
				thisBullet1.GetComponent<Rigidbody2D>().AddForce(new Vector2(-0.5f, 2.0f) * bulletSpeed);
				thisBullet2.GetComponent<Rigidbody2D>().AddForce(new Vector2(0.5f, 2.0f) * bulletSpeed);

			}
			//End of MultiFire

			/// <summary>
			/// POWER-UP INFO: 	Fire 4 shots if bool @Player.quadFireIsActive is true.
			/// Included in update. 
			/// Requires GameObject Spawn Points on player
			/// </summary>
			if(QuadFireIsActive == true ){
				Instantiate(AUD_QuadFire);
				Instantiate(AUD_QuadFire);
				Instantiate(AUD_QuadFire);
				Instantiate(AUD_QuadFire);

				thisBullet = Instantiate(pref_Bullet, new Vector2(this.QuadFireSpawnPos1.transform.position.x, this.QuadFireSpawnPos1.transform.position.y), Quaternion.identity);				
				thisBullet1 = Instantiate(pref_Bullet, new Vector2(QuadFireSpawnPos2.transform.position.x, QuadFireSpawnPos2.transform.position.y), Quaternion.identity);
				thisBullet2 = Instantiate(pref_Bullet, new Vector2(QuadFireSpawnPos3.transform.position.x, QuadFireSpawnPos3.transform.position.y), Quaternion.identity);
				thisBullet3 = Instantiate(pref_Bullet, new Vector2(QuadFireSpawnPos4.transform.position.x, QuadFireSpawnPos4.transform.position.y), Quaternion.identity);

				// Different force multipliers spread the four bullets apart vertically. With
				// bulletSpeed 100, the upward forces are 200, 300, 350 and 400.
				thisBullet.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 2.0f) * bulletSpeed);
				thisBullet1.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 2.0f) * (bulletSpeed * 1.5f));
				thisBullet2.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 2.0f) * (bulletSpeed * 1.75f));
				thisBullet3.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 2.0f) * (bulletSpeed * 2.0f));

			}
			// Quadfire end	
			
			///
			/// Set bool as well as bullets to deactivate and spawn bullet display immediately.
			/// 
			ShowDisplayBullet = false;
			DisplayBullet.SetActive(false);
			DisplayPowerBullet.SetActive(false);
			DisplayQuadBullet.SetActive(false);


		}

	/// <summary>
	/// Rapid fire overrides bullet spawn requirements for the length of its duration
	/// </summary>
		
		if(UltraFireManager.RapidFireIsActive == true && fireTimer > Player.fireRate)
		{
			
			// Rapid fire ignores input and fires a power bullet each cooldown. It also spends any
			// held power bullet.
			thisBullet = Instantiate(pref_PowerBullet, new Vector2(this.transform.position.x, this.transform.position.y + bulletSpnYoffset), Quaternion.identity);
			PowerBulletIsActive = false;
			this.CancelInvoke("PowerBulletDeactivate");
			Instantiate(AUD_PowerBullet);
			thisBullet.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 2.0f) * bulletSpeed);
			this.fireTimer = 0;
		}

		// This is a one-frame trigger. It is cleared at once so the fade-in and timer start only
		// once. The shield lasts 7 s from its latest pickup, then fades for 0.5 s.
		if(shieldIsActive){
			shieldIsActive = false;
			shield.SetActive(true);
			iTween.FadeTo(shield, iTween.Hash("a", 1, "time", 0.5f, "easetype", iTween.EaseType.linear));
			this.CancelInvoke("ShieldDeactivate");
			this.CancelInvoke("TurnOffShield");
			this.Invoke("ShieldDeactivate", 7.0f);
			Instantiate(Aud_ShieldActivate);
			
		}
		
		/// <summary>
		/// time bill for powerups
		/// </summary>
		if(UnlimitedFireIsActive){
			// A second pickup within 4.5 s replaces the pending restore, so the rate goes back to
			// 0.65 4.5 s after the latest pickup.
			Player.fireRate = 0.1f;
			UnlimitedFireIsActive = false;
			this.CancelInvoke("UnlimitedFireDeactivate");
			this.Invoke("UnlimitedFireDeactivate", 4.5f);
		}
		// These flags stay set until their deactivate call runs, so a call is queued only while
		// none is pending. It ends the power-up 4.5 s after it started.
		if(multiFireIsActive && !this.IsInvoking("MultiFireDeactivate")){
			this.Invoke("MultiFireDeactivate", 4.5f);
		}
		// The power bullet ends either when it is fired or when the 6 s call runs, whichever comes
		// first; firing it cancels the call.
		if(PowerBulletIsActive && !this.IsInvoking("PowerBulletDeactivate")){
			this.Invoke("PowerBulletDeactivate", 6.0f);	
		}
		if(QuadFireIsActive && !this.IsInvoking("QuadFireDeactivate")){
			this.Invoke("QuadFireDeactivate", 4.5f);
		}

		/// <summary>
		/// Disables the player's collider if last enemy or boss is killed
		/// </summary>
		if(AlienWave.currentAlienCount == 0)
		{
			// Nothing shown here turns the collider back on.
			GetComponent<BoxCollider2D>().enabled = false;
		}
	}

	void UnlimitedFireDeactivate(){
		Player.fireRate = 0.65f;
	}
	void PowerBulletDeactivate(){
		PowerBulletIsActive = false;
	}
	void MultiFireDeactivate(){
		multiFireIsActive = false;
	}
	void ShieldDeactivate(){
		iTween.FadeTo(shield, iTween.Hash("a", 0, "time", 0.5f, "easetype", iTween.EaseType.linear));
		// The 0.6 s delay is longer than the 0.5 s fade, so the shield is hidden only after it is
		// fully transparent.
		this.Invoke("TurnOffShield", 0.6f);

	}
	void QuadFireDeactivate(){
		QuadFireIsActive = false;
	}
	void TurnOffShield(){
		shield.SetActive(false);
	}

	/// <summary>
	/// Catches RapidFire UltraFirePack drop
	/// </summary>
	/// <param name="coll"></param>
	void OnTriggerEnter2D(Collider2D coll){
		{
			if(coll.gameObject.tag == "UltraFire")
			{
				// Destroy is deferred to the end of the frame, so the pack's position can still be
				// read on the next line.
				Destroy(coll.gameObject, 0);
				Instantiate(EXP_AlienGreen, coll.gameObject.transform.position, Quaternion.identity);
				// Rapid fire is handed to UltraFireManager through a static flag.
				UltraFireManager.addRapidFire = true;
				Instantiate(AUD_UltraFireCollect);
			}
		}
	}
}
