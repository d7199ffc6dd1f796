/*
 * Handles a click on a base slot and routes its item by type. Parts fly to a free part slot.
 * Supplies, aegis and cheese fly to the inventory. Bottles top up or use an inventory bottle.
 * Runes apply an effect or go into the bottle. SlotManager supplies the game state, the slot
 * array, the sounds and the player effects, and the slot's Status controls both whether a click
 * counts and the move in progress.
 */
using UnityEngine;
using System;

public class Slot_base : MonoBehaviour
{
    public SlotManager SlotManagerScript;
    public GameObject SlotInBase;
    public int IndexSlotBase;
    Slot _slot;
    Transform _thisTransform;
    public ParticleSystem ParticleSystemDust;

    void Start () 
    {
        _thisTransform = this.transform;
        if (SlotInBase != null)
            _slot = SlotInBase.GetComponent<Slot>();
        // Looks up the manager by the object name "ManagerScripts" at start, replacing any value
        // set in the inspector.
        SlotManagerScript = GameObject.Find("ManagerScripts").GetComponent<SlotManager>();
    }

    public void OnMouseDown()
    {
        // The guard reads _slot taken from SlotInBase in Start before it is reassigned below, so
        // SlotInBase must be set.
        if (!SlotManagerScript.IsStarted || _slot.ItemInSlot == null || _slot.IsHide || SlotManagerScript.PlayerManagerScript.IsGamePaused || SlotManagerScript.IsDoReincAegis)
            return;
        
        // The live slot is fetched from the manager's array by this base's index.
        _slot = SlotManagerScript._scriptSlots[this.IndexSlotBase];
        // Only slots resting in the base or still moving there react to a click.
        if (_slot.Status == Slot.StatusPosition.InSlotBase || _slot.Status == Slot.StatusPosition.MoveToSlotBase)
        {
            if (_slot.ItemInSlot.Type == ItemType.Simple || _slot.ItemInSlot.Type == ItemType.Craft || _slot.ItemInSlot.Type == ItemType.Recipe)//если предмет в слоте - часть
            {
                // If no part slot is free, the click does nothing.
                GameObject MySlotFreeInBase = SlotManagerScript.GetNullPart(SlotInBase);
                if (MySlotFreeInBase != null)
                {
                    MySlotFreeInBase.GetComponent<PartSlot_base>().MovedInPartItemId = _slot.ItemInSlot.Id;
                    SlotManagerScript.SoundsPlayScript.AudioStartSlot.Play();
                    _slot.Status = Slot.StatusPosition.MoveToPart;
                    _slot.MoveSlotTo(MySlotFreeInBase, 15, true, true);
                    _slot.Parent = MySlotFreeInBase.transform;
                    SlotManagerScript.AnimMoveToPartSlots(_slot.IndexSlot);
                    // The slow-degeneration flag is overwritten with the manager's answer for this
                    // part id.
                    SlotManagerScript.PlayerManagerScript.IsDoSlowDegen = SlotManagerScript.SlowDegenForLastPart(_slot.ItemInSlot.Id);
                }
            }
            else if (_slot.ItemInSlot.Type == ItemType.Supply || _slot.ItemInSlot.Type == ItemType.Aegis || _slot.ItemInSlot.Type == ItemType.Cheese)// если в слоте баннка (восполняемый расходник)
            {
                GameObject tempSlotInInv = SlotManagerScript.GetNullOrIdenticalItemInInvInGame(_slot.ItemInSlot.Id);
                if (tempSlotInInv != null)
                {
                    SlotManagerScript.SoundsPlayScript.AudioStartSlot.Play();
                    SlotInv_base scriptTempSlotInInv = tempSlotInInv.GetComponent<SlotInv_base>();
                    // ItemIdInInv is overwritten only when it is already non-zero, while
                    // InvItem.Id is always set.
                    if (scriptTempSlotInInv.ItemIdInInv != 0)
                        scriptTempSlotInInv.ItemIdInInv = _slot.ItemInSlot.Id;
                    scriptTempSlotInInv.InvItem.Id = _slot.ItemInSlot.Id;
                    _slot.Status = Slot.StatusPosition.MoveToInv;
                    _slot.MoveSlotTo(tempSlotInInv, 7, true, false);
                    SlotManagerScript.AnimMoveToInvSlots(_slot.IndexSlot);
                }
            }
            else if (_slot.ItemInSlot.Type == ItemType.Bottle)
            {
                if (SlotManagerScript.GetIsBottleInInv())
                {
                    GameObject tempSlotInInv = SlotManagerScript.GetBottleInInv();
                    SlotInv_base scriptTempSlotInInv = tempSlotInInv.GetComponent<SlotInv_base>();

                    // Tops up the inventory bottle to at most 3 charges. With 1 in the inventory
                    // and 4 in the slot, the slot keeps 4-(3-1)=2 and the inventory gets
                    // min(5,3)=3. With 1 and 1, the slot drops to 0 and the inventory gets 2.
                    if (scriptTempSlotInInv.BottleCount < 3 && _slot.BottleCount > 0)
                    {
                        int BottleCountInSlot = _slot.BottleCount - (3 - scriptTempSlotInInv.BottleCount);
                        if (BottleCountInSlot < 0)
                            BottleCountInSlot = 0;

                        int BottleCountInBottle = scriptTempSlotInInv.BottleCount + _slot.BottleCount;
                        if (BottleCountInBottle > 3)
                            BottleCountInBottle = 3;

                        _slot.BottleCount = BottleCountInSlot;                        
                        scriptTempSlotInInv.BottleCount = BottleCountInBottle;

                        SlotManagerScript.SoundsPlayScript.AudioitemBottleRuneIn.Play();
                    }
                    // If the slot still has charges once the inventory bottle is full, one charge
                    // is spent on effect 143, but only when GetCooldownById allows it. Otherwise
                    // the deny sound plays.
                    if (_slot.BottleCount > 0 && scriptTempSlotInInv.BottleCount >= 3)
                    {
                        if (SlotManagerScript.GetCooldownById(143))
                        {
                            SlotManagerScript.PlayerManagerScript.CheckAndStopInviz();
                            SlotManagerScript.PlayerManagerScript.AddPlayerEffect(143, Vector3.zero);
                            SlotManagerScript.SetCooldownById(143);
                            _slot.BottleCount--;
                            SlotManagerScript.SoundsPlayScript.AudioitemBottle.Play();
                        }
                        else
                            SlotManagerScript.SoundsPlayScript.AudioDenyCooldown.Play();
                    }
                    // Refreshes the sprite in every branch where a bottle is in the inventory,
                    // including when nothing changed.
                    _slot.SetBottleSprite();
                }
                else
                {
                    // With no bottle in the inventory, the bottle moves there like a supply item
                    // and is flagged as moved.
                    GameObject tempSlotInInv = SlotManagerScript.GetNullOrIdenticalItemInInvInGame(_slot.ItemInSlot.Id);//в пустую ячейку в инвентаре ставим склянку из слота
                    if (tempSlotInInv != null)
                    {
                        SlotManagerScript.SoundsPlayScript.AudioStartSlot.Play();
                        SlotInv_base scriptTempSlotInInv = tempSlotInInv.GetComponent<SlotInv_base>();
                        if (scriptTempSlotInInv.ItemIdInInv != 0)
                            scriptTempSlotInInv.ItemIdInInv = _slot.ItemInSlot.Id;
                        scriptTempSlotInInv.InvItem.Id = _slot.ItemInSlot.Id;
                        _slot.Status = Slot.StatusPosition.MoveToInv;
                        _slot.MoveSlotTo(tempSlotInInv, 7, true, false);
                        SlotManagerScript.AnimMoveToInvSlots(_slot.IndexSlot);
                        scriptTempSlotInInv.IsBottleMovedToSlotInv = true;
                    }
                }
            }
            else if (_slot.ItemInSlot.Type == ItemType.Rune)
            {
                if (SlotManagerScript.GetIsBottleInInv())//есть ли склянка в инвентаре
                {
                    GameObject tempSlotInInv = SlotManagerScript.GetBottleInInv();
                    SlotInv_base scriptTempSlotInInv = tempSlotInInv.GetComponent<SlotInv_base>();
                    // The rune is applied directly only when the bottle count is above 3.
                    // Otherwise it is stored with AddRuneInBottle. In both cases the slot is
                    // emptied.
                    if (scriptTempSlotInInv.BottleCount > 3)
                    {
                        SlotManagerScript.SoundsPlayScript.AudioRune.Play();
                        SlotManagerScript.PlayerManagerScript.AddPlayerEffect(_slot.ItemInSlot.Id, Vector3.zero);
                    }
                    else
                    {
                        SlotManagerScript.SoundsPlayScript.AudioitemBottleRuneIn.Play();
                        scriptTempSlotInInv.AddRuneInBottle(_slot.ItemInSlot.Id);
                    }
                    _slot.SetSlotNull();
                }
                else
                {
                    SlotManagerScript.SoundsPlayScript.AudioRune.Play();

                    // Item 145 takes this base's position for its effect, while other runes use
                    // Vector3.zero.
                    if (_slot.ItemInSlot.Id == 145)
                        SlotManagerScript.PlayerManagerScript.AddPlayerEffect(_slot.ItemInSlot.Id, _thisTransform.position);
                    else
                        SlotManagerScript.PlayerManagerScript.AddPlayerEffect(_slot.ItemInSlot.Id, Vector3.zero);
                    _slot.SetSlotNull();
                }
                // Rune particles stop after any rune click.
                SlotManagerScript.PsRune.emissionRate = 0;
            }
        }                
    }
}
