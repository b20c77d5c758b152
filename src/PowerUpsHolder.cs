using UnityEngine;

public class PowerUpsHolder : MonoBehaviour
{
    public GameObject[] PowerUps;
    public static PowerUpsHolder _Instance;
    public GameObject[] SpecialMoves;
    // Start is called before the first frame update
    void Start()
    {
        // Both arrays are filled from Resources folders, so their order is decided by Unity, not
        // by the inspector.
        PowerUps = Resources.LoadAll<GameObject>("PowerUps");
        SpecialMoves = Resources.LoadAll<GameObject>("Specials");
        // The instance is only set in Start, so scripts that read it earlier in the same frame see
        // the previous value.
        _Instance = this;
    }

   
}
