/*
 * Turns the current ship's two upgrade slots into boolean flags that other scripts read through
 * the static _Instance. Start picks the CustomShip matching PlayerStats.CurrentPlayer, registers
 * itself as _Instance, then runs CheckSlotA and CheckSlotB. Those two methods map each slot code
 * to one flag using the same table. Flags are only ever set to true here, so two slots turn on at
 * most two upgrades, and equal codes in both slots turn on one.
 */
using UnityEngine;

public class HabilityManager : MonoBehaviour
{

    /// <summary>
    /// Start sets this only for CurrentPlayer 0 to 5; any other value leaves it unchanged.
    /// </summary>
    public CustomShip currentShip;
    /// <summary>
    /// Reassigned in every Start, so the HabilityManager that started most recently is the one
    /// other scripts read.
    /// </summary>
    public static HabilityManager _Instance;
    /// <summary>
    /// Set by slot code 1 (coinsUpBasic), 10 (coinsUpRare) and 16 (CoinDropUp).
    /// </summary>
    [Header("Coin Upgrades")]
    public bool coinsUpBasic;
    public bool coinsUpRare;
    public bool CoinDropUp;
    /// <summary>
    /// Set by slot code 2.
    /// </summary>
    [Header("Normal Shot up")]
    public bool BasicUp;

    /// <summary>
    /// Set by slot code 3 (PowerUpChance) and 12 (PowerUpChancePlus).
    /// </summary>
    [Header("PowerUps")]
    public bool PowerUpChance;
    public bool PowerUpChancePlus;


    /// <summary>
    /// Set by slot code 4 (SpecialsUpChance) and 13 (SpecialUpChancePlus).
    /// </summary>
    [Header("Specials")]
    public bool SpecialsUpChance;
    public bool SpecialUpChancePlus;
    
    /// <summary>
    /// Set by slot code 5 (RandomSpecial) and 14 (RandomSpecialPlus).
    /// </summary>
    [Header("Random Special")]
    public bool RandomSpecial;
    public bool RandomSpecialPlus;
    
    /// <summary>
    /// Drones use codes 6 and 17, and laser uses codes 7 and 18.
    /// </summary>
    [Header("Special Modifiers")]
    public bool DronesExtended;
    public bool DronesExtendedPlus;
    public bool LaserExtended;
    public bool LaserEctenderPlus;
    
    /// <summary>
    /// Set by slot code 8 (ArkDamageIncrease) and 19 (ArkDamageIncreasePlus).
    /// </summary>
    public bool ArkDamageIncrease;
    public bool ArkDamageIncreasePlus;

    /// <summary>
    /// Set by slot code 9.
    /// </summary>
    [Header("Exp Modifier")]
    public bool IncreaseExp;
    /// <summary>
    /// Set by slot code 11.
    /// </summary>
    [Header("ShieldRecharge")]
    public bool ShieldRechager;
    /// <summary>
    /// Set by slot code 15; MotherShipController then halves the HP lost per enemy hit.
    /// </summary>
    [Header("Reduced damage")]
    public bool ReducedDamage;
    // Start is called before the first frame update
    void Start()
    {
        switch(PlayerStats._Instance.CurrentPlayer)
        {
            case 0:
                currentShip = PlayerStats._Instance.ship1;
            break;
            case 1:
                currentShip = PlayerStats._Instance.ship2;
            break;
            case 2:
                currentShip = PlayerStats._Instance.ship3;
            break;
            case 3:
                currentShip = PlayerStats._Instance.ship4;
            break;
            case 4:
                currentShip = PlayerStats._Instance.ship5;
            break;
            case 5:
                currentShip = PlayerStats._Instance.ship6;
            break;
        }

        // Clearing first makes the following check always pass, so this instance replaces any
        // earlier one.
        _Instance = null;
        if(_Instance == null)
        {
            _Instance = this;
        }

        // The order of the two checks does not matter, because each one only turns flags on.
        CheckSlotA();
        CheckSlotB();
    }

    public void CheckSlotA()
    {
        // Code 0 is an empty slot, and codes outside 1 to 19 set nothing. For example, slotA 16
        // with slotB 1 enables CoinDropUp and coinsUpBasic.
        switch(currentShip.slotA)
        {
            case 0:
                break;

            case 1:
                coinsUpBasic = true;
                break;
            
            case 2:
                BasicUp = true;
                break;
            
            case 3:
                PowerUpChance = true;
                break;
            
            case 4:
            SpecialsUpChance = true;
            break;
            
             case 5:
            RandomSpecial = true;
            break;
            
            case 6:
            DronesExtended = true;
            break;
            
            case 7:
            LaserExtended = true;
            break;
            
            case 8:
            ArkDamageIncrease = true;
            break;
            
            case 9:
            IncreaseExp = true;
            break;
            
            case 10:
                coinsUpRare = true;
            break;
            
            case 11:
            ShieldRechager = true;
            break;

            
            case 12:
                PowerUpChancePlus = true;
            break;
            
             case 13:
                SpecialUpChancePlus = true;
            break;
            
             case 14:
                RandomSpecialPlus = true;
            break;
            
              case 15:
                ReducedDamage = true;
            break;
              case 16:
            CoinDropUp = true;
            break;
            case 17:
                DronesExtendedPlus = true;
            break;
            case 18:
            LaserEctenderPlus= true;
            break;
            
            case 19:
                ArkDamageIncreasePlus = true;
            break;
        }
    }

    /// <summary>
    /// Uses the same code table as CheckSlotA; a code added to one switch must be added to the
    /// other for both slots to behave alike.
    /// </summary>
    public void CheckSlotB()
    {
         switch(currentShip.slotB)
        {
            case 0:
                break;

            case 1:
                coinsUpBasic = true;
                break;
            
            case 2:
                BasicUp = true;
                break;
            
            case 3:
                PowerUpChance = true;
                break;
            
            case 4:
            SpecialsUpChance = true;
            break;
            
             case 5:
            RandomSpecial = true;
            break;
            
            case 6:
            DronesExtended = true;
            break;
            
            case 7:
            LaserExtended = true;
            break;
            
            case 8:
            ArkDamageIncrease = true;
            break;
            
            case 9:
            IncreaseExp = true;
            break;
            
            case 10:
                coinsUpRare = true;
            break;
            
            case 11:
            ShieldRechager = true;
            break;

            
            case 12:
                PowerUpChancePlus = true;
            break;
            
             case 13:
                SpecialUpChancePlus = true;
            break;
            
             case 14:
                RandomSpecialPlus = true;
            break;
              case 15:
                ReducedDamage = true;
            break;
              case 16:
            CoinDropUp = true;
            break;
            case 17:
                DronesExtendedPlus = true;
            break;
            case 18:
            LaserEctenderPlus= true;
            break;
            case 19:
                ArkDamageIncreasePlus = true;
            break;
        }
    }
}
