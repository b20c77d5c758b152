using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Panel reference is assigned in the Inspector; this component has no behaviour of its own yet.
/// </summary>
public class Settings : MonoBehaviour
{
    public GameObject SettingsPanel;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
