/*
 * Runs the tutorial as numbered steps in tutorialCounter, each showing one entry of tutorialTexts.
 * Clicks advance steps 0 to 5, and at step 8 or later they schedule the shooting prompt. Steps 6
 * and 7 advance only when the CheckAccelerometer and CheckSwipe zones bump the counter. The ending
 * needs two flags: finished, set by ActivateShootingText, and next, set once all three enemies are
 * inactive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TutorialController : MonoBehaviour {

    public GameObject[] shields;
    /// <summary>
    /// Indexed 0–9 by the steps, so it needs at least ten entries. ActivateShields likewise reads
    /// five shields.
    /// </summary>
    public GameObject[] tutorialTexts;
    public int tutorialCounter;
    public GameObject tutorialPlayer;
    public GameObject arkMarker;
    public GameObject finishButton;
    public Shoot shootScript;

    public GameObject enemy1;
    public GameObject enemy2;
    public GameObject enemy3;

    /// <summary>
    /// True once enemy1, enemy2 and enemy3 are all inactive; only ActivateShootingText clears it.
    /// </summary>
    public bool next;

    public bool finished;


    public bool chekAccelerometer;
    public GameObject AccelerometerCheck;

    public bool CheckSwipe;
    public GameObject SwipeCheck;

    public GameObject ChangeControls;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // While both flags hold, a 0.5 s EndTutorial call is scheduled every frame.
        if(finished && next)
        {
            Invoke("EndTutorial", 0.5f);
        }
        // Checked after the end test, so a next set here takes effect on the following frame.
        if(!enemy1.activeInHierarchy && !enemy2.activeInHierarchy && !enemy3.activeInHierarchy)
        {
            next = true;
        }


        if(Input.GetMouseButtonDown(0))
        {
            // Each branch needs both the counter value and its prompt to be active, so a click
            // while that prompt is hidden does nothing.
            if(tutorialCounter == 0 && tutorialTexts[0].activeInHierarchy)
            {
                tutorialCounter++;
                tutorialTexts[0].SetActive(false);
                arkMarker.SetActive(true);
                tutorialTexts[1].SetActive(true);
            }
            else if(tutorialCounter == 1 && tutorialTexts[1].activeInHierarchy)
            {
                tutorialCounter++;
                tutorialTexts[1].SetActive(false);
                StartCoroutine(ActivateShields());
                tutorialTexts[2].SetActive(true);
            }
            else if (tutorialCounter == 2 && tutorialTexts[2].activeInHierarchy)
            {
                tutorialCounter++;
                tutorialTexts[2].SetActive(false);
                tutorialTexts[3].SetActive(true);
            }

            else if (tutorialCounter == 3 && tutorialTexts[3].activeInHierarchy)
            {
                tutorialCounter++;
                tutorialTexts[3].SetActive(false);
                arkMarker.SetActive(false);
                tutorialPlayer.SetActive(true);
                tutorialTexts[4].SetActive(true);
            }
            else if (tutorialCounter == 4 && tutorialTexts[4].activeInHierarchy)
            {
                tutorialCounter++;
                tutorialTexts[4].SetActive(false);
                tutorialTexts[5].SetActive(true);
            }
            else if (tutorialCounter == 5 && tutorialTexts[5].activeInHierarchy)
            {
                tutorialCounter++;
                tutorialTexts[5].SetActive(false);
                tutorialTexts[6].SetActive(true);
                AccelerometerCheck.SetActive(true);
            }
            else if (tutorialCounter == 6 && tutorialTexts[6].activeInHierarchy)
            {
                // Clicks at steps 6 and 7 do nothing; the trigger zones advance these steps.
                if(chekAccelerometer)
                {
                }
            }
            else if (tutorialCounter == 7 && tutorialTexts[7].activeInHierarchy)
            {
                if(CheckSwipe)
                {
                }
            }
            else if (tutorialCounter >= 8 && tutorialTexts[8].activeInHierarchy)
            {
                // Each click here schedules ActivateShootingText one second later.
                Invoke("ActivateShootingText",1f);
            }
        }

        // Forces accelerometer control during step 6 and swipe during step 7, every frame and
        // without saving.
        if(tutorialCounter == 6)
        {
            PlayerStats._Instance.SwipeEnabled = false;
        }
        else if(tutorialCounter == 7)
        {
            PlayerStats._Instance.SwipeEnabled = true;
        }
	}

    public void ActivateShootingText()
    {
        // Moves the counter from 8 to 9 and arms the ending. Clearing next makes EndTutorial wait
        // until Update again sees all three enemies inactive.
        tutorialCounter++;
        tutorialTexts[8].SetActive(false);
        tutorialTexts[9].SetActive(true);
        next = false;
        finished = true;
    }

    public void EndTutorial()
    {
        tutorialTexts[9].SetActive(false);
        finishButton.SetActive(true);
        ChangeControls.SetActive(true);
    }

    public void GoToGame()
    {
        // Loads the scene at build index 1.
        SceneManager.LoadScene(1);
    }

    /// <summary>
    /// Shields appear 0.2, 0.6, 1.0, 1.4 and 1.8 s after the coroutine starts.
    /// </summary>
    IEnumerator ActivateShields()
    {
        yield return new WaitForSeconds(0.2f);
        shields[0].SetActive(true);
        yield return new WaitForSeconds(0.4f);
        shields[1].SetActive(true);
        yield return new WaitForSeconds(0.4f);
        shields[2].SetActive(true);
        yield return new WaitForSeconds(0.4f);
        shields[3].SetActive(true);
        yield return new WaitForSeconds(0.4f);
        shields[4].SetActive(true);
    }
}
