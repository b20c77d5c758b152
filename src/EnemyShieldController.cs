/*
 * Acts as a removable shield for the parent enemy. Start switches off the parent's collider and
 * EnemyHealth and hides its life indicators, so only the shield can be hit. The shield takes
 * damage from tagged triggers and a repeating laser tick and shows its own indicators. Once HP is
 * zero or below, Update restores the parent and destroys the shield.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyShieldController : MonoBehaviour
{
    public int HP;
    public PolygonCollider2D parentCollider;
    public EnemyHealth ParentHealthController;
    public GameObject NormalLives;
    public GameObject ReinforcedLives;
    public GameObject[] LivedCounter;
    public bool InLASER;
    public bool TakingLaserDamage;
    private int startHitpoints;

    private void Start()
    {
        startHitpoints = HP;
        // The parent must hold both a PolygonCollider2D and an EnemyHealth, because both are used
        // directly below.
        parentCollider = transform.parent.GetComponent<PolygonCollider2D>();
        ParentHealthController = transform.parent.GetComponent<EnemyHealth>();
        ParentHealthController.enabled = false;
        if (NormalLives != null)
        {
            NormalLives.SetActive(false);
        }

        if (ReinforcedLives != null)
        {
            ReinforcedLives.SetActive(false);
        }
        parentCollider.enabled = false;

    }
    private void Update()
    {
        if (HP <= 0)

        {
            parentCollider.enabled = true;
            ParentHealthController.enabled = true;

            if (NormalLives != null)
            {
                NormalLives.SetActive(true);
            }

            if (ReinforcedLives != null)
            {
                ReinforcedLives.SetActive(true);
            }
            Destroy(gameObject);
        }

        // This loop still runs on the frame of destruction, because Destroy takes effect only at
        // the end of the frame.
        for (int i = 0; i < startHitpoints; i++)
        {
            if (i < HP)
            {
                LivedCounter[i].SetActive(true);
            }
            else
            {
                LivedCounter[i].SetActive(false);
            }
        }

        if (InLASER && !TakingLaserDamage)
        {
            StartCoroutine(TakeLaserDamage());
            TakingLaserDamage = true;
        }
    }

    

   

    /// <summary>
    /// Damage here differs from EnemyHealth: a CannonBullet takes 4, up to 7 with both upgrades,
    /// and is destroyed, while a laser tick takes 1. The first chain is else-if, but SuperLaser and
    /// MotherShip are checked on their own.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("PlayerBullet"))
        {
            HP -= 1;
            Destroy(other.gameObject);
        }

        else if (other.CompareTag("CommonBullet"))
        {
            HP -= 1;
            if (HabilityManager._Instance.BasicUp)
            {
                HP -= 1;
            }
            Destroy(other.gameObject);
        }

        else if (other.CompareTag("CannonBullet"))
        {
            HP -= 4;
            if (HabilityManager._Instance.ArkDamageIncrease)
            {
                HP -= 1;
            }
            if (HabilityManager._Instance.ArkDamageIncreasePlus)
            {
                HP -= 2;
            }
            Destroy(other.gameObject);
        }

        else if (other.CompareTag("ExpansiveBullet"))
        {
            HP = HP - 1;
        }

        else if (other.CompareTag("SlowBullet"))
        {
            HP -= 3;
            Destroy(other.gameObject);
        }
        if (other.CompareTag("SuperLaser"))
        {
            HP -= 10;
        }
        // Ramming the mothership costs it 1 HP, or 0.5 with ReducedDamage, and sets the parent's
        // HitPoints to 0. The parent then dies as soon as its EnemyHealth is re-enabled.
        if (other.CompareTag("MotherShip"))
        {
            if (HabilityManager._Instance.ReducedDamage)
            {
                other.GetComponent<MotherShipController>().HP -= 0.5f;


            }
            else
            {
                other.GetComponent<MotherShipController>().HP -= 1;
            }
            ParentHealthController.HitPoints = 0;
            // With 10 HP or fewer this empties the shield, so the next Update removes it and
            // re-enables the parent.
            HP = HP - 10;
        }

    }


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
    /// Deducts one point per 0.4 s while InLASER holds.
    /// </summary>
    public IEnumerator TakeLaserDamage()
    {
        HP -= 1;
        yield return new WaitForSeconds(0.4f);
        TakingLaserDamage = false;

    }
}
