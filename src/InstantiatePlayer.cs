using UnityEngine;

/// <summary>
/// Spawns the prefab whose index matches the chosen ship, so Players must be ordered the same way
/// as CurrentPlayer.
/// </summary>
public class InstantiatePlayer : MonoBehaviour
{
    public GameObject[] Players;
    public Transform startPosition;
    // Start is called before the first frame update
    void Start()
    {
        // Uses the prefab's own rotation rather than the start point's rotation.
        Instantiate(Players[PlayerStats._Instance.CurrentPlayer], startPosition.position, Players[PlayerStats._Instance.CurrentPlayer].transform.rotation);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
