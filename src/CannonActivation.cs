/*
 * Public actions that enable the Shoot cannons on the "Main Camera" object, change or reset the
 * global time scale, destroy this object and play a clip.
 */
using UnityEngine;

public class CannonActivation : MonoBehaviour {

    public Shoot _ShootInstance;
    public AudioSource _MyAudioSource;
    public AudioClip _Audio;

    private void Start()
    {
        _MyAudioSource = GetComponent<AudioSource>();
    }

    public void EnableCannons()
    {
        GameObject.Find("Main Camera").GetComponent<Shoot>().ActivateCannons();
    }

    public void Disable()
    {
        Destroy(this.gameObject);
    }

    public void ModifieTimeScale(float scale)
    {
        Time.timeScale = scale;
    }

    public void ReturnScaleToNormal()
    {
        // The time scale is global, so it is reset before this object goes.
        Time.timeScale = 1.0f;
        Destroy(this.gameObject);
    }

    public void PlayEffect()
    {
        _MyAudioSource.PlayOneShot(_Audio);
    }

}
