/*
 * Holds effects for a special-move intro. Its public methods can change the global time scale,
 * spawn the SuperLaser prefab at the origin and play one sound. ReturnScaleToNormal resets the
 * time scale to 1 and destroys this object.
 */
using UnityEngine;

public class SpecialAttackController : MonoBehaviour {
    public GameObject SuperLaser;
    public AudioSource _MyAudioSource;
    public AudioClip _Audio;
	// Use this for initialization
	void Start () {
        _MyAudioSource = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void ModifieTimeScale(float scale)
    {
        // Time.timeScale is global, so every scaled timer and animation slows until it is reset.
        Time.timeScale = scale;
    }
    public void ReturnScaleToNormal()
    {
        Time.timeScale = 1;
        // The object is destroyed here, so this call has to come after any other method on it.
        Destroy(gameObject);
    }
    public void EnableLaser()
    {
        Instantiate(SuperLaser, Vector3.zero, SuperLaser.transform.rotation);
    }

    public void PlayEffect()
    {
        _MyAudioSource.PlayOneShot(_Audio);
    }
}
