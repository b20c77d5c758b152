/*
 * Spawns SuperNovaAmmo at the player's position when R is pressed; other code can also call the
 * public FireSuperNova directly.
 */
using UnityEngine;

public class SuperNova : MonoBehaviour
{
    public GameObject SuperNovaAmmo;
    public GameObject Player; 

    void Start(){}

    void Update()
    {
        // The player is searched for by tag only until one is found, then kept.
        if(Player == null)
        {
            Player = GameObject.FindGameObjectWithTag("Player");
        }
        if (Input.GetKeyDown(KeyCode.R))
        {
            FireSuperNova();
        }
    }

    public void FireSuperNova()
    {
        Instantiate(SuperNovaAmmo,Player.transform.position,SuperNovaAmmo.transform.rotation);
    }

}
