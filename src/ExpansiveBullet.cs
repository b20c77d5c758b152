/*
 * Grows the object's x and y scale by IncreaseSize per second, leaving z unchanged.
 */
using UnityEngine;

public class ExpansiveBullet : MonoBehaviour
{
    public float IncreaseSize; 

    void Update()
    {
        this.gameObject.transform.localScale += new Vector3(IncreaseSize, IncreaseSize) * Time.deltaTime; 
    }
}
