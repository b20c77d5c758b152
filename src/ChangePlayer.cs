/*
 * A character button in the shop. Each frame it shows its border only while
 * PlayerStats.CurrentPlayer equals its number. Clicking it hands the number to ShopManager,
 * rebuilds the ship there and refreshes both core slot sprites shortly afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangePlayer : MonoBehaviour {
    public int MyCharacterNumber;
    public ShopManager _shopInstance;
    public GameObject Border;
	// Use this for initialization
	void Start () {
        // Needs a scene object named exactly "ShopManager" that carries a ShopManager component.
        _shopInstance = GameObject.Find("ShopManager").GetComponent<ShopManager>();
	}
	
	// Update is called once per frame
	void Update () {
		if(MyCharacterNumber==PlayerStats._Instance.CurrentPlayer)
        {
            Border.SetActive(true);
        }
        else
        {
            Border.SetActive(false);
        }
	}

    public void ChangeCharacter()
    {
        _shopInstance.currentShip = MyCharacterNumber;
        _shopInstance.ChangeShip();
        // Invoke calls the method by its string name, so renaming DeleayedUpdate breaks the call
        // without a compile error. The 0.05 s delay runs the sprite refresh on a later frame than
        // ChangeShip.
        Invoke("DeleayedUpdate", 0.05f);
    }
    public void DeleayedUpdate()
    {
        _shopInstance.CheckCoreASprite();
        _shopInstance.CheckCoreBSprite();
    }
}
