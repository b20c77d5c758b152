/*
 * Keeps only the child cores that fit the slot being edited. With ShopManager.coreRarity set to
 * Common, only children tagged CommonCore stay active; with Unique, only children tagged RareCore
 * stay active. The filter runs on Start and again on every enable, each time after looking up the
 * object named ShopManager.
 */
using UnityEngine;

public class ShowCores : MonoBehaviour {


    public ShopManager _ShopManagerInstance;


    // Use this for initialization
    void Start () {
        _ShopManagerInstance = GameObject.Find("ShopManager").GetComponent<ShopManager>();
        FilterCores();

    }

    private void OnEnable()
    {
        _ShopManagerInstance = GameObject.Find("ShopManager").GetComponent<ShopManager>();
        FilterCores();
    }

    public void FilterCores()
    {
        // Any other slot type, such as none, leaves every child as it was.
        foreach (Transform child in transform)
        {
            if(_ShopManagerInstance.coreRarity == CustomShip.SlotType.Common)
            {
                if (child.gameObject.CompareTag("CommonCore"))
                {
                    child.gameObject.SetActive(true);
                }
                else
                {
                    child.gameObject.SetActive(false);
                }
            }
            else if(_ShopManagerInstance.coreRarity == CustomShip.SlotType.Unique)
            {
                if (child.gameObject.CompareTag("RareCore"))
                {
                    child.gameObject.SetActive(true);
                }
                else
                {
                    child.gameObject.SetActive(false);
                }
            }

            
        }
    }
}
