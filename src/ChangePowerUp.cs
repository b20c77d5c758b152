using UnityEngine;

/// <summary>
/// Pickup that switches the player's weapon on contact.
/// </summary>
public class ChangePowerUp : MonoBehaviour
{
    public Shoot.weapon powerUpToGive;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            // Requires an object named exactly "Main Camera" carrying Shoot; the lookup runs on
            // each pickup.
            GameObject.Find("Main Camera").GetComponent<Shoot>().currentWeapon = powerUpToGive;

            Destroy(gameObject);
        }
    }
}
