using UnityEngine;

/// <summary>
/// Applies the stored mute setting when this object starts, using the MuteGame component on
/// MuteObj.
/// </summary>
public class CheckMuteSettings : MonoBehaviour
{
    public GameObject MuteObj;
    // Start is called before the first frame update
    void Start()
    {
        MuteObj.GetComponent<MuteGame>().CheckMute();
    }
}
