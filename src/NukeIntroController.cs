/*
 * Public methods that set Time.timeScale, play a one-shot clip on the attached AudioSource, and
 * destroy the object.
 */
using UnityEngine;

public class NukeIntroController : MonoBehaviour
{
    public AudioSource _MyAudioSource;
    public AudioClip _Audio;
    void Start()
    {
        _MyAudioSource = GetComponent<AudioSource>();
    }
    /// <summary>
    /// Unlike ReturnScaleToNormal, this leaves Time.timeScale at whatever ModifieTimeScale last
    /// set.
    /// </summary>
    public void Disable()
    {
        Destroy(this.gameObject);    
    }

    public void ModifieTimeScale( float scale)
    {
        Time.timeScale = scale; 
    }

    public void ReturnScaleToNormal()
    {
        Time.timeScale = 1; 
        Destroy(this.gameObject);
    }

    public void PlayEffect()
    {
        _MyAudioSource.PlayOneShot(_Audio); 
    }
}
