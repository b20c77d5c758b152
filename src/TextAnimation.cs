/*
 * Types IntroText into DisplayText one character every 0.02 s, with an underscore as a cursor. It
 * sets IntroController.SkipCurrent once the text is complete or skipped. Holding the mouse after
 * the first 0.2 s shows the whole text at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TextAnimation : MonoBehaviour 
    {


    [TextArea(5,5)]
	public string IntroText;
	string str;
	public Text DisplayText;
	public bool canSkip;
	// Use this for initialization
	void Start () 
		{
	// Reset before typing starts so the previous text's completion doesn't carry over.
	IntroController.SkipCurrent=false;
			StartCoroutine(AnimateText(IntroText));
			StartCoroutine(EnableSkip());
		}

	// Update is called once per frame
	void Update () 
		{
		
		}

    IEnumerator AnimateText(string strComplete)
    {
        int i = 0;
        str = "";
        while (i<strComplete.Length)
        {
            // For "Hi", the display goes "H_", then "Hi_". SkipCurrent is set on that last step,
            // and the cursor stays after normal completion.
            str += strComplete[i++];
            DisplayText.text = str + "_";
            if(i>=strComplete.Length)
            {
                IntroController.SkipCurrent=true;
            }
            // canSkip only becomes true after EnableSkip's 0.2 s, so a click still held from
            // before doesn't skip straight away.
            if (Input.GetMouseButton(0)&& canSkip)
            {
                IntroController.SkipCurrent=true;
                str = strComplete;
                DisplayText.text = str;
                break;
            }

            yield return new WaitForSeconds(0.02f);
        }
    }
    IEnumerator EnableSkip()
    {
        yield return new WaitForSeconds(0.2f);
        canSkip=true;
    }

	}
