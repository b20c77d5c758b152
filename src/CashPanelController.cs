using UnityEngine;
using UnityEngine.UI;

public class CashPanelController : MonoBehaviour
{

    public static float CashTime = 0;
    public Text CashText;
    public Animator MyAnimator;
    // Start is called before the first frame update
    void Start()
    {
        MyAnimator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (CashTime > 0)
        {
            // Decay speeds up with the value: at 10 it falls by 7 per second, near 0 by 2 per
            // second.
            CashTime -= (2 + (CashTime / 2)) * Time.deltaTime;
        }
        else
        {
            CashTime = 0;
        }

        
        MyAnimator.SetFloat("CashTime", CashTime);

        CashText.text = PlayerStats._Instance.Currency.ToString();
    }
}
