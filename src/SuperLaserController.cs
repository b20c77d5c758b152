/*
 * Runs the super laser special while following the player each frame. Start sets the laser
 * duration from two HabilityManager upgrades, then starts two timers. One activates the Laser
 * child after LaserActivationTime. The other destroys this object after MaxTime and hands firing
 * back to Shoot on "Main Camera".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SuperLaserController : MonoBehaviour {
    public GameObject Player;
    public float MaxTime;
    public GameObject Laser;
    public float LaserActivationTime;
	// Use this for initialization
	void Start () {

        // Both upgrades give 17 s, only LaserEctenderPlus gives 14 s, and only LaserExtended gives
        // 12 s. With neither, MaxTime keeps its inspector value.
        if(HabilityManager._Instance.LaserExtended && HabilityManager._Instance.LaserEctenderPlus)
        {
            MaxTime = 17;
        }
        else if (!HabilityManager._Instance.LaserExtended && HabilityManager._Instance.LaserEctenderPlus)
        {
            MaxTime = 14;
        }
        else if (HabilityManager._Instance.LaserExtended && !HabilityManager._Instance.LaserEctenderPlus)
        {
            MaxTime = 12;
        }

        StartCoroutine(DeactivateSpecialMove());
        StartCoroutine(EnableLaser());
	}
	
	// Update is called once per frame
	void Update () {
        // The player is re-found every frame, so an object tagged "Player" must exist for as long
        // as the laser does.
        Player = GameObject.FindGameObjectWithTag("Player");
        gameObject.transform.position = Player.transform.position;
	}

    IEnumerator DeactivateSpecialMove()
    {
        // WaitForSeconds uses scaled time, so a changed Time.timeScale stretches or shortens this
        // wait.
        yield return new WaitForSeconds(MaxTime);
        // Destroy takes effect at the end of the frame, so the lines below still run.
        Destroy(gameObject);
        // Resetting to none lets normal bullets spawn again in Shoot.
        GameObject.Find("Main Camera").GetComponent<Shoot>().CurrentSpecialMove = Shoot.SpecialAttack.none;
        if (Input.GetMouseButton(0))
        {
            // A held button would otherwise need a fresh press to resume firing.
            GameObject.Find("Main Camera").GetComponent<Shoot>().CanShoot = true;
        }
    }

    IEnumerator EnableLaser()
    {
        yield return new WaitForSeconds(LaserActivationTime);
        Laser.SetActive(true);
    }

}
