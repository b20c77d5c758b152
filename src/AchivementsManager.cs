/*
 * Keeps one AchivementsManager alive across scene loads and offers achievement checks that read
 * the shared PlayerStats instance. The checks look at the character-unlock flags, at which
 * PurchasedCores entries are non-zero, and at whether a supplied time reaches RequiredTime.
 */
using UnityEngine;

public class AchivementsManager : MonoBehaviour
{
    public float RequiredTime;
    public static AchivementsManager _Instance;
    // Start is called before the first frame update
    void Start()
    {
        // The first instance to run Start becomes the shared one and is kept across scene loads;
        // any later copy destroys its own GameObject.
        if (_Instance == null)
        {
            _Instance = this;
            DontDestroyOnLoad(this.gameObject);

        }
        else if (_Instance != this)
        {
            Destroy(this.gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void CheckLevelAchivement()
    {
    }

    public void CheckShipsPurchasedAchievement()
    {
        if (PlayerStats._Instance.SecondCharacter)
        {
        }
        if (PlayerStats._Instance.ThirdCharacter)
        {
        }
        if (PlayerStats._Instance.FourtCharacter)
        {
        }
        if (PlayerStats._Instance.FifthChracter)
        {
        }
        if (PlayerStats._Instance.FifthChracter)
        {
        }
    }

    public void CheckGeneratorsPurchasedAchievement()
    {
        
        for (int i = 0; i < PlayerStats._Instance.PurchasedCores.Length; i++)
        {
            
            if (PlayerStats._Instance.PurchasedCores[i] != 0)
            {

            }
        }
    }

    public void CheckTime(float Time)
    {
        // The comparison is inclusive, so a time exactly equal to RequiredTime passes.
        if (Time >= RequiredTime)
        {

        }
           
        
    }

}
