/*
 * Shows PlayerStats.SensitivityMultiplier on the slider at Start, then writes the slider's value
 * back every frame.
 */
using UnityEngine;
using UnityEngine.UI;


public class SensitivityController : MonoBehaviour
{
    public Slider _MySlider;

    void Start()
    {
        _MySlider.value = PlayerStats._Instance.SensitivityMultiplier;
    }


    void Update()
    {
        PlayerStats._Instance.SensitivityMultiplier = _MySlider.value; 
    }
}
