/*
 * Works out what happens when a player shot or a sky bomb wave touches something. Each tagged
 * target has its own branch that spawns effect, sound and score-text prefabs, updates a shared
 * static counter or flag, and usually removes the target. Points go straight into
 * TextManager.currentScore, or into BonusScoreManager during the bonus stage. Most regular awards
 * are five times larger while MultiplerManager.multIsActive is true. Trigger contacts handle
 * aliens, bases, enemy shots, the UFO, power-ups, points bonuses and extra lives, while solid
 * contacts handle sky bombs, bonus stage aliens and bonus blocks. A GameObject has exactly one
 * tag, so at most one branch does work per contact.
 */
using UnityEngine;

/// <summary>
/// One component serves every player projectile prefab. The inspector flags choose its behaviour:
/// isSkyBomb is read in Start, and isBullet decides whether the object removes itself after hitting
/// aliens, bases, enemy shots, the UFO, bonuses, extra lives or sky bombs.
/// </summary>
public class BulletCollider_Player : MonoBehaviour
{
    //choose bullet - or skybomb in inspector
    public bool isBullet=false;
    public bool isPowerBullet = false;
    /// <summary>
    /// Only Start reads this flag. When set, the object plays the expanding wave tween and gets a
    /// 0.25 s lifetime.
    /// </summary>
    public bool isSkyBomb=false;

    //assign prefabs in Inspector
    public GameObject EXP_AlienGreen;
    public GameObject EXP_AlienRed;
    public GameObject EXP_BaseHit;
    public GameObject EXP_UFODestroy1;
    public GameObject EXP_UFODestroy2;
    public GameObject AlienCircleHit;
    public GameObject PUCircleHit;
    public GameObject PtsBonusCircleHit;
    public GameObject AUD_AlienDestroy;
    public GameObject AUD_UFODestroy;
    public GameObject AUD_MultHit;
    public GameObject AUD_UFOJackpotHit;
    /// <summary>
    /// The TXT_PU_* point labels are shared across branches. For example, TXT_PU_15pts is shown for
    /// a multiplied Alien3 hit, an unmultiplied PtsBonus15 and a BS_Alien3 hit.
    /// </summary>
    public GameObject TXT_PU_UnlimitedFire;
    public GameObject TXT_PU_PowerBullet;
    public GameObject TXT_PU_Shield;
    public GameObject TXT_PU_MultiFire;
    public GameObject TXT_PU_QuadFire;
    public GameObject AUD_PU_Collect;
    public GameObject TXT_UFOhit5pts;
    public GameObject TXT_UFOhit75pts;
    public GameObject TXT_PU_5pts;
    public GameObject TXT_PU_8pts;
    public GameObject TXT_PU_10pts;
    public GameObject TXT_PU_12pts;
    public GameObject TXT_PU_15pts;
    public GameObject TXT_PU_20pts;
    public GameObject TXT_PU_25pts;
    public GameObject TXT_PU_40pts;
    public GameObject TXT_PU_50pts;
    public GameObject TXT_PU_60pts;
    public GameObject TXT_PU_75pts;
    public GameObject TXT_PU_100pts;
    public GameObject TXT_PU_125pts;
    public GameObject AUD_PtsBonus_Collect;
    public GameObject AUD_PtsBonusbig_Collect;
    public GameObject AUD_ExtraLifeCollect;
    public GameObject EXP_ExtraLifeAdded;
    public GameObject EXP_ExtraLifeAppear;
    public GameObject TXT_ExtraLife;
    public GameObject EXP_SkyBombHit;
    public GameObject AUD_SkyBombHit;

    GameObject thisCamera;
    /// <summary>
    /// Target x and y scale the sky bomb wave reaches by the end of its 0.25 s linear tween. The z
    /// scale is not touched.
    /// </summary>
    public float skyBombWaveScaleTo;
    public GameObject pref_SkyBombWave;
    public GameObject TXT_250pts;

    void Start()
    {
        // Every instance is scheduled for removal 3 s after it spawns, so a shot that never
        // reaches TopTab or any target still goes away.
        Destroy(gameObject, 3f);

        thisCamera = GameObject.FindGameObjectWithTag("MainCamera");

        if (isSkyBomb)
        {
    
            // Grows the object to skyBombWaveScaleTo on x and y at a constant rate over 0.25 s.
            // Its colliders grow with it, so the wave's reach widens as it expands.
            iTween.ScaleTo(gameObject, iTween.Hash("x", skyBombWaveScaleTo, "y", skyBombWaveScaleTo, "time", .25f, "easetype", iTween.EaseType.linear));
            // This lifetime matches the tween length, so the wave ends when it reaches full size
            // instead of lasting the full 3 s.
            Destroy(gameObject, 0.25f);
        }
    }

    //Destroy bullets on collision with TopTab (when thebullet is too high)
    void OnTriggerEnter2D(Collider2D coll)
    {
        // TopTab is the upper limit. Any projectile that touches it, bullet or wave, is removed at
        // once.
        if (coll.gameObject.tag == "TopTab")
        {
            Destroy(gameObject, 0f);
        }

        //Destroy bullets on collision with aliens
        if (coll.gameObject.tag == "Alien1" || coll.gameObject.tag == "Alien2" || coll.gameObject.tag == "Alien3")
        {
            AlienWave.countAliens = true;	//update the current count of aliens on screen
            // The alien's transform is read several times after the Destroy call below. Unity
            // carries out Destroy only at the end of the frame, so the position is still valid for
            // the whole handler.
            Instantiate(AlienCircleHit, coll.gameObject.transform.position, Quaternion.identity);
            Instantiate(EXP_AlienGreen, coll.gameObject.transform.position, Quaternion.identity);
            Instantiate(EXP_AlienRed, coll.gameObject.transform.position, Quaternion.identity);
            Instantiate(AUD_AlienDestroy);
            iTween.FadeTo(coll.gameObject, iTween.Hash("a", 0, "time", 0.25f));
            iTween.ShakePosition(coll.gameObject, iTween.Hash("x", 0.1f, "time", 0.25f));
            // The collider is switched off before the deferred Destroy, so the alien takes no
            // further trigger contacts while it remains until the end of the frame.
            coll.gameObject.GetComponent<CircleCollider2D>().enabled = false;
            Destroy(coll.gameObject, 0f);

            //ALIEN1
            if (coll.gameObject.tag == "Alien1")
            {
                // The alien's position is passed to MultiplerManager on every kill, whether or not
                // the multiplier is running.
                MultiplerManager.MultActiveTxt_Pos = coll.gameObject.transform.position;
                
                //update score
                if (MultiplerManager.multIsActive == false)
                {
                    TextManager.currentScore += 1;
                    MultiplerManager.MultSliderIncrease = true;
                }

                // These are two separate ifs rather than if/else. Nothing between them writes
                // multIsActive, so exactly one of them runs.
                if (MultiplerManager.multIsActive == true)
                {
                    TextManager.currentScore += 5;
                    MultiplerManager.MultSliderIncrease = true;
                    //create score text for alien hit
                    Instantiate(TXT_PU_5pts, coll.gameObject.transform.position, Quaternion.identity);
                    Instantiate(AUD_MultHit);
                }
            }//end score update

            //ALIEN2
            if (coll.gameObject.tag == "Alien2")
            {
                // Alien2 follows the same pattern: 2 points, or 10 with the multiplier.
                MultiplerManager.MultActiveTxt_Pos = coll.gameObject.transform.position;
               
                //update score
                if (MultiplerManager.multIsActive == false)
                {
                    TextManager.currentScore += 2;
                    MultiplerManager.MultSliderIncrease = true;
                }

                 if (MultiplerManager.multIsActive == true)
                {
                    TextManager.currentScore += 10;
                    MultiplerManager.MultSliderIncrease = true;
                    //create score text for alien hit
                    Instantiate(TXT_PU_10pts, coll.gameObject.transform.position, Quaternion.identity);
                    Instantiate(AUD_MultHit);
                }
  
            }//end score update

            //ALIEN3
            if (coll.gameObject.tag == "Alien3")
            {
                // Alien3 follows the same pattern: 3 points, or 15 with the multiplier.
                MultiplerManager.MultActiveTxt_Pos = coll.gameObject.transform.position;

                //update score
                if (MultiplerManager.multIsActive == false)
                {
                    TextManager.currentScore += 3;
                    MultiplerManager.MultSliderIncrease = true;
                }

                if (MultiplerManager.multIsActive == true)
                {
                    TextManager.currentScore += 15;
                    MultiplerManager.MultSliderIncrease = true;
                    //create score text for alien hit
                    Instantiate(TXT_PU_15pts, coll.gameObject.transform.position, Quaternion.identity);
                    Instantiate(AUD_MultHit);
                }
              }//end score update

            //check PtsBonusReady
            if (PtsBonusManager.PtsBonusReady == true)
            {
                // When a points bonus is ready, the dying alien's position becomes its spawnPos.
                // firePtsBonusNow is then raised for PtsBonusManager to act on.
                PtsBonusManager.spawnPos = coll.gameObject.transform.position;
                PtsBonusManager.firePtsBonusNow = true;
            }

            if (isBullet)
            {
                // A wave has isBullet false and keeps going, so one sky bomb wave can clear
                // several aliens in a row.
                Destroy(gameObject, 0f);
            }

        }	//end ALIEN COLLISION

        //Destroy bullets on collision with BASE,
        if (coll.gameObject.tag == "Base")
        {
            // The base piece is removed outright, with no score change. The explosion is placed at
            // the base, not at the bullet.
            Instantiate(EXP_BaseHit, coll.gameObject.transform.position, Quaternion.identity);
            Destroy(coll.gameObject, 0f);
            if (isBullet)
            {
                Destroy(gameObject, 0f);
            }
        }

        //Destroy bullets on collision with BULLETS,
        if (coll.gameObject.tag == "BulletAlien")
        {
            // A player shot and an alien shot cancel each other. The alien shot is always removed,
            // and this object is removed only if it is a bullet.
            Instantiate(EXP_BaseHit, coll.gameObject.transform.position, Quaternion.identity);
            Destroy(coll.gameObject, 0f);
            if (isBullet)
            {
                Destroy(gameObject, 0f);
            }
        }

        ///Destroy bullets on collision with UFO  
        if (coll.gameObject.tag == "UFO")
        {
            // A UFO hit pays 15 points, or 75 with the multiplier and the jackpot sound. Unlike
            // alien hits, it does not raise MultSliderIncrease.
            MultiplerManager.MultActiveTxt_Pos = coll.gameObject.transform.position;
            Instantiate(AlienCircleHit, coll.gameObject.transform.position, Quaternion.identity);
            Instantiate(EXP_UFODestroy1, coll.gameObject.transform.position, Quaternion.identity);
            Instantiate(EXP_UFODestroy2, coll.gameObject.transform.position, Quaternion.identity);
            Instantiate(AUD_UFODestroy);
            Instantiate(EXP_BaseHit, coll.gameObject.transform.position, Quaternion.identity);

            //update score
            if (MultiplerManager.multIsActive == false)
            {
                Instantiate(TXT_UFOhit5pts, coll.gameObject.transform.position, Quaternion.identity);
                TextManager.currentScore +=15;
            }
            if (MultiplerManager.multIsActive == true)
            {
                Instantiate(TXT_UFOhit75pts, coll.gameObject.transform.position, Quaternion.identity);
                TextManager.currentScore += 75;
                Instantiate(AUD_UFOJackpotHit);
            }//end score update

            iTween.FadeTo(coll.gameObject, iTween.Hash("a", 0, "time", 0.25f));
            iTween.ShakePosition(coll.gameObject, iTween.Hash("x", 0.1f, "time", 0.25f));
            // Stops further shots scoring on the UFO while it plays out.
            coll.gameObject.GetComponent<Collider2D>().enabled = false;
            // Removal waits 0.3 s, just past the 0.25 s fade and shake, so the UFO's tweens can
            // play out before it disappears.
            Destroy(coll.gameObject, 0.3f);
            if (isBullet)
            {
                Destroy(gameObject, 0f);
            }
        }   //end UFODESTROY

        ////POWERUPS///////
        //Destroy bullets on collision with POWUP_UnlimitedFire
        if (coll.gameObject.tag == "PU_UnlimitedFire")
        {
            // Each power-up spawns the same burst and pickup sound, then sets its own static flag
            // on Player. The effect itself takes place wherever that flag is read.
            Instantiate(EXP_AlienGreen, coll.gameObject.transform.position, Quaternion.identity);
            Instantiate(TXT_PU_UnlimitedFire, coll.gameObject.transform.position, Quaternion.identity);
            Instantiate(AUD_PU_Collect);
            Destroy(coll.gameObject, 0f);
            Player.UnlimitedFireIsActive = true;
            Instantiate(PUCircleHit, coll.gameObject.transform.position, Quaternion.identity);
            // Removal here is not gated on isBullet, so a sky bomb wave that touches a power-up
            // ends as well.
            Destroy(gameObject, 0f);
        }   

        //Destroy bullets on collision with POWUP_PowerBullet
        if (coll.gameObject.tag == "PU_PowerBullet")
        {
            Instantiate(EXP_AlienGreen, coll.gameObject.transform.position, Quaternion.identity);
            Instantiate(TXT_PU_PowerBullet, coll.gameObject.transform.position, Quaternion.identity);
            Instantiate(AUD_PU_Collect);
            Destroy(coll.gameObject, 0f);
            // Power bullet pickup. The branch is the same as the unlimited-fire one apart from its
            // label and the Player flag it sets.
            Player.PowerBulletIsActive = true;
            Instantiate(PUCircleHit, coll.gameObject.transform.position, Quaternion.identity);
            Destroy(gameObject, 0f);
        }

        //Destroy bullets on collision with POWUP_Shield
        if (coll.gameObject.tag == "PU_Shield")
        {
            Instantiate(EXP_AlienGreen, coll.gameObject.transform.position, Quaternion.identity);
            Instantiate(TXT_PU_Shield, coll.gameObject.transform.position, Quaternion.identity);
            Instantiate(AUD_PU_Collect);
            Destroy(coll.gameObject, 0f);
            // Shield pickup sets Player.shieldIsActive.
            Player.shieldIsActive = true;
            Instantiate(PUCircleHit, coll.gameObject.transform.position, Quaternion.identity);
            Destroy(gameObject, 0f);
        }

        //Destroy bullets on collision with POWUP_MultiFire
        if (coll.gameObject.tag == "PU_MultiFire")
        {
            Instantiate(EXP_AlienGreen, coll.gameObject.transform.position, Quaternion.identity);
            Instantiate(TXT_PU_MultiFire, coll.gameObject.transform.position, Quaternion.identity);
            Instantiate(AUD_PU_Collect);
            Destroy(coll.gameObject, 0f);
            // Multi-fire pickup sets Player.multiFireIsActive.
            Player.multiFireIsActive = true;
            Instantiate(PUCircleHit, coll.gameObject.transform.position, Quaternion.identity);
            Destroy(gameObject, 0f);
        }

        //Destroy bullets on collision with POWUP_QuadFire
        if (coll.gameObject.tag == "PU_QuadFire")
        {
            Instantiate(EXP_AlienGreen, coll.gameObject.transform.position, Quaternion.identity);
            Instantiate(TXT_PU_QuadFire, coll.gameObject.transform.position, Quaternion.identity);
            Instantiate(AUD_PU_Collect);
            Destroy(coll.gameObject, 0f);
            // Quad-fire pickup sets Player.QuadFireIsActive.
            Player.QuadFireIsActive = true;
            Instantiate(PUCircleHit, coll.gameObject.transform.position, Quaternion.identity);
            Destroy(gameObject, 0f); 
        }

        ///PTS BONUS/////
        if (coll.gameObject.tag == "PtsBonus5")
        {
            // Points bonuses pay their face value, or five times it with the multiplier: 5 becomes
            // 25, 8 becomes 40, 10 becomes 50, 12 becomes 60, 15 becomes 75, 20 becomes 100, and
            // 25 becomes 125.
            Instantiate(PtsBonusCircleHit, coll.gameObject.transform.position, Quaternion.identity);
            Instantiate(EXP_AlienGreen, coll.gameObject.transform.position, Quaternion.identity);

            if (MultiplerManager.multIsActive == false)
            {
                Instantiate(TXT_PU_5pts, coll.gameObject.transform.position, Quaternion.identity);
                TextManager.currentScore += 5;
                Instantiate(AUD_PtsBonus_Collect);
            }

            if (MultiplerManager.multIsActive == true)
            {
                Instantiate(TXT_PU_25pts, coll.gameObject.transform.position, Quaternion.identity);
                TextManager.currentScore += 25;
                Instantiate(AUD_PtsBonus_Collect);
            }

            // The bonus is removed after its label is placed. The deferred Destroy leaves its
            // position readable above.
            Destroy(coll.gameObject, 0f);
            if (isBullet)
            {
                Destroy(gameObject, 0f);
            }

        } 
     if (coll.gameObject.tag == "PtsBonus8")
        {
            Instantiate(PtsBonusCircleHit, coll.gameObject.transform.position, Quaternion.identity);
            Instantiate(EXP_AlienGreen, coll.gameObject.transform.position, Quaternion.identity);

            if (MultiplerManager.multIsActive == false)
            {
                // An unmultiplied PtsBonus8 adds 8 and shows TXT_PU_8pts. A multiplied hit adds
                // 40.
                Instantiate(TXT_PU_8pts, coll.gameObject.transform.position, Quaternion.identity);
                TextManager.currentScore += 8;
                Instantiate(AUD_PtsBonus_Collect);
            }

            if (MultiplerManager.multIsActive == true)
            {
                Instantiate(TXT_PU_40pts, coll.gameObject.transform.position, Quaternion.identity);
                TextManager.currentScore += 40;
                Instantiate(AUD_PtsBonus_Collect);
            }

            Destroy(coll.gameObject, 0f);
            if (isBullet)
            {
                Destroy(gameObject, 0f);
            }

        } 

        if (coll.gameObject.tag == "PtsBonus10")
        {
            Instantiate(PtsBonusCircleHit, coll.gameObject.transform.position, Quaternion.identity);
            Instantiate(EXP_AlienGreen, coll.gameObject.transform.position, Quaternion.identity);

            if (MultiplerManager.multIsActive == false)
            {
                // PtsBonus10 pays 10, or 50 with the multiplier.
                Instantiate(TXT_PU_10pts, coll.gameObject.transform.position, Quaternion.identity);
                TextManager.currentScore += 10;
                Instantiate(AUD_PtsBonus_Collect);
            }

            if (MultiplerManager.multIsActive == true)
            {
                Instantiate(TXT_PU_50pts, coll.gameObject.transform.position, Quaternion.identity);
                TextManager.currentScore += 50;
                Instantiate(AUD_PtsBonus_Collect);
            }

            Destroy(coll.gameObject, 0f);
            if (isBullet)
            {
                Destroy(gameObject, 0f);
            }

        } 

        if (coll.gameObject.tag == "PtsBonus12")
        {
            Instantiate(PtsBonusCircleHit, coll.gameObject.transform.position, Quaternion.identity);
            Instantiate(EXP_AlienGreen, coll.gameObject.transform.position, Quaternion.identity);

            if (MultiplerManager.multIsActive == false)
            {
                // PtsBonus12 pays 12, or 60 with the multiplier.
                Instantiate(TXT_PU_12pts, coll.gameObject.transform.position, Quaternion.identity);
                TextManager.currentScore += 12;
                Instantiate(AUD_PtsBonus_Collect);
            }

            if (MultiplerManager.multIsActive == true)
            {
                Instantiate(TXT_PU_60pts, coll.gameObject.transform.position, Quaternion.identity);
                TextManager.currentScore += 60;
                Instantiate(AUD_PtsBonus_Collect);
            }

            Destroy(coll.gameObject, 0f);
            if (isBullet)
            {
                Destroy(gameObject, 0f);
            }

        } 

        if (coll.gameObject.tag == "PtsBonus15")
        {
            Instantiate(PtsBonusCircleHit, coll.gameObject.transform.position, Quaternion.identity);
            Instantiate(EXP_AlienGreen, coll.gameObject.transform.position, Quaternion.identity);

            if (MultiplerManager.multIsActive == false)
            {
                // PtsBonus15 pays 15, or 75 with the multiplier, the same as a multiplied UFO hit.
                Instantiate(TXT_PU_15pts, coll.gameObject.transform.position, Quaternion.identity);
                TextManager.currentScore += 15;
                Instantiate(AUD_PtsBonus_Collect);
            }

            if (MultiplerManager.multIsActive == true)
            {
                Instantiate(TXT_PU_75pts, coll.gameObject.transform.position, Quaternion.identity);
                TextManager.currentScore += 75;
                Instantiate(AUD_PtsBonus_Collect);
            }

            Destroy(coll.gameObject, 0f);
            if (isBullet)
            {
                Destroy(gameObject, 0f);
            }

        } 

        if (coll.gameObject.tag == "PtsBonus20")
        {
            Instantiate(PtsBonusCircleHit, coll.gameObject.transform.position, Quaternion.identity);
            Instantiate(EXP_AlienGreen, coll.gameObject.transform.position, Quaternion.identity);

            if (MultiplerManager.multIsActive == false)
            {
                // PtsBonus20 pays 20, or 100 with the multiplier.
                Instantiate(TXT_PU_20pts, coll.gameObject.transform.position, Quaternion.identity);
                TextManager.currentScore += 20;
                Instantiate(AUD_PtsBonus_Collect);
            }

            if (MultiplerManager.multIsActive == true)
            {
                Instantiate(TXT_PU_100pts, coll.gameObject.transform.position, Quaternion.identity);
                TextManager.currentScore += 100;
                // Only the multiplied 20 and 25 bonuses switch to the big collect sound. Every
                // other bonus award uses AUD_PtsBonus_Collect.
                Instantiate(AUD_PtsBonusbig_Collect);
            }

            Destroy(coll.gameObject, 0f);
            if (isBullet)
            {
                Destroy(gameObject, 0f);
            }

        } 

        if (coll.gameObject.tag == "PtsBonus25")
        {
            Instantiate(PtsBonusCircleHit, coll.gameObject.transform.position, Quaternion.identity);
            Instantiate(EXP_AlienGreen, coll.gameObject.transform.position, Quaternion.identity);

            if (MultiplerManager.multIsActive == false)
            {
                // PtsBonus25 pays 25, or 125 with the multiplier, the largest points bonus here.
                Instantiate(TXT_PU_25pts, coll.gameObject.transform.position, Quaternion.identity);
                TextManager.currentScore += 25;
                Instantiate(AUD_PtsBonus_Collect);
            }

            if (MultiplerManager.multIsActive == true)
            {
                Instantiate(TXT_PU_125pts, coll.gameObject.transform.position, Quaternion.identity);
                TextManager.currentScore += 125;
                Instantiate(AUD_PtsBonusbig_Collect);
            }

            Destroy(coll.gameObject, 0f);
            if (isBullet)
            {
                Destroy(gameObject, 0f);
            }

        } //EXTRA LIFE


        if (coll.gameObject.tag == "ExtraLife")
        {
            // The extra life pickup is destroyed first, but because Destroy is deferred, its
            // position is still used for the label and appear effect below.
            Destroy(coll.gameObject, 0f);
            Instantiate(AUD_ExtraLifeCollect);
            Instantiate(TXT_ExtraLife, coll.gameObject.transform.position, Quaternion.identity);
            // This effect is placed at the fixed world point (-7.9, -0.6) instead of at the
            // pickup.
            Instantiate(EXP_ExtraLifeAdded, new Vector2(-7.9f, -0.6f), Quaternion.identity);
            
            Instantiate(EXP_ExtraLifeAppear, coll.gameObject.transform.position, Quaternion.identity);
            // No life is added here. GameManager.AddExtraLife is only raised so GameManager can
            // handle it.
            GameManager.AddExtraLife = true;
            
            if (isBullet)
            {
                Destroy(gameObject, 0f);
            }
        } //ADD EXTRA LIFE

    }

    //Handle hits on sky bombs, bonus stage aliens and bonus blocks
    void OnCollisionEnter2D(Collision2D coll)
    {
        // OnCollisionEnter2D fires only for contacts where neither collider is a trigger. That is
        // why sky bombs, bonus stage aliens and bonus blocks are handled here rather than in the
        // trigger handler above.
        if (coll.gameObject.tag == "SkyBomb")
        {
            Destroy(coll.gameObject, 0f);
            Instantiate(EXP_SkyBombHit, coll.gameObject.transform.position, Quaternion.identity);
            Instantiate(AUD_SkyBombHit);
            // A sky bomb hit spawns pref_SkyBombWave at the bomb's position, then pays 50 points,
            // or 250 with the multiplier and the big collect sound.
            Instantiate(pref_SkyBombWave, coll.gameObject.transform.position, Quaternion.identity);
            //score update
            if (MultiplerManager.multIsActive == false)
            {
                Instantiate(TXT_PU_50pts, coll.gameObject.transform.position, Quaternion.identity);
                TextManager.currentScore += 50;
            }
            if (MultiplerManager.multIsActive == true)
            {

                Instantiate(TXT_250pts, coll.gameObject.transform.position, Quaternion.identity);
                TextManager.currentScore += 250;
                Instantiate(AUD_PtsBonusbig_Collect);
            }
            //end score update

            if (isBullet)
            {
                Destroy(gameObject, 0f);
            }
        }

        ////BONUS STAGE//////////
        //BONUS ALIENS
        if (coll.gameObject.tag == "BS_Alien1")
        {
            // Bonus stage aliens ignore the multiplier. They pay a flat 5, 10 or 15 into
            // BonusScoreManager instead of TextManager.currentScore.
            Instantiate(AlienCircleHit, coll.gameObject.transform.position, Quaternion.identity);
            Instantiate(EXP_AlienGreen, coll.gameObject.transform.position, Quaternion.identity);
            Instantiate(EXP_AlienRed, coll.gameObject.transform.position, Quaternion.identity);
            Instantiate(AUD_AlienDestroy);
            iTween.FadeTo(coll.gameObject, iTween.Hash("a", 0, "time", 0.25f));
            iTween.ShakePosition(coll.gameObject, iTween.Hash("x", 0.1f, "time", 0.25f));
            coll.gameObject.GetComponent<CircleCollider2D>().enabled = false;
            Destroy(coll.gameObject, 0f);
            // Each hit lowers the bonus stage alien count by one.
            BonusAlienManager.alienCounter -=1;
            Destroy(coll.gameObject, 0f); 	//Destroy alien when bullet hits it
            // The bullet is always removed on a bonus alien hit, whatever isBullet is set to.
            Destroy(gameObject, 0f);	//Destroy bullet on collision with Alien
            //score update
            Instantiate(TXT_PU_5pts, coll.gameObject.transform.position, Quaternion.identity);
            BonusScoreManager.BS_TotalScore += 5;
            // BS_checkScore is raised only after BS_TotalScore has been updated, so the new total
            // is in place when the flag is read.
            BonusScoreManager.BS_checkScore = true;
        }


        if (coll.gameObject.tag == "BS_Alien2")
        {
            Instantiate(AlienCircleHit, coll.gameObject.transform.position, Quaternion.identity);
            Instantiate(EXP_AlienGreen, coll.gameObject.transform.position, Quaternion.identity);
            Instantiate(EXP_AlienRed, coll.gameObject.transform.position, Quaternion.identity);
            Instantiate(AUD_AlienDestroy);
            iTween.FadeTo(coll.gameObject, iTween.Hash("a", 0, "time", 0.25f));
            iTween.ShakePosition(coll.gameObject, iTween.Hash("x", 0.1f, "time", 0.25f));
            coll.gameObject.GetComponent<CircleCollider2D>().enabled = false;
            Destroy(coll.gameObject, 0f);
            BonusAlienManager.alienCounter -= 1;
            Destroy(coll.gameObject, 0f); //Destroy alien when bullet hits it
            Destroy(gameObject, 0f);  //Destroy bullet on collision with Alien
            //score update
            Instantiate(TXT_PU_10pts, coll.gameObject.transform.position, Quaternion.identity);
            // BS_Alien2 adds 10 to the bonus stage total.
            BonusScoreManager.BS_TotalScore += 10;
            BonusScoreManager.BS_checkScore = true;
        }


        if (coll.gameObject.tag == "BS_Alien3")
        {
            Instantiate(AlienCircleHit, coll.gameObject.transform.position, Quaternion.identity);
            Instantiate(EXP_AlienGreen, coll.gameObject.transform.position, Quaternion.identity);
            Instantiate(EXP_AlienRed, coll.gameObject.transform.position, Quaternion.identity);
            Instantiate(AUD_AlienDestroy);
            iTween.FadeTo(coll.gameObject, iTween.Hash("a", 0, "time", 0.25f));
            iTween.ShakePosition(coll.gameObject, iTween.Hash("x", 0.1f, "time", 0.25f));
            coll.gameObject.GetComponent<CircleCollider2D>().enabled = false;
            Destroy(coll.gameObject, 0f);
            BonusAlienManager.alienCounter -= 1;
            Destroy(coll.gameObject, 0f); 	//Destroy alien when bullet hits it
            Destroy(gameObject, 0f);	//Destroy bullet on collision with Alien
            //score update
            Instantiate(TXT_PU_15pts, coll.gameObject.transform.position, Quaternion.identity);
            // BS_Alien3 adds 15 to the bonus stage total.
            BonusScoreManager.BS_TotalScore += 15;
            BonusScoreManager.BS_checkScore = true;
        }

        //BONUS BLOCK///
        if (coll.gameObject.tag == "BonusBlock") //if BonusBlock is hit
        {
            // The explosion is placed at the bullet's own position, not the block's. The block
            // itself is left in place.
            Instantiate(EXP_BaseHit, gameObject.transform.position, Quaternion.identity);	//create an explosion at the bullet's position
            Destroy(gameObject, 0f);	//Destroy bullet on collision with BonusBlock
        }
    }
}
