using UnityEngine;
using UnityEngine.UI;

public class ShopUI : MonoBehaviour {

    public Text CashText;

    // Use this for initialization
    void Start () {
        // Clears the pause flag and restores normal time, in case the shop is entered from a
        // paused game.
        PauseScript.GameIsPaused = false;
        Time.timeScale = 1;
    }
	
	// Update is called once per frame
	void Update () {
        CashText.text = PlayerStats._Instance.Currency.ToString();
	}
}
