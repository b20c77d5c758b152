/*
 * Keeps a special-move object on the Player's position while it is active. After a time limit set
 * by the drone upgrades, it turns off its drones and itself and clears the current special move on
 * the Main Camera's Shoot. Each enable restarts the timer, so the object can be reused by
 * switching it on again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI; 

public class FollowPlayer : MonoBehaviour
{
    public GameObject Player;
    public float MaxTime;

    public AudioSource _audio;
    public AudioClip specialMoveSound;

    public GameObject[] Drones; 
     
    // Start is called before the first frame update
    void Start()
    {
        _audio = GetComponent<AudioSource>();

        // Both upgrades give 20 seconds, DronesExtendedPlus alone gives 17, and DronesExtended
        // alone gives 15. With neither upgrade, MaxTime keeps its Inspector value.
        if(HabilityManager._Instance.DronesExtended && HabilityManager._Instance.DronesExtendedPlus)
        {
            MaxTime = 20; 
        }
        else if (!HabilityManager._Instance.DronesExtended && HabilityManager._Instance.DronesExtendedPlus)
        {
            MaxTime = 17;
        }
        else if (HabilityManager._Instance.DronesExtended && !HabilityManager._Instance.DronesExtendedPlus)
        {
            MaxTime = 15;
        }

        // If the button is already held when the move starts, this turns on the special barrage
        // and blocks normal shooting. DeactivateSpecialMove gives CanShoot back only if the button
        // is still held at that point.
        if (Input.GetMouseButton(0))
        {
            GameObject.Find("Main Camera").GetComponent<Shoot>().SpecialBarrageEnable = true;
            GameObject.Find("Main Camera").GetComponent<Shoot>().CanShoot = false;
        }
    }

    void OnEnable()
    {
        // Every drone starts inactive on each enable.
        for (int i = 0; i < Drones.Length; i++)
        {
            Drones[i].SetActive(false);
        }

        if (HabilityManager._Instance.DronesExtended && HabilityManager._Instance.DronesExtendedPlus)
        {
            MaxTime = 20;
        }
        else if (!HabilityManager._Instance.DronesExtended && HabilityManager._Instance.DronesExtendedPlus)
        {
            MaxTime = 17;
        }
        else if (HabilityManager._Instance.DronesExtended && !HabilityManager._Instance.DronesExtendedPlus)
        {
            MaxTime = 15;
        }


        if (Input.GetMouseButton(0))
        {
            GameObject.Find("Main Camera").GetComponent<Shoot>().SpecialBarrageEnable = true;
            GameObject.Find("Main Camera").GetComponent<Shoot>().CanShoot = false;
        }

        // OnEnable runs before Start on the first activation, so the wait uses the MaxTime set
        // just above.
        StartCoroutine(DeactivateSpecialMove());
    }
    
    void Update()
    {
       // The player is looked up by tag every frame, so whichever object carries the tag is
       // followed.
       Player = GameObject.FindGameObjectWithTag("Player");
       this.gameObject.transform.position = Player.transform.position;
    }

    IEnumerator DeactivateSpecialMove()
    {
        yield return new WaitForSeconds(MaxTime);

        for(int i = 0; i < Drones.Length; i++)
        {
            Drones[i].SetActive(false); 
        }

        // Deactivating the object also stops coroutines on this behaviour; enabling it again
        // starts a fresh timer.
        this.gameObject.SetActive(false);
        GameObject.Find("Main Camera").GetComponent<Shoot>().CurrentSpecialMove = Shoot.SpecialAttack.none;

        if (Input.GetMouseButton(0))
        {
            GameObject.Find("Main Camera").GetComponent<Shoot>().CanShoot = true;
        }
    }

    public void PlayEffect()
    {
        _audio.PlayOneShot(specialMoveSound); 
    }
}
