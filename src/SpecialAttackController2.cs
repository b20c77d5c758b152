/*
 * Holds effects for the drone special's intro. EnableDrones switches on the drone parent of the
 * Shoot component found on "Main Camera". ReturnScaleToNormal restores the time scale and, if the
 * mouse is still held, restarts the barrage before destroying this object.
 */
using UnityEngine;

public class SpecialAttackController2 : MonoBehaviour
{
    public AudioSource _audio;
    public AudioClip specialMoveSound;

	// Use this for initialization
	void Start ()
    {
        _audio = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public void EnableDrones()
    {
        // Depends on a scene object named exactly "Main Camera" carrying Shoot.
        GameObject.Find("Main Camera").GetComponent<Shoot>().ActivateDrones();
    }

    public void ModifieTimeScale(float scale)
    {
        Time.timeScale = scale;
    }
    public void ReturnScaleToNormal()
    {
        Time.timeScale = 1;
        // While the button is held, Shoot's running coroutines are stopped and its barrage flag
        // set, so Shoot's Update starts a fresh PentaShoot volley.
        if (Input.GetMouseButton(0))
        {
            GameObject.Find("Main Camera").GetComponent<Shoot>().StopAllCoroutines();
            GameObject.Find("Main Camera").GetComponent<Shoot>().SpecialBarrageEnable = true;
        }
        Destroy(gameObject);
    }

    public void PlayEffect()
    {
        _audio.PlayOneShot(specialMoveSound);
    }
}
