/*
 * Toggles all game audio through AudioListener.volume and saves the choice in PlayerPrefs under
 * "Mute" (1 for muted, 0 for not). The attached button Image shows a matching sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class MuteGame : MonoBehaviour
{
    /// <summary>
    /// This is static, so every instance shares one mute state.
    /// </summary>
    public static bool gameIsMuted;

    public Image btnImage;
    public Sprite GameMutedSpr, GameUnmutedSpr;
    public int muteCheck; 
    void Start()
    {
        btnImage = GetComponent<Image>();

        // The saved setting is read before the sprite is chosen. When nothing is saved, the
        // default of 0 leaves the game unmuted.
        CheckMute();

        if (gameIsMuted)
        {
            btnImage.sprite = GameMutedSpr;
        }
        else
        {
            btnImage.sprite = GameUnmutedSpr;
        }
    }

    // Update is called once per frame
    void Update(){}

    public void MuteGameAudio()
    {
        // Flips the shared flag, then applies the volume, the sprite and the saved value together
        // so all three agree.
        gameIsMuted = !gameIsMuted;

        if (gameIsMuted)
        {
            AudioListener.volume = 0;
            btnImage.sprite = GameMutedSpr;
            PlayerPrefs.SetInt("Mute", 1);
        }
        else
        {
            AudioListener.volume = 1;
            PlayerPrefs.SetInt("Mute", 0);
            btnImage.sprite = GameUnmutedSpr;
        }
    }

   public void CheckMute()
   {
        muteCheck = PlayerPrefs.GetInt("Mute", 0);

        if (muteCheck == 1)
        {
            AudioListener.volume = 0;
            gameIsMuted = true; 
        }
        else
        {
            gameIsMuted = false;
            AudioListener.volume = 1;
        }
   }
}
