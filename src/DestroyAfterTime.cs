using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyAfterTime : MonoBehaviour
{
    public float DestroyTime;

    // Start is called before the first frame update
    void Start()
    {
        // DestroyTime is read when Start runs, so changing it later has no effect.
        StartCoroutine(Destroyobj());
    }

    IEnumerator Destroyobj()
    {
        yield return new WaitForSeconds(DestroyTime);
        Destroy(gameObject);

    }

}
