/*
 * Shakes the camera by jittering its local position around a rest position while shakeDuration is
 * above zero, vibrating the device every frame if PlayerStats allows it, then snaps back once the
 * time runs out.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    public Transform camTransform;
    public float shakeDuration = 0f;
    public float shakeAmount = 0.7f;
    public float decreaseFactor = 1.0f;

    Vector3 originalPos;

    void Awake()
    {
        if (camTransform == null)
        {
            camTransform = GetComponent(typeof(Transform)) as Transform;
        }
    }

    void OnEnable()
    {
        // The rest position is captured each time the component is enabled, not when a shake
        // starts.
        originalPos = camTransform.localPosition;
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (shakeDuration > 0)
        {
            camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;

            if (PlayerStats._Instance.Vibrate)
            {
                Handheld.Vibrate();
            }
            // Counting down in unscaled time lets a shake finish even while GameOverScript holds
            // timeScale at 0.
            shakeDuration -= Time.unscaledDeltaTime * decreaseFactor;
        }
        else
        {
            shakeDuration = 0f;
           
            camTransform.localPosition = originalPos;
        }
    }

}
