using UnityEngine;

public class MothershipDestruction : MonoBehaviour
{
    public GameObject MotherShip;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The panel flag is set 0.4 seconds later; Invoke calls the method by its name, so that name
    /// must not change.
    /// </summary>
    public void GameOver()
    {
        MotherShip.SetActive(false);

        Invoke("GameOverPanel", 0.4f);
    }

   public void GameOverPanel()
    {
        GameOverScript.GameIsOver = true;
    }
}
