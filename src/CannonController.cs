/*
 * Fires projectiles from this object's position and rotation with a shot sound; Disable clears the
 * special attack on the "Main Camera" Shoot component and hides this object.
 */
using UnityEngine;

public class CannonController : MonoBehaviour {

    public GameObject Projectile;
    public AudioSource _myAudioSource;
    public AudioClip CannonShot;

	// Use this for initialization
	void Start () {
        _myAudioSource = GetComponent<AudioSource>();	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void FireBullet()
    {
        GameObject bullet = Instantiate(Projectile, gameObject.transform.position, transform.rotation);
        _myAudioSource.PlayOneShot(CannonShot);
    }

    public void Disable()
    {
        GameObject.Find("Main Camera").GetComponent<Shoot>().CurrentSpecialMove = Shoot.SpecialAttack.none;
        // The object is deactivated rather than destroyed, so it can be shown again.
        gameObject.SetActive(false);
    }
}
