/*
 * Tracks the mothership's health. Each trigger contact with an object tagged Enemy costs 1 HP, or
 * 0.5 with ReducedDamage, and then shakes the camera, spawns an explosion, disables the enemy and
 * flashes the Hit animation for 0.2 seconds. Update swaps in damaged sprites as HP falls and caps
 * HP at its starting value. Once HP reaches 0, it records the defeat and leaderboard score a
 * single time and activates the explosions object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class MotherShipController : MonoBehaviour
{
    public float HP;
    public float MaxHP;

    public AudioSource _AudioSource;
    public AudioClip ExplosionSound;
    public Animator _MyAnimator;
    public SpriteRenderer _MyRenderer;

    public Sprite DamagedShip;
    public Sprite EvenMoreDamagedShip;

    public GameObject Explosion;
    public GameObject MothershipExplosions;

    public CameraShake _CameraShakeInstance;
   
    /// <summary>
    /// Update keeps running while HP stays at or below 0, so this flag keeps the counters and score
    /// submission to one time per ship.
    /// </summary>
    public bool defeatAdded;

    public delegate void collision();
    public collision col;
    // Start is called before the first frame update
    void Start()
    {
        _AudioSource = GetComponent<AudioSource>();
        _MyAnimator = GetComponent<Animator>();
        _MyRenderer = GetComponent<SpriteRenderer>();

        // Requires a scene object named "Main Camera" that carries a CameraShake component.
        _CameraShakeInstance = GameObject.Find("Main Camera").GetComponent<CameraShake>();

        // The inspector HP becomes the cap that Update enforces.
        MaxHP = HP;
    }

    // Update is called once per frame
    void Update()
    {
       if(HP <= 0)
        {
            if (!defeatAdded)
            {
                GameOverScript.NumberOfDefeats++;
                ShowAddGameOver.NumberOfTries++;
                GetComponent<AddScoreOnGameOver>().OnAddScoreToLeaderBorad();
                defeatAdded = true;
            }
            MothershipExplosions.SetActive(true);
        }

        // HP 10 to 5 shows DamagedShip and HP 4 down to just above 1 shows EvenMoreDamagedShip;
        // values such as 4.5 or 1 leave the current sprite in place.
        if (HP <= 10 && HP >= 5)
        {
            _MyRenderer.sprite = DamagedShip;
        }
        else if (HP <= 4 && HP > 1)
        {
            _MyRenderer.sprite = EvenMoreDamagedShip;
        }

        if(HP > MaxHP)
        {
            HP = MaxHP;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Enemy"))
        {
            // Requires a HabilityManager to have run Start in this scene, since _Instance is read
            // on every enemy hit.
            if(HabilityManager._Instance.ReducedDamage)
            {
                HP -= 0.5f;
            }
            else
            HP--;

            _CameraShakeInstance.shakeDuration = 0.5f;
            Instantiate(Explosion, other.gameObject.transform.position, Explosion.transform.rotation);
            other.gameObject.SetActive(false);
            _AudioSource.PlayOneShot(ExplosionSound);
            StartCoroutine(DamageShip());
        }
    }

    /// <summary>
    /// Sets the Hit animator parameter for 0.2 seconds of scaled time, so the flash stalls while
    /// timeScale is 0.
    /// </summary>
    public IEnumerator DamageShip()
    {
        _MyAnimator.SetBool("Hit", true);
        yield return new WaitForSeconds(0.2f);
        _MyAnimator.SetBool("Hit", false);
    }
}
