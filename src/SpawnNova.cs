using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns one SuperNova at this object's position after Time seconds. The field named Time hides
/// UnityEngine.Time inside this class.
/// </summary>
public class SpawnNova : MonoBehaviour
{
    public float Time;
    public GameObject SuperNova;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(SpawnSupNova());
    }

    // Update is called once per frame
    void Update()
    {

    }


    IEnumerator SpawnSupNova()
    {
        yield return new WaitForSeconds(Time);

        Instantiate(SuperNova, this.gameObject.transform.position, SuperNova.transform.rotation);
    }

}
