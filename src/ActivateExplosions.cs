/*
 * Runs an endless timed loop, started from Start, that switches six assigned objects on one after
 * another and then turns them all off together. The delays add up so that exp1 to exp6 appear at
 * 0.5, 1.0, 1.2, 1.7, 1.9 and 2.4 seconds, all are hidden at 2.9 seconds, and the cycle repeats.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActivateExplosions : MonoBehaviour {

    public GameObject exp1;
    public GameObject exp2;
    public GameObject exp3;
    public GameObject exp4;
    public GameObject exp5;
    public GameObject exp6;

	// Use this for initialization
	void Start () {

        StartCoroutine("Explosions");
	
	}
	
	// Update is called once per frame
	void Update () {
		
	
	}

    IEnumerator Explosions()
    {

        while (true)
        {

            yield return new WaitForSeconds(0.5f);
            exp1.SetActive(true);

            yield return new WaitForSeconds(0.5f);
            exp2.SetActive(true);

            yield return new WaitForSeconds(0.2f);
            exp3.SetActive(true);

            yield return new WaitForSeconds(0.5f);
            exp4.SetActive(true);

            yield return new WaitForSeconds(0.2f);
            exp5.SetActive(true);

            yield return new WaitForSeconds(0.5f);
            exp6.SetActive(true);

            // All six stay visible for half a second before they are cleared for the next cycle.
            yield return new WaitForSeconds(0.5f);


            exp1.SetActive(false);
            exp2.SetActive(false);
            exp3.SetActive(false);
            exp4.SetActive(false);
            exp5.SetActive(false);
            exp6.SetActive(false);

        }



    }

}
