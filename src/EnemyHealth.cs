/*
 * Tracks one enemy's hit points, lowers them from tagged trigger hits and from a repeating laser
 * tick, and mirrors them onto indicator objects every frame. Once hit points reach zero or below,
 * Update runs the whole death sequence in one frame: experience through GiveExp, rolled coin,
 * power-up and special-move drops, an explosion, ten score points, then deactivation, which stops
 * further Updates. OnTriggerStay2D and OnTriggerExit2D only toggle InLASER, and Update turns that
 * flag into TakeLaserDamage coroutines. EnemyShieldController can keep this component disabled
 * until its shield breaks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyHealth : MonoBehaviour
{
    public int HitPoints;
    /// <summary>
    /// Hit points as they were at Start. This value sets how many indicators the loop walks and
    /// picks the GiveExp tier, so it stays fixed while HitPoints falls.
    /// </summary>
    private int startHitpoints;
    public GameObject Coin;
    public GameObject[] PowerUps;
    public bool CoinSpawned;
    public GameObject[] LivedCounter;   
    public bool PowerUpSpawned;
    public Animator _MyAnimator;
    public GameObject Explosion;
    public bool SpecialTokenCreated;
    public GameObject[] SpecialMoves;
    public bool InLASER;
    public bool TakingLaserDamage;
   
  
    void Start()
    {
        startHitpoints = HitPoints;
        _MyAnimator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // LivedCounter needs at least startHitpoints entries. Indicators below the current hit
        // points are on and the rest are off: starting at 5 with HitPoints at 3, entries 0–2 show
        // and 3–4 hide. At zero or below, all of them hide.
        for (int i = 0; i < startHitpoints; i++)
        {
            if (i < HitPoints)
            {
                LivedCounter[i].SetActive(true);
            }
            else
            {
                LivedCounter[i].SetActive(false);
            }
        }


        // Setting TakingLaserDamage at once stops later frames from starting a second coroutine
        // until the running one clears the flag.
        if (InLASER && !TakingLaserDamage)
        {
            StartCoroutine(TakeLaserDamage());
            TakingLaserDamage = true;
        }

        if (HitPoints <= 0)
        {
            GiveExp();

            //coin spawn rate
            if (!CoinSpawned)
            {
                // Random.Range with int bounds returns 0 to 99. So '> 50' passes on 49 of the 100
                // values (49%), and '> 70' passes on 29 (29%).
                float chanceResult = UnityEngine.Random.Range(0, 100);

                if (HabilityManager._Instance.CoinDropUp)
                {
                    if (chanceResult > 50)
                    {
                        Instantiate(Coin, gameObject.transform.position, Coin.transform.rotation);
                    }
                }
                else
                {
                    if (chanceResult > 70)
                    {
                        Instantiate(Coin, gameObject.transform.position, Coin.transform.rotation);
                    }
                }

            }



            //powerUp spawning rate   
            if (!PowerUpSpawned)
            {

                // The same 0–99 roll. On Rookie and Captain the odds are: both upgrades >81 (18%),
                // PowerUpChance only >89 (10%), PowerUpChancePlus only >85 (14%), neither >93
                // (6%).
                float chanceResult2 = UnityEngine.Random.Range(0, 100);


                if (DifficultySettings.SelectedDifficulty == DifficultySettings.Difficulty.Rookie ||
                    DifficultySettings.SelectedDifficulty == DifficultySettings.Difficulty.Captain)
                {
                    if (HabilityManager._Instance.PowerUpChancePlus && HabilityManager._Instance.PowerUpChance)
                    {
                        if (chanceResult2 > 81)
                        {
                            // The drop comes from the shared PowerUpsHolder list, not this
                            // object's PowerUps field. Range(0, Length) gives a valid index only
                            // when that list is non-empty.
                            int PowerUpIndex = UnityEngine.Random.Range(0, PowerUpsHolder._Instance.PowerUps.Length);

                            Instantiate(PowerUpsHolder._Instance.PowerUps[PowerUpIndex], gameObject.transform.position,
                                PowerUpsHolder._Instance.PowerUps[PowerUpIndex].transform.rotation);
                        }

                    }
                    else if (HabilityManager._Instance.PowerUpChance && !HabilityManager._Instance.PowerUpChancePlus)
                    {
                        if (chanceResult2 > 89)
                        {
                            int PowerUpIndex = UnityEngine.Random.Range(0, PowerUpsHolder._Instance.PowerUps.Length);

                            Instantiate(PowerUpsHolder._Instance.PowerUps[PowerUpIndex], gameObject.transform.position,
                                PowerUpsHolder._Instance.PowerUps[PowerUpIndex].transform.rotation);
                        }

                    }
                    else if (!HabilityManager._Instance.PowerUpChance && HabilityManager._Instance.PowerUpChancePlus)
                    {
                        if (chanceResult2 > 85)
                        {
                            int PowerUpIndex = UnityEngine.Random.Range(0, PowerUpsHolder._Instance.PowerUps.Length);

                            Instantiate(PowerUpsHolder._Instance.PowerUps[PowerUpIndex], gameObject.transform.position,
                                PowerUpsHolder._Instance.PowerUps[PowerUpIndex].transform.rotation);
                        }

                    }
                    else
                    {
                        if (chanceResult2 > 93)
                        {
                            int PowerUpIndex = UnityEngine.Random.Range(0, PowerUpsHolder._Instance.PowerUps.Length);

                            Instantiate(PowerUpsHolder._Instance.PowerUps[PowerUpIndex], gameObject.transform.position,
                                PowerUpsHolder._Instance.PowerUps[PowerUpIndex].transform.rotation);
                        }

                    }
                    // The flag is set whether or not anything dropped, so this object rolls for a
                    // power-up at most once.
                    PowerUpSpawned = true;
                }
               
                else if (DifficultySettings.SelectedDifficulty == DifficultySettings.Difficulty.Admiral)
                {
                    // Admiral odds are higher: both upgrades >68 (31%), PowerUpChance only >76
                    // (23%), PowerUpChancePlus only >72 (27%), neither >80 (19%). The later
                    // branches need no negated checks because the first one already took the
                    // both-true case.
                    if (HabilityManager._Instance.PowerUpChancePlus && HabilityManager._Instance.PowerUpChance)
                    {
                        if (chanceResult2 > 68)
                        {
                            int PowerUpIndex = UnityEngine.Random.Range(0, PowerUpsHolder._Instance.PowerUps.Length);
                            Instantiate(PowerUpsHolder._Instance.PowerUps[PowerUpIndex], gameObject.transform.position,
                                PowerUpsHolder._Instance.PowerUps[PowerUpIndex].transform.rotation);
                        }
                    }
                    else if (HabilityManager._Instance.PowerUpChance)
                    {
                        if (chanceResult2 > 76)
                        {
                            int PowerUpIndex = UnityEngine.Random.Range(0, PowerUpsHolder._Instance.PowerUps.Length);
                            Instantiate(PowerUpsHolder._Instance.PowerUps[PowerUpIndex], gameObject.transform.position,
                                PowerUpsHolder._Instance.PowerUps[PowerUpIndex].transform.rotation);
                        }
                    }
                    else if (HabilityManager._Instance.PowerUpChancePlus)
                    {
                        if (chanceResult2 > 72)
                        {
                            int PowerUpIndex = UnityEngine.Random.Range(0, PowerUpsHolder._Instance.PowerUps.Length);
                            Instantiate(PowerUpsHolder._Instance.PowerUps[PowerUpIndex], gameObject.transform.position,
                                PowerUpsHolder._Instance.PowerUps[PowerUpIndex].transform.rotation);
                        }
                    }
                    else
                    {
                        if (chanceResult2 > 80)
                        {
                            int PowerUpIndex = UnityEngine.Random.Range(0, PowerUpsHolder._Instance.PowerUps.Length);
                            Instantiate(PowerUpsHolder._Instance.PowerUps[PowerUpIndex], gameObject.transform.position,
                                PowerUpsHolder._Instance.PowerUps[PowerUpIndex].transform.rotation);
                        }
                    }
                    PowerUpSpawned = true;
                }
            }


            //Special Move Token spawning rate
            if (!SpecialTokenCreated)
            {
                // Special-move odds use the same 0–99 roll and do not depend on difficulty: both
                // upgrades >85 (14%), SpecialsUpChance only >94 (5%), SpecialUpChancePlus only >89
                // (10%), neither >97 (2%).
                float chanceResult3 = UnityEngine.Random.Range(0, 100);

                if (HabilityManager._Instance.SpecialsUpChance && HabilityManager._Instance.SpecialUpChancePlus)
                {
                    if (chanceResult3 > 85)
                    {
                        int PowerUpIndex = UnityEngine.Random.Range(0, PowerUpsHolder._Instance.SpecialMoves.Length);
                        Instantiate(PowerUpsHolder._Instance.SpecialMoves[PowerUpIndex], gameObject.transform.position,
                            PowerUpsHolder._Instance.SpecialMoves[PowerUpIndex].transform.rotation);
                    }
                }

                else if (HabilityManager._Instance.SpecialsUpChance && !HabilityManager._Instance.SpecialUpChancePlus)
                {
                    if (chanceResult3 > 94)
                    {
                        int PowerUpIndex = UnityEngine.Random.Range(0, PowerUpsHolder._Instance.SpecialMoves.Length);
                        Instantiate(PowerUpsHolder._Instance.SpecialMoves[PowerUpIndex], gameObject.transform.position,
                            PowerUpsHolder._Instance.SpecialMoves[PowerUpIndex].transform.rotation);
                    }
                }

                else if (!HabilityManager._Instance.SpecialsUpChance && HabilityManager._Instance.SpecialUpChancePlus)
                {
                    if (chanceResult3 > 89)
                    {
                        int PowerUpIndex = UnityEngine.Random.Range(0, PowerUpsHolder._Instance.SpecialMoves.Length);
                        Instantiate(PowerUpsHolder._Instance.SpecialMoves[PowerUpIndex], gameObject.transform.position,
                            PowerUpsHolder._Instance.SpecialMoves[PowerUpIndex].transform.rotation);
                    }
                }
                else if (!HabilityManager._Instance.SpecialsUpChance && !HabilityManager._Instance.SpecialUpChancePlus)
                {
                    if (chanceResult3 > 97)
                    {
                        int PowerUpIndex = UnityEngine.Random.Range(0, PowerUpsHolder._Instance.SpecialMoves.Length);
                        Instantiate(PowerUpsHolder._Instance.SpecialMoves[PowerUpIndex], gameObject.transform.position,
                            PowerUpsHolder._Instance.SpecialMoves[PowerUpIndex].transform.rotation);
                    }
                }
                SpecialTokenCreated = true;

            }
            Instantiate(Explosion, gameObject.transform.position, Explosion.transform.rotation);
            // Every kill adds a flat 10 to the score, whatever the enemy's size.
            ScoreScript.CurrretScore += 10;

            // Deactivating the object ends its Updates, so the death block above runs only once.
            // In Unity it also stops coroutines running on this object.
            gameObject.SetActive(false);
        }

    }


    /// <summary>
    /// Damage by tag: PlayerBullet 1; CommonBullet 1, or 2 with BasicUp; CannonBullet 1, plus 1
    /// with ArkDamageIncrease and 2 more with ArkDamageIncreasePlus, so up to 4; SlowBullet 3;
    /// SuperLaser 10 on entry; ExpansiveBullet 1.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("PlayerBullet"))
        {
            HitPoints--;
            Destroy(other.gameObject);
            StartCoroutine(DamageShip());
        }

        if (other.CompareTag("CommonBullet"))
        {
            HitPoints--;
            if (HabilityManager._Instance.BasicUp)
            {
                HitPoints--;
            }
            Destroy(other.gameObject);
            StartCoroutine(DamageShip());
        }

        // The cannon shot is not destroyed here, so it can go on through and hit further enemies.
        if (other.CompareTag("CannonBullet"))
        {
            HitPoints--;
            if (HabilityManager._Instance.ArkDamageIncrease)
            {
                HitPoints--;
            }
            if (HabilityManager._Instance.ArkDamageIncreasePlus)
            {
                HitPoints -= 2;
            }
            StartCoroutine(DamageShip());

        }

        if (other.CompareTag("SlowBullet"))
        {
            HitPoints -= 3;
            Destroy(other.gameObject);
            StartCoroutine(DamageShip());
        }
        if (other.CompareTag("SuperLaser"))
        {
            // This one-time hit on entry comes on top of the repeating 4-point tick that InLASER
            // drives while the laser stays.
            HitPoints -=10;
            StartCoroutine(DamageShip());
        }
        if (other.CompareTag("ExpansiveBullet"))
        {
            HitPoints = HitPoints - 1;
            StartCoroutine(DamageShip());
        }

    }

    /// <summary>
    /// Holds the animator's Hit flag for 0.2 s of scaled time. When hits overlap, each one starts
    /// its own coroutine, and the first to finish clears the flag.
    /// </summary>
    public IEnumerator DamageShip()
    {
        _MyAnimator.SetBool("Hit", true);

        yield return new WaitForSeconds(0.2f);
        _MyAnimator.SetBool("Hit", false);
        

    }

  /// <summary>
  /// Experience is tiered by starting hit points: up to 2 gives 1, 3–4 gives 2, 5–8 gives 4, 9–12
  /// gives 5, and above 12 gives 6. IncreaseExp doubles it, so an enemy that started with 6 yields
  /// 4, or 8 with the upgrade.
  /// </summary>
  public  void GiveExp()
    {
        if (startHitpoints <= 2)
        {
            LevelUpController.GainedExp += 1;
            if (HabilityManager._Instance.IncreaseExp)
            {
                LevelUpController.GainedExp += 1;
            }
        }
        else if (startHitpoints > 2 && startHitpoints <= 4)
        {
            LevelUpController.GainedExp += 2;
            if (HabilityManager._Instance.IncreaseExp)
            {
                LevelUpController.GainedExp += 2;
            }

        }
        else if (startHitpoints > 4 && startHitpoints <= 8)
        {
            LevelUpController.GainedExp += 4;
            if (HabilityManager._Instance.IncreaseExp)
            {
                LevelUpController.GainedExp += 4;
            }
        }
        else if (startHitpoints > 8 && startHitpoints <= 12)
        {
            LevelUpController.GainedExp += 5;
            if (HabilityManager._Instance.IncreaseExp)
            {
                LevelUpController.GainedExp += 5;
            }
        }
        else if (startHitpoints > 12)
        {
            LevelUpController.GainedExp += 6;
            if (HabilityManager._Instance.IncreaseExp)
            {
                LevelUpController.GainedExp += 6;
            }
        }
    }

    /// <summary>
    /// Stay sets InLASER again on every physics step while the laser overlaps. Exit clears it, so
    /// no new ticks start after the running one.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.CompareTag("SuperLaser"))
        {
            InLASER = true;
        }

    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("SuperLaser"))
        {
            InLASER = false;
        }
    }
    /// <summary>
    /// Deducts 4 at once and frees the flag after 0.4 s of scaled time. While InLASER holds, that
    /// comes to about 10 points per second.
    /// </summary>
    public IEnumerator TakeLaserDamage()
    {
        HitPoints -= 4;
        yield return new WaitForSeconds(0.4f);
        TakingLaserDamage = false;

    }
}
