/*
 * Sets the alpha of this object's sprite each frame from the HP of the MotherShipController on a
 * parent, so the shield fades as HP falls. Start fetches both references, replacing any values set
 * in the Inspector.
 */
using UnityEngine;

public class CheckShiedlStatus : MonoBehaviour
{
    public MotherShipController _controllerInstance;

    public float NormalStatus;
    public float MediumStatus;
    public float DeathStatus;

    public SpriteRenderer _MySpriteRenderer;

    void Start()
    {
        _MySpriteRenderer = GetComponent<SpriteRenderer>();
        _controllerInstance = GetComponentInParent<MotherShipController>();
    }


    void Update()
    {
        CheckSHield();
    }

    public void CheckSHield()
    {
        // Above NormalStatus the sprite is opaque. An HP of exactly NormalStatus gives alpha 0.7,
        // exactly MediumStatus gives 0.2, and DeathStatus or below gives 0. An HP matching none of
        // these keeps the colour it already has.
        if(_controllerInstance.HP > NormalStatus)
        {
            _MySpriteRenderer.color = new Color(1 - 0, 1 - 0, 1 - 0, 1);
        }
        else if(_controllerInstance.HP == NormalStatus && _controllerInstance.HP > MediumStatus)
        {
            _MySpriteRenderer.color = new Color(1 - 0, 1 - 0, 1 - 0, 0.7f);
        }
        else if(_controllerInstance.HP == MediumStatus && _controllerInstance.HP > DeathStatus)
        {
            _MySpriteRenderer.color = new Color(1 - 0, 1 - 0, 1 - 0, 0.2f);
        }
        else if(_controllerInstance.HP <= DeathStatus)
        {
            _MySpriteRenderer.color = new Color(1 - 0, 1 - 0, 1 - 0, 0f);
        }
    }
}
