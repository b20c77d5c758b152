/*
 * Serializable data for a ship's slot setup: a slot count, two slot values and a SlotType class
 * for each, all set together by the single constructor.
 */
using UnityEngine;

[System.Serializable]
public class CustomShip
{
    public enum SlotType
    {
        none,
        Common,
        Unique
    }


   



    public int slots;
    public int slotA;
    public int slotB;
    public SlotType slotClassA;
    public SlotType slotClassB;
    //basic slot
    public CustomShip(int slotsN, int p_slotA, int p_slotB, SlotType classA, SlotType ClassB)
    {
        slots = slotsN;
        slotA = p_slotA;
        slotB = p_slotB;
        slotClassA = classA;
        slotClassB = ClassB;
    }
}
