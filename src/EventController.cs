/*
 * In Awake, subscribes every slot's ReCreateRandomSlot and then the player's DoNewBonus to
 * SlotManager.OnRecreateNewSlotsEvent. Raising that event therefore rebuilds all slots before the
 * new bonus runs.
 */
using UnityEngine;

public class EventController :MonoBehaviour
{
    public delegate void MethodContainer();
    public SlotManager slotManager;

    public Slot[] slots;
    public PlayerManager playerManager;

    void Awake()
    {
        foreach (Slot slot in slots)
        {
            SlotManager.OnRecreateNewSlotsEvent += new MethodContainer(slot.ReCreateRandomSlot);
        }
        SlotManager.OnRecreateNewSlotsEvent += new MethodContainer(playerManager.DoNewBonus);
    }
}
