/*
 * Moves the object along its local up axis at speed units per second and removes it DestroyTime
 * seconds after Start. When it touches an Enemy or Shield trigger, it spawns a MiniExplosion at
 * its own position, unless it is itself tagged NovaMissile.
 */
using UnityEngine;


public class BulletBehaviour : MonoBehaviour
{

    public float speed;
    public float DestroyTime;
    public GameObject MiniExplosion; 

    void Start()
    {
        Invoke("DestroySelf", DestroyTime);
    }

    void Update()
    {
        transform.Translate(new Vector3(0, speed * Time.deltaTime, 0));
    }

    void DestroySelf()
    {
        Destroy(gameObject);
    }


    /// <summary>
    /// A hit neither destroys nor stops the bullet; only the timed DestroySelf removes it.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Enemy"))
        {
            if (this.tag != "NovaMissile")
            {
                Instantiate(MiniExplosion, this.gameObject.transform.position,MiniExplosion.transform.rotation );
            }
        }
        if (other.CompareTag("Shield"))
        {
            if (this.tag != "NovaMissile")
            {
                Instantiate(MiniExplosion, this.gameObject.transform.position, MiniExplosion.transform.rotation);
            }
        }

    }
}
