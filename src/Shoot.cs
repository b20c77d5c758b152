/*
 * Runs the player's firing for a level. Start chooses the starting weapon and spends one of its
 * stored charges. Each frame Update refreshes the special-attack button and the weapon icon, fires
 * one shot whenever CanShoot is set, and reads mouse press and release. The mouse press arms the
 * fire cycle and the release stops it. CanShoot, FireRate and SpecialBarrageEnable are also
 * written by the special-move controllers, which find this component on "Main Camera". A special
 * move waits in StoragedSpecialAttack until ActivateSpecialMove moves it into CurrentSpecialMove.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Shoot : MonoBehaviour
{
    /// <summary>
    /// Each bullet array is indexed by PlayerStats.CurrentPlayer, one prefab per character, so it
    /// needs an entry for every character index.
    /// </summary>
    public GameObject[] NormalBullet; //declaro un array para el bullet
    public GameObject[] SlowBullet;
    public GameObject[] ExpansiveBullet;
    /// <summary>
    /// Allows one shot per Update. It is cleared after each shot, then set again by EnableFire
    /// after FireRate, by EnableShooting, or by the special-move code.
    /// </summary>
    public bool CanShoot; //para habilitar que el player le pueda dispara a las naves
    public float FireRate;
    /// <summary>
    /// FireRate's inspector value, captured in Start. FireRate itself is rewritten on each shot
    /// from this base times the weapon's multiplier.
    /// </summary>
    public float OriginalFireRate;
    public GameObject Player;  // hago una referencia al player para poder obtener su posicion
    public weapon currentWeapon;

	public Sprite[] WeaponIcons;
	public Image WeaponDisplay;
    public AudioSource _AudioSource;
    public AudioClip ShootClip;

	/// <summary>
	/// The order matters: the (int) cast indexes WeaponIcons, and positions 0 to 3 match
	/// CurrentStartingWeapon and the AmmoIDs sold in the shop.
	/// </summary>
	public enum weapon{
		weapon0,
		weapon1,
		weapon2,
		weapon3
	}
    public enum SpecialAttack
    {
        none, Super1, Super2, super3, super4
    }
    
    /// <summary>
    /// CurrentSpecialMove is the move running now. StoragedSpecialAttack is the move waiting on the
    /// button.
    /// </summary>
    public SpecialAttack CurrentSpecialMove;
    public SpecialAttack StoragedSpecialAttack;
    public GameObject SpecialMoveBtn;
    public GameObject SpecialMove1Intro;
    public GameObject SpecialMove2Intro;
    public GameObject SpecialMove3Intro;
    public GameObject SpecialMove4Intro;
    public bool SpecialBarrageEnable;
    public GameObject[] DronePoints;
    public GameObject DroneParent;
    public Sprite SuperLaserPUSprite;
    public Sprite DronePUSprite;
    public Sprite SuperNovaSprite;
    public Image SpecialAttackImage;
    public GameObject shootingSpark;

    public GameObject cannon1, cannon2;
    public Sprite cannonPUsprite;

    void Start()
    {
        StartFire = true;
        CurrentSpecialMove = SpecialAttack.none;
        StoragedSpecialAttack = SpecialAttack.none;
        // Invoked by string name 0.1 s after Start, so at most one special is stored at the start
        // of a run.
        Invoke("ActivateRandomSpecial", 0.1f);
        OriginalFireRate = FireRate;
        _AudioSource = GetComponent<AudioSource>();

        SpecialAttackImage = SpecialMoveBtn.GetComponent<Image>();


        // Spends one charge of the selected starting weapon. With no charges left, it falls back
        // to weapon0 and clears BundleID so the shop shows nothing equipped.
        switch (PlayerStats._Instance.CurrentStartingWeapon)
        {
            case 0:
                currentWeapon = weapon.weapon0;
                break;
            case 1:
                if (PlayerStats._Instance.DoubleShots > 0)
                {
                    currentWeapon = weapon.weapon1;
                    PlayerStats._Instance.DoubleShots -= 1;
                    PlayerStats._Instance.save();
                }
                else
                {
                    PlayerStats._Instance.CurrentStartingWeapon = 0;
                    currentWeapon = weapon.weapon0;
                    PlayerStats._Instance.BundleID = string.Empty;
                    PlayerStats._Instance.save();
                }
                break;
            case 2:
                if (PlayerStats._Instance.HeavyShots > 0)
                {
                    currentWeapon = weapon.weapon2;
                    PlayerStats._Instance.HeavyShots -= 1;
                    PlayerStats._Instance.save();
                }
                else
                {
                    PlayerStats._Instance.CurrentStartingWeapon = 0;
                    currentWeapon = weapon.weapon0;
                    PlayerStats._Instance.BundleID = string.Empty;
                    PlayerStats._Instance.save();
                }
                break;
            case 3:
                if (PlayerStats._Instance.ExpansiveShots > 0)
                {
                    currentWeapon = weapon.weapon3;
                    PlayerStats._Instance.ExpansiveShots -= 1;
                    PlayerStats._Instance.save();
                }
                else
                {
                    PlayerStats._Instance.CurrentStartingWeapon = 0;
                    currentWeapon = weapon.weapon0;
                    PlayerStats._Instance.BundleID = string.Empty;
                    PlayerStats._Instance.save();
                }
                break;
        }


        // Runs after the charge is spent and clears the selection once the count has hit zero. For
        // example, with DoubleShots at 1 this run uses weapon1, the count drops to 0, and
        // CurrentStartingWeapon is reset to 0 for the next run. Case 0 always clears BundleID.
        switch (PlayerStats._Instance.CurrentStartingWeapon)
        {
            case 0:
                PlayerStats._Instance.BundleID = string.Empty;
                PlayerStats._Instance.CurrentStartingWeapon = 0;
                PlayerStats._Instance.save();
                break;
            case 1:
                if (PlayerStats._Instance.DoubleShots == 0)
                {
                    PlayerStats._Instance.BundleID = string.Empty;
                    PlayerStats._Instance.CurrentStartingWeapon = 0;
                    PlayerStats._Instance.save();
                }
                break;
            case 2:
                if (PlayerStats._Instance.HeavyShots == 0)
                {
                    PlayerStats._Instance.BundleID = string.Empty;
                    PlayerStats._Instance.CurrentStartingWeapon = 0;
                    PlayerStats._Instance.save();
                }
                break;
            case 3:
                if (PlayerStats._Instance.ExpansiveShots == 0)
                {
                    PlayerStats._Instance.BundleID = string.Empty;
                    PlayerStats._Instance.CurrentStartingWeapon = 0;
                    PlayerStats._Instance.save();
                }
                break;
        }
    }


    void Update()
    {

        // The button is visible only while a special is stored, and its sprite is matched to that
        // special.
        if (StoragedSpecialAttack == SpecialAttack.none)
        {
            SpecialMoveBtn.SetActive(false);
        }
        else
        {
            SpecialMoveBtn.SetActive(true);
            if (StoragedSpecialAttack == SpecialAttack.Super1)
            {
                SpecialAttackImage.sprite = SuperLaserPUSprite;
            }
            else if (StoragedSpecialAttack == SpecialAttack.Super2)
            {
                SpecialAttackImage.sprite = DronePUSprite;
            }
            else if (StoragedSpecialAttack == SpecialAttack.super3)
            {
                SpecialAttackImage.sprite = cannonPUsprite;
            }
            else if (StoragedSpecialAttack == SpecialAttack.super4)
            {
                SpecialAttackImage.sprite = SuperNovaSprite;
            }
        }


		WeaponDisplay.sprite = WeaponIcons[(int)currentWeapon];


        // The player is looked up lazily. This needs an object tagged "Player" with a child named
        // "ShotSpark", which starts hidden.
        if (Player == null)
        {
            Player = GameObject.FindGameObjectWithTag("Player");
            shootingSpark = Player.transform.Find("ShotSpark").gameObject;
            shootingSpark.SetActive(false);
        }
        if (CanShoot && !GameOverScript.GameIsOver) 
        {
            switch (currentWeapon)
            {
                case weapon.weapon0:
                    FireRate = OriginalFireRate;
                    // While Super1 is running, no bullets spawn, but the cooldown below still
                    // cycles.
                    if (CurrentSpecialMove != SpecialAttack.Super1)
                    {
                        ShootBullet(NormalBullet[PlayerStats._Instance.CurrentPlayer]);
                    }
                    break;
                case weapon.weapon1:
                    // For example, OriginalFireRate 0.2 gives 0.24 s between shots for weapon1,
                    // 0.4 s for weapon2 and 0.34 s for weapon3.
                    FireRate = OriginalFireRate * 1.2f;
                    if (CurrentSpecialMove != SpecialAttack.Super1)
                    {
                        StartCoroutine(DubleBullet());
                    }
                    break;
                case weapon.weapon2:
                    FireRate = OriginalFireRate * 2;
                    if (CurrentSpecialMove != SpecialAttack.Super1)
                    {
                        ShootBullet(SlowBullet[PlayerStats._Instance.CurrentPlayer]);
                    }
                    break;
                case weapon.weapon3:
                    FireRate = OriginalFireRate * 1.7f;
                    if (CurrentSpecialMove != SpecialAttack.Super1)
                    {
                        ShootBullet(ExpansiveBullet[PlayerStats._Instance.CurrentPlayer]);
                    }
                    break;
            }
            // Cleared right after the shot so only one shot fires per FireRate period.
            CanShoot = false;
            StartCoroutine(EnableFire());

        }

        // PentaShoot sets SpecialBarrageEnable again after FireRate. Clearing it here keeps a
        // second volley from starting every frame, so the barrage repeats until the mouse is
        // released.
        if(SpecialBarrageEnable && !GameOverScript.GameIsOver)
        {
            FireRate = OriginalFireRate * 1.2f;
            if (CurrentSpecialMove == SpecialAttack.Super2)
            {
                StartCoroutine(PentaShoot());
                SpecialBarrageEnable = false;
            }
        }

        if (Input.GetMouseButtonDown(0))
        {

            // A raycast with Vector2.zero direction only tests the collider under the cursor
            // point. Firing is armed only on objects tagged "ShootArea" or "Player", and only
            // while the game is not paused.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider != null && !PauseScript.GameIsPaused)
            {
                if (hit.collider.CompareTag("ShootArea") || hit.collider.CompareTag("Player"))
                {
                    // With no special, shooting begins after EnableShooting's short delay. Super2
                    // starts the barrage instead. super3 and super4 arm shooting at once. Super1
                    // arms nothing here.
                    if (CurrentSpecialMove == SpecialAttack.none)
                    {
                        StartCoroutine(EnableShooting());
                    }
                    else if (CurrentSpecialMove == SpecialAttack.Super2)
                    {
                        SpecialBarrageEnable = true;
                    }
                    else if (CurrentSpecialMove == SpecialAttack.super3)
                    {
                        CanShoot = true;
                    }
                    else if (CurrentSpecialMove == SpecialAttack.super4)
                    {
                        CanShoot = true;
                    }
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // Releasing the mouse ends every pending shot, delay and barrage.
            shootingSpark.SetActive(false);
            StopAllCoroutines();
            SpecialBarrageEnable = false;
            CanShoot = false;
        }


    }

    public bool StartFire;
    /// <summary>
    /// Its StopAllCoroutines stops every coroutine running on this component, not just this one,
    /// including a pending DubleBullet, PentaShoot or EnableShooting.
    /// </summary>
    IEnumerator EnableFire() //paso de true a false para disparar
    {

        yield return new WaitForSeconds(FireRate);
        CanShoot = true;
        StopAllCoroutines();
    }




    void ShootBullet(GameObject _Bullet) //disparo con el player
    {
        // The bullet spawns at the player's position with the prefab's own rotation. A random
        // pitch between 0.7 and 1 varies the shot sound.
        Instantiate(_Bullet, Player.transform.position, _Bullet.transform.rotation);
        _AudioSource.pitch = Random.Range(0.7f, 1f);
        _AudioSource.PlayOneShot(ShootClip);
    }

    /// <summary>
    /// Fires two normal bullets 0.05 s apart, each with its own sound.
    /// </summary>
    IEnumerator DubleBullet() //disparo con el player
    {
        Instantiate(NormalBullet[PlayerStats._Instance.CurrentPlayer], Player.transform.position, NormalBullet[PlayerStats._Instance.CurrentPlayer].transform.rotation);
        _AudioSource.pitch = Random.Range(0.7f, 1f);
        _AudioSource.PlayOneShot(ShootClip);
        yield return new WaitForSeconds(0.05f);
        Instantiate(NormalBullet[PlayerStats._Instance.CurrentPlayer], Player.transform.position, NormalBullet[PlayerStats._Instance.CurrentPlayer].transform.rotation);
        _AudioSource.pitch = Random.Range(0.7f, 1f);
        _AudioSource.PlayOneShot(ShootClip);
    }


    /// <summary>
    /// One volley is a normal bullet from the player plus one from each active drone point. Only
    /// the player's bullet plays the clip. After FireRate it sets SpecialBarrageEnable so Update
    /// starts the next volley.
    /// </summary>
    IEnumerator PentaShoot()
    {
        Instantiate(NormalBullet[PlayerStats._Instance.CurrentPlayer], Player.transform.position, NormalBullet[PlayerStats._Instance.CurrentPlayer].transform.rotation);
        _AudioSource.pitch = Random.Range(0.7f, 1f);
        _AudioSource.PlayOneShot(ShootClip);
        for (int i = 0; i < DronePoints.Length; i++)
        {
            if (DronePoints[i].activeInHierarchy)
            {
                Instantiate(NormalBullet[PlayerStats._Instance.CurrentPlayer], DronePoints[i].transform.position, NormalBullet[PlayerStats._Instance.CurrentPlayer].transform.rotation);
                _AudioSource.pitch = Random.Range(0.7f, 1f);
            }
        }
        yield return new WaitForSeconds(FireRate);
        SpecialBarrageEnable = true;
    }






    /// <summary>
    /// Does nothing while a special is already running. Otherwise it spawns the stored move's intro
    /// prefab at the world origin.
    /// </summary>
    public void ActivateSpecialMove()
    {
        if (CurrentSpecialMove == SpecialAttack.none)
        {
            CurrentSpecialMove = StoragedSpecialAttack;
            if (CurrentSpecialMove == SpecialAttack.Super1)
            {
                Instantiate(SpecialMove1Intro, Vector3.zero, SpecialMove1Intro.transform.rotation);
            }
            if (CurrentSpecialMove == SpecialAttack.Super2)
            {
                Instantiate(SpecialMove2Intro, Vector3.zero, SpecialMove2Intro.transform.rotation);
            }
            if (CurrentSpecialMove == SpecialAttack.super3)
            {
                Instantiate(SpecialMove3Intro, Vector3.zero, SpecialMove3Intro.transform.rotation);
            }
            if (CurrentSpecialMove == SpecialAttack.super4)
            {
                Instantiate(SpecialMove4Intro, Vector3.zero, SpecialMove4Intro.transform.rotation);
                // super4 also fires the SuperNova component on this same object, so that component
                // must be attached alongside.
                gameObject.GetComponent<SuperNova>().FireSuperNova();
            }
            // Clearing the stored move hides the button on the next Update, so each stored special
            // can be used once.
            StoragedSpecialAttack = SpecialAttack.none;
        }
    }
    public void ActivateDrones()
    {
        DroneParent.SetActive(true);
    }

    public void ActivateCannons()
    {
        cannon1.SetActive(true);
        cannon2.SetActive(true);
    }


    /// <summary>
    /// Applies only when HabilityManager enables RandomSpecial or RandomSpecialPlus.
    /// </summary>
    public void ActivateRandomSpecial()
    {
        if (HabilityManager._Instance.RandomSpecial || HabilityManager._Instance.RandomSpecialPlus)
        {
            // The int overload returns 0 to 99, so values of 60 or more give a 40% chance.
            // RandomSpecialPlus forces 61, which always succeeds.
            float randomActivation = Random.Range(0, 100);
            if (HabilityManager._Instance.RandomSpecialPlus)
            {
                randomActivation = 61;
            }
            if (randomActivation >= 60)
            {
                // The int overload returns 0 to 79, split into four bands of 20, so each special
                // has a 25% chance. For example, 45 gives super3.
                float randomSpecial = Random.Range(0, 80);
                if (randomSpecial < 20)
                {
                    StoragedSpecialAttack = SpecialAttack.Super1;
                }
                else if (randomSpecial >= 20 && randomSpecial < 40)
                {
                    StoragedSpecialAttack = SpecialAttack.Super2;
                }
                else if (randomSpecial >= 40 && randomSpecial < 60)
                {
                    StoragedSpecialAttack = SpecialAttack.super3;
                }
                else
                {
                    StoragedSpecialAttack = SpecialAttack.super4;
                }
            }

        }
    }

    IEnumerator EnableShooting()
    {
        // The spark shows only if the game is not paused, but CanShoot is set either way after the
        // 0.09 s delay.
        yield return new WaitForSeconds(0.09f);
        if (!PauseScript.GameIsPaused)
        {
            shootingSpark.SetActive(true);
        }
        CanShoot = true;
    }

}
