/*
 * Plays a story cutscene in which each tap clears the current line and types the next string from
 * typingMessage, while the count of lines started picks which cinematic object is shown.
 * UITextTypeWriter types whatever text was placed in the Text before it is enabled, so
 * StartMessage must set the text first. Once the count reaches 11, the scene is marked finished
 * two seconds later, and the next tap loads the mission selection scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class CinematicPhase1TextController : MonoBehaviour
{
    public GameObject cinematic1, cinematic2, cinematic3, cinematic4, cinematic5;
    public GameObject finalTransitionPanel;
    public GameObject mainCamera;

    public bool finished;

    public Text instantMessageText;

    public string[] typingMessage;
    public UITextTypeWriter uiTextTypeWritter;
    public bool start;
    public int messageOrder;
    /// <summary>
    /// This is static, so it stays 1 for the rest of the session once this cutscene has started.
    /// </summary>
    public static int cinematicSeen = 0;


    void Awake()
    {
        GameObject Sound = GameObject.Find("Background Music");
        if (Sound != null)
        {
            Sound.SetActive(false);
        }
    }
    private void Start()
    {
        instantMessageText = instantMessageText.GetComponent<Text>();
        uiTextTypeWritter = instantMessageText.GetComponent<UITextTypeWriter>();

        StartMessage();

        cinematicSeen = 1;


    }

    void Update()
    {

        // Checks if the player has tapped the screen.
        //
        if (finished && Input.GetMouseButtonDown(0))
        {
            // Loads the mission selection scene.
            //
            SceneManager.LoadScene("MissionSelection2");
        }

        // Any tap skips the current line and starts typing the next one, until the last line.
        if (Input.GetMouseButtonDown(0) && messageOrder < typingMessage.Length)
        {

            CloseMessage();
            StartMessage();

        }



        // messageOrder counts the lines already started, so 3 means the third line (index 2) is
        // showing; cinematic1 is never switched on here.
        if (messageOrder == 3)
        {

            cinematic1.SetActive(false);
            cinematic2.SetActive(true);
            cinematic3.SetActive(false);
            cinematic4.SetActive(false);
            cinematic5.SetActive(false);

        }

        if (messageOrder == 5)
        {
                

            cinematic1.SetActive(false);
            cinematic2.SetActive(false);
            cinematic3.SetActive(true);
            cinematic4.SetActive(false);
            cinematic5.SetActive(false);

        }
        if (messageOrder == 6)
        {
            return;
        }

        if (messageOrder == 7)
        {

            cinematic1.SetActive(false);
            cinematic2.SetActive(false);
            cinematic3.SetActive(false);
            cinematic4.SetActive(true);
            cinematic5.SetActive(false);


        }

        if (messageOrder == 8)
        {
            return;
        }
        if (messageOrder == 9)
        {

      
            cinematic1.SetActive(false);
            cinematic2.SetActive(false);
            cinematic3.SetActive(true);
            cinematic4.SetActive(false);
            cinematic5.SetActive(false);
        }

        if (messageOrder == 10)
        {
       
            cinematic1.SetActive(false);
            cinematic2.SetActive(false);
            cinematic3.SetActive(false);
            cinematic4.SetActive(false);
            cinematic5.SetActive(true);

        }

 

        if (messageOrder == 11)
        {
            // This is queued on every frame while messageOrder stays 11, and each queued call runs
            // Finished two seconds later.
            Invoke("Finished", 2);


        }

    }

    public void StartMessage()
    {
        CloseMessage();

            // Typing the next message.
            //
            instantMessageText.text = typingMessage[messageOrder] + "_";
            // Enabling triggers OnEnable, which takes the text just set as its story and types it
            // again from empty.
            uiTextTypeWritter.enabled = true;

            // Next message to type.
            //
            messageOrder++;
        

      

    }
    public void CloseMessage()
    {


            // The flag is read in the writer's Update, which does not run while the writer is
            // disabled, so the old typing is stopped on the first frame after the next enable.
            uiTextTypeWritter.stopCoroutine = true;

            instantMessageText.text = string.Empty;

            uiTextTypeWritter.enabled = false;

    }

    public void Finished()
    {

        finished = true;
        PlayerPrefs.SetInt("LastMission", 1);

    }
}

// IEnumerator-Coroutine effect that types out a story text.
// Add/attach this component to the GameObject with the Text component attached.

public class UITextTypeWriter : UnityEngine.MonoBehaviour
{
    private UnityEngine.UI.Text txt;
    private string story;
    public bool stopCoroutine = false;

    private void Awake()
    {
        txt = GetComponent<UnityEngine.UI.Text>();
    }

    void OnEnable()
    {


            story = txt.text;        // txt.text to save the Text to display as story
            txt.text = string.Empty; // txt.text can be emptied because it is saved in story

            StartCoroutine("PlayText", 1);
    }

    void Update()
    {
        if (stopCoroutine)
            StopCoroutine();
    }

    public void StopCoroutine()
    {
        // Stops every PlayText run on this component, including one left over from the previous
        // line, because disabling the component does not end its coroutines, and then types the
        // current story from the start.
        StopCoroutine("PlayText");
        stopCoroutine = false;
        StartCoroutine("PlayText", 1);
    }

    IEnumerator PlayText()
    {
        txt.text = string.Empty;

        foreach (char c in story)
        {
            txt.text += c;
            // At 0.02 seconds per character, a 50-character line takes about one second.
            yield return new UnityEngine.WaitForSeconds(0.02F);
        }
    }
}
