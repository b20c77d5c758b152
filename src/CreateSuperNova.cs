/*
 * Once the object reaches a world height of 2.5, it spawns SuperNova at its position, resets the
 * Main Camera's Shoot special move to none, and destroys itself.
 */
using UnityEngine;

public class CreateSuperNova : MonoBehaviour{

    public GameObject SuperNova; 

    void Start(){}

    void Update()
    {
        if(transform.position.y >= 2.5f)
        {
            Instantiate(SuperNova, this.transform.position, this.SuperNova.transform.rotation);
            GameObject.Find("Main Camera").GetComponent<Shoot>().CurrentSpecialMove = Shoot.SpecialAttack.none; 
            Destroy(this.gameObject);
        }
    }
}
