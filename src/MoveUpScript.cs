/*
 * Moves the object along its local up axis at speed units per second and destroys it DestroyTime
 * seconds after Start.
 */
using UnityEngine;

public class MoveUpScript : MonoBehaviour
{
    public float speed;
    public float DestroyTime; 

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
}
