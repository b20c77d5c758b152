/*
 * Steps through intro pages, showing only the text and image at IntroStatus. A tap advances one
 * page only after the static SkipCurrent flag has been set, and then clears it, so each page needs
 * that flag again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroController : MonoBehaviour
{
    public int IntroStatus;
    public GameObject[] IntroText;
    public GameObject[] IntroImage;
    public GameObject skipButton;
    public GameObject tapTxt;
    public static bool SkipCurrent = false;

    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
       
        if (SkipCurrent)
        {
            if (IntroStatus < IntroText.Length - 1)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    IntroStatus++;
                    SkipCurrent = false;
                }
            }
        }

        // IntroImage needs at least as many entries as IntroText.
        for (int i = 0; i < IntroText.Length; i++)
        {
            if (i == IntroStatus)
            {
                IntroText[i].SetActive(true);
                IntroImage[i].SetActive(true);

            }
            else if (i != IntroStatus)
            {
                IntroText[i].SetActive(false);
                IntroImage[i].SetActive(false);

            }
        }

        // Page index 3, the fourth page, swaps the tap hint for the skip button.
        if (IntroStatus == 3)
        {
            skipButton.SetActive(true);
            tapTxt.SetActive(false);
        }
    }
}
