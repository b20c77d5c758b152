using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadingScene : MonoBehaviour
{
    public AsyncOperation asyncop;
    public Image LoadingImage;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(LoadLevel("Main"));
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Unity reports load progress up to 0.9 before the scene activates, so dividing by 0.9 lets
    /// the bar reach full.
    /// </summary>
    IEnumerator LoadLevel(string Level)
    {
        asyncop = Application.LoadLevelAsync(Level);

        while (!asyncop.isDone)
        {
            float progress = Mathf.Clamp01(asyncop.progress / 0.9f);

            LoadingImage.fillAmount = progress;

            yield return null;
        }

    }
}
