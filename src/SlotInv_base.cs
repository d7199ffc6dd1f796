/*
 * One inventory cell. It holds an item looked up by id through SlotManager, a stack count, a
 * bottle charge and a rune stored in the bottle, and it runs the item's effect when tapped. Slot
 * calls AddItemToInv with isSilent false when a moving slot reaches this cell; that method sets
 * the item, picks an InvItemType from the id and adds counts or passive stats. OnMouseDown reads
 * that type and the shared cooldowns in SlotManager before spending a charge, and CountItem
 * reaching zero empties the cell unless it holds a stick. The property setters rewrite the sprite
 * and the count label in SlotManager.UIinvCounts, so Start must have run before any of them is
 * set.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class SlotInv_base : MonoBehaviour
{
    /// <summary>
    /// Category chosen in AddItemToInv from the item id. It decides whether the label shows a
    /// number and whether a tap takes the rune branch; None marks an empty cell.
    /// </summary>
    public enum InvItemType
    {
        None,
        Once,
        Stack,
        Bottle,
        BottleRune,
        Aegis,
        ItemUse,
        Stick
    }

    /// <summary>
    /// Found in Start on the "ManagerScripts" object, even if set in the inspector; it supplies
    /// sprites, labels, cooldowns, sounds and the player manager.
    /// </summary>
    public SlotManager SlotManagerScript;
    public int IndexInvSlot; //порядковый номер в инвентаре

    /// <summary>
    /// Seconds left before a stored rune fires by itself; AddRuneInBottle sets it to 120 and each
    /// timer tick lowers it by one.
    /// </summary>
    public float TimerRuneInBottle;

    private Transform _thisTransform;
    private SpriteRenderer _spriteRendererSlotInInv;
    /// <summary>
    /// Backing value for BottleCount, also used as an index into BottleSpritesList.
    /// </summary>
    private int _bottleCount;
    /// <summary>
    /// Zero means no rune is stored, and every rune branch checks it before firing.
    /// </summary>
    private int runeInBottleId = 0; //айди руны в бутылке
    /// <summary>
    /// The CountItem setter reads this to decide whether a number is shown, and OnMouseDown reads
    /// it to tell a rune bottle from a plain one.
    /// </summary>
    private InvItemType _invItemType = InvItemType.None;

    public string xItemIdInInv;
    public bool IsShowItemInInvSlot = false; //ТРУ если предмет должен быть отображен в инве (дабы спрятать слот для бутылки в зависимости от свойств предметов)
    /// <summary>
    /// Null after the id is set to 0; OnMouseDown reads its Id and Name to choose the action.
    /// </summary>
    public Item InvItem;
    public string xCountItem;

    private float cooldownItem;
    private int sellPriceItem;
    private float passiveHPregen;
    private float passiveMPregen;

    /// <summary>
    /// Slot resets this to false after it adds an item to this cell.
    /// </summary>
    public bool IsBottleMovedToSlotInv = false;
    //свойства
    public int BottleCount
    {
        get { return _bottleCount; }
        // The sprite is swapped before the value is stored, using the value as an index into
        // BottleSpritesList. Values here run from 0 to 8 (3 when full, 4 to 8 with a rune, down to
        // 0 by taps), so the list needs a sprite for each; an index outside it throws before
        // _bottleCount changes.
        set
        {
            _spriteRendererSlotInInv.sprite = SlotManagerScript.BottleSpritesList[value];
            _bottleCount = value;
        }
    }
    public int ItemIdInInv
    {
        get
        {
            // Reading the id of an empty cell first creates a fresh Item, so InvItem is no longer
            // null afterwards.
            if (InvItem == null) InvItem = new Item();
            return InvItem.Id;
        }
        set
        {
            // Zero empties the cell and shows SpriteEmptySlot; any other id is looked up among all
            // items in SlotManager.
            if (value == 0)
            {
                InvItem = null;
                _spriteRendererSlotInInv.sprite = SlotManagerScript.SpriteEmptySlot;
            }
            else
            {
                if (InvItem == null) InvItem = new Item();

                InvItem = SlotManagerScript.GetItemByIdFromAll(value);
            }

        }
    }
    public int CountItem
    {
        // The count is kept as the encoded decimal text of the number, so each += or -= decodes,
        // changes and re-encodes it.
        get { return Convert.ToInt32(B64X.Decode(xCountItem)); }
        set
        {
            xCountItem = B64X.Encode(value.ToString());
            // At zero, ids 11 and 150 keep their item and show 0; any other item is removed. For
            // example, a stack of 1 tapped once becomes 0, and the cell, type, visibility and
            // label are all cleared.
            if (value == 0)
            {
                //для жезла. т.к. при остатка 0 он рассыпается, но мы там показываем уже говновозможности жезла
                if (ItemIdInInv == 11 || ItemIdInInv == 150) SlotManagerScript.UIinvCounts[IndexInvSlot].text = value.ToString();
                //конец для жезла                
                else
                {
                    // Setting the id to 0 also switches to the empty-cell sprite through the
                    // ItemIdInInv setter.
                    ItemIdInInv = 0;
                    _invItemType = InvItemType.None;
                    IsShowItemInInvSlot = false;
                    SlotManagerScript.UIinvCounts[IndexInvSlot].text = null;
                }
            }
            // Only stackable items and sticks show a number; at zero the label set above stays.
            else if (_invItemType == InvItemType.Stack || _invItemType == InvItemType.Stick) SlotManagerScript.UIinvCounts[IndexInvSlot].text = value > 0 ? value.ToString() : null;
        }
    }

    // Use this for initialization
    void Start()
    {
        // The setters use the cached renderer and SlotManager, so they only work after this runs.
        _thisTransform = transform;
        _spriteRendererSlotInInv = GetComponent<SpriteRenderer>();
        SlotManagerScript = GameObject.Find("ManagerScripts").GetComponent<SlotManager>();
    }
    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// добавление руны в бутылку
    /// </summary>
    public void AddRuneInBottle(int idRune)
    {
        // Only rune ids 145, 147, 149, 151 and 152 set a bottle sprite index (4, 5, 6, 8 and 7)
        // and store the rune. Any other id still marks the type BottleRune and starts the timer;
        // if no rune was stored, the first tick finds runeInBottleId 0 and stops at once.
        _invItemType = InvItemType.BottleRune;
        switch (idRune)
        {
            case 145:
                BottleCount = 4;
                runeInBottleId = 145;
                break;
            case 147:
                BottleCount = 5;
                runeInBottleId = 147;
                break;
            case 149:
                BottleCount = 6;
                runeInBottleId = 149;
                break;
            case 151:
                BottleCount = 8;
                runeInBottleId = 151;
                break;
            case 152:
                BottleCount = 7;
                runeInBottleId = 152;
                break;
        }
        // The first tick runs at once and then one runs each second: tick n leaves 120 - n, so the
        // value first drops below zero on tick 121, about 120 seconds in.
        TimerRuneInBottle = 120; //заполняем тут таймер
        // A new rune replaces the timer of the last one, so only one timer runs.
        CancelInvoke("InvokeTimerRuneInBottle");
        InvokeRepeating("InvokeTimerRuneInBottle", 0f, 1f);
    }
    public void InvokeTimerRuneInBottle()
    {
        // Each tick checks that the rune is still there. A tap that already used it set
        // runeInBottleId to 0 and the type to Bottle, so the next tick cancels the timer through
        // the else branch.
        if (_invItemType == InvItemType.BottleRune && BottleCount > 3 && runeInBottleId != 0)
        {
            TimerRuneInBottle -= 1;
            if (TimerRuneInBottle < 0)
            {
                // When time runs out, the rune is applied as if tapped, but rune 145 gets no cell
                // position here, and the bottle goes back to a plain charge of 3.
                SlotManagerScript.SoundsPlayScript.AudioRune.Play();
                SlotManagerScript.PlayerManagerScript.AddPlayerEffect(runeInBottleId);
                runeInBottleId = 0;
                _invItemType = InvItemType.Bottle;
                BottleCount = 3;
                CancelInvoke("InvokeTimerRuneInBottle"); //закругляемся
            }
        }
        else CancelInvoke("InvokeTimerRuneInBottle");  //закругляемся
    }
    /// <summary>
    /// Добавление предмета тупо в икстремли говньйский инвентарь
    /// </summary>
    /// <param name="idItem"></param>
    /// <param name="count"></param>
    /// <param name="isSilent">ТРУ - без звука, его проиграет destroy. ФОЛС - добавляет во время накопления денег - проигрывает в слот- сей баночки</param>
    public void AddItemToInv(int idItem, int count = 0, bool isSilent = true)
    {
        // The id goes in first so that InvItem, and its sprite on the next line, come from
        // SlotManager's item list.
        ItemIdInInv = idItem;
        _spriteRendererSlotInInv.sprite = InvItem.Sprite;
        IsShowItemInInvSlot = true; //обязяательно надо показать в любом случае
        // Stack ids add to the current count (25 adds 2, 26 adds 4, the others 1), so a repeated
        // item grows one stack. Bottle 143 refills to 3. Ids 150, 69, 70 and 71 add passive player
        // stats on every add, and 137 sets aegis with 180. An id not listed leaves _invItemType as
        // it was.
        switch (ItemIdInInv)
        {
            // Sounds play only when isSilent is false, as when Slot delivers an item; the default
            // true leaves the sound to the caller.
            case 25:
                _invItemType = InvItemType.Stack;
                CountItem += 2;
                if (!isSilent) SlotManagerScript.SoundsPlayScript.AudioEndSupply.Play();
                break;
            case 27:
                _invItemType = InvItemType.Stack;
                CountItem += 1;
                if (!isSilent) SlotManagerScript.SoundsPlayScript.AudioEndSupply.Play();
                break;
            case 24:
                _invItemType = InvItemType.Stack;
                CountItem += 1;
                if (!isSilent) SlotManagerScript.SoundsPlayScript.AudioEndSupply.Play();
                break;
            case 26:
                _invItemType = InvItemType.Stack;
                CountItem += 4;
                if (!isSilent) SlotManagerScript.SoundsPlayScript.AudioEndSupply.Play();
                break;
            case 30:
                _invItemType = InvItemType.Stack;
                CountItem += 1;
                if (!isSilent) SlotManagerScript.SoundsPlayScript.AudioEndSupply.Play();
                break;
            case 31:
                _invItemType = InvItemType.Stack;
                if (!isSilent) SlotManagerScript.SoundsPlayScript.AudioEndSupply.Play();
                CountItem += 1;
                break;
            case 28:
                _invItemType = InvItemType.Stack;
                if (!isSilent) SlotManagerScript.SoundsPlayScript.AudioEndSupply.Play();
                CountItem += 1;
                break;
            case 143:
                _invItemType = InvItemType.Bottle;
                if (!isSilent) SlotManagerScript.SoundsPlayScript.AudioEndBottle.Play();
                BottleCount = 3;
                break;
            case 11:
                _invItemType = InvItemType.Stick;
                break;
            case 150:
                _invItemType = InvItemType.Stick;
                SlotManagerScript.PlayerManagerScript.PassiveItemHP += 76;
                SlotManagerScript.PlayerManagerScript.PassiveItemMP += 52;
                break;
            case 69:
                _invItemType = InvItemType.ItemUse;
                SlotManagerScript.PlayerManagerScript.PassiveItemHP += 95;
                SlotManagerScript.PlayerManagerScript.PassiveItemMP += 65;
                SlotManagerScript.PlayerManagerScript.PassiveItemRegenHP = 0.2f;
                break;
            case 70:
                _invItemType = InvItemType.ItemUse;
                SlotManagerScript.PlayerManagerScript.PassiveItemMP += 250;
                SlotManagerScript.PlayerManagerScript.PassiveItemSpeed = 0.5f;
                break;
            case 71:
                _invItemType = InvItemType.ItemUse;
                SlotManagerScript.PlayerManagerScript.PassiveItemHP += 95;
                SlotManagerScript.PlayerManagerScript.PassiveItemMP += 315;
                SlotManagerScript.PlayerManagerScript.PassiveItemSpeed = 0.5f;
                SlotManagerScript.PlayerManagerScript.PassiveItemRegenHP = 0.2f;
                break;
            case 80:
                _invItemType = InvItemType.ItemUse;
                break;
            case 137:
                _invItemType = InvItemType.Aegis;
                SlotManagerScript.PlayerManagerScript.SetAegis(180);
                break;
            case 153:
                _invItemType = InvItemType.Stack;
                CountItem += 1;
                if (!isSilent) SlotManagerScript.SoundsPlayScript.AudioEndSupply.Play();
                break;
        }
        //Обязательно добавления лет ПЕРЕД count - т.к. count имеет приоритет
        if (count != 0 && _invItemType == InvItemType.Stack) CountItem = count;
        // The mango regen is counted once the stack's count is set.
        if (ItemIdInInv == 30) SlotManagerScript.PlayerManagerScript.RegenMangoInInv = SlotManagerScript.GetRegenMangoInInv();
    }
    /// <summary>
    /// Metod for tap.
    /// </summary>
    public void OnMouseDown()
    {
        // Taps do nothing before the game starts, during aegis reincarnation or while paused.
        if (!SlotManagerScript.IsStarted || SlotManagerScript.IsDoReincAegis || SlotManagerScript.PlayerManagerScript.IsGamePaused) return;

        // A named item with a nonzero id is used, unless the bottle holds a rune; that case falls
        // to the rune branch below.
        if (InvItem != null && InvItem.Id != 0 && !string.IsNullOrEmpty(InvItem.Name) && _invItemType != InvItemType.BottleRune)
        {
            // Invisibility ends on any item tap, even when the cooldown then denies the use.
            SlotManagerScript.PlayerManagerScript.CheckAndStopInviz();
            // Consumables share one flow. If GetCooldownById returns false, a deny sound plays and
            // nothing is spent; otherwise the item's sound plays, one charge is taken through
            // CountItem, the effect is applied and SetCooldownById starts the cooldown. Obscure
            // and Insta also pass the cell position to the effect.
            switch (InvItem.Id)
            {
                case 25://Obscure
                    if (!SlotManagerScript.GetCooldownById(InvItem.Id))
                    {
                        SlotManagerScript.SoundsPlayScript.AudioDenyCooldown.Play();
                        break;
                    }
                    SlotManagerScript.SoundsPlayScript.AudioItemDust.Play();
                    // Taking the last charge empties the cell through the CountItem setter.
                    CountItem -= 1;
                    SlotManagerScript.PlayerManagerScript.AddPlayerEffect(25, _thisTransform.position);
                    SlotManagerScript.SetCooldownById(25);
                    break;

                case 27: //Insta
                    if (!SlotManagerScript.GetCooldownById(InvItem.Id))
                    {
                        SlotManagerScript.SoundsPlayScript.AudioDenyCooldown.Play();
                        break;
                    }
                    SlotManagerScript.SoundsPlayScript.AudioSmoke.Play();
                    CountItem -= 1;
                    SlotManagerScript.PlayerManagerScript.AddPlayerEffect(27, _thisTransform.position);
                    SlotManagerScript.SetCooldownById(27);
                    break;
                case 24://cloak                        
                    if (!SlotManagerScript.GetCooldownById(InvItem.Id))
                    {
                        SlotManagerScript.SoundsPlayScript.AudioDenyCooldown.Play();
                        break;
                    }
                    SlotManagerScript.SoundsPlayScript.AudioItemClarity.Play();
                    CountItem -= 1;
                    SlotManagerScript.PlayerManagerScript.AddPlayerEffect(24);
                    SlotManagerScript.SetCooldownById(24);
                    break;
                case 26://tango
                    if (!SlotManagerScript.GetCooldownById(InvItem.Id))
                    {
                        SlotManagerScript.SoundsPlayScript.AudioDenyCooldown.Play();
                        break;
                    }
                    SlotManagerScript.SoundsPlayScript.AudioitemTango.Play();
                    CountItem -= 1;
                    SlotManagerScript.PlayerManagerScript.AddPlayerEffect(26);
                    SlotManagerScript.SetCooldownById(26);
                    break;
                case 28://Salve
                    if (!SlotManagerScript.GetCooldownById(InvItem.Id))
                    {
                        SlotManagerScript.SoundsPlayScript.AudioDenyCooldown.Play();
                        break;
                    }
                    SlotManagerScript.SoundsPlayScript.AudioItemSalve.Play();
                    CountItem -= 1;
                    SlotManagerScript.PlayerManagerScript.AddPlayerEffect(28);
                    SlotManagerScript.SetCooldownById(28);
                    break;
                case 30: //iMango
                    if (!SlotManagerScript.GetCooldownById(InvItem.Id))
                    {
                        SlotManagerScript.SoundsPlayScript.AudioDenyCooldown.Play();
                        break;
                    }
                    SlotManagerScript.SoundsPlayScript.AudioitemMango.Play();
                    CountItem -= 1;
                    SlotManagerScript.PlayerManagerScript.AddPlayerEffect(30);
                    SlotManagerScript.SetCooldownById(30);
                    // Mango regen is recounted after the count drops, so it follows the new stack
                    // size.
                    SlotManagerScript.PlayerManagerScript.RegenMangoInInv = SlotManagerScript.GetRegenMangoInInv();
                    break;
                case 143://Bottle                    
                    // An empty bottle at 0 is denied like a cooldown. Each use lowers the charge
                    // and its sprite by one, from 3 to 2 to 1 to 0.
                    if (!SlotManagerScript.GetCooldownById(InvItem.Id) || BottleCount == 0)
                    {
                        SlotManagerScript.SoundsPlayScript.AudioDenyCooldown.Play();
                        break;
                    }
                    SlotManagerScript.SoundsPlayScript.AudioitemBottle.Play();
                    BottleCount -= 1;
                    SlotManagerScript.PlayerManagerScript.AddPlayerEffect(143);
                    SlotManagerScript.SetCooldownById(143);
                    break;
                case 11: //Stick
                    // A stick with no charges does nothing, not even a deny sound. Ids 11 and 150
                    // share the cooldown of 150. HP and MP each rise by CountItem times
                    // StickManaHealthRegen.HP_MP, and the particle count scales the same way; the
                    // charges then drop to 0, which keeps the item in the cell.
                    if (CountItem != 0)
                    {
                        if (!SlotManagerScript.GetCooldownById(150))
                        {
                            SlotManagerScript.SoundsPlayScript.AudioDenyCooldown.Play();
                            break;
                        }
                        SlotManagerScript.SoundsPlayScript.AudioitemMagicWand.Play();
                        SlotManagerScript.PlayerManagerScript.MomentaryAddHPorMP(CountItem * (int)Data.StickManaHealthRegen.HP_MP, CountItem * (int)Data.StickManaHealthRegen.HP_MP);
                        SlotManagerScript.PlayerManagerScript.ItemEffectStickPs.maxParticles = CountItem * (int)Data.StickManaHealthRegen.PARTICLE;
                        SlotManagerScript.PlayerManagerScript.ItemEffectStickPs.Play();
                        CountItem = 0;
                        SlotManagerScript.SetCooldownById(150);
                    }
                    break;
                // Same flow as the stick above, with the same shared cooldown of id 150.
                case 150: //Wands
                    if (CountItem != 0)
                    {
                        if (!SlotManagerScript.GetCooldownById(150))
                        {
                            SlotManagerScript.SoundsPlayScript.AudioDenyCooldown.Play();
                            break;
                        }
                        SlotManagerScript.SoundsPlayScript.AudioitemMagicWand.Play();
                        SlotManagerScript.PlayerManagerScript.MomentaryAddHPorMP(CountItem * (int)Data.StickManaHealthRegen.HP_MP, CountItem * (int)Data.StickManaHealthRegen.HP_MP);
                        SlotManagerScript.PlayerManagerScript.ItemEffectStickPs.maxParticles = CountItem * (int)Data.StickManaHealthRegen.PARTICLE;
                        SlotManagerScript.PlayerManagerScript.ItemEffectStickPs.Play();
                        CountItem = 0;
                        SlotManagerScript.SetCooldownById(150);
                    }
                    break;
                // Midas starts its cooldown before UseHandOfMidas runs and plays no sound here.
                case 80: //Midas
                    if (!SlotManagerScript.GetCooldownById(80))
                    {
                        SlotManagerScript.SoundsPlayScript.AudioDenyCooldown.Play();
                        break;
                    }
                    SlotManagerScript.SetCooldownById(80);
                    SlotManagerScript.UseHandOfMidas();
                    break;
                // Items 69, 70 and 71 have no charges. They need only their cooldown, and each tap
                // applies the effect under their own id.
                case 69://Mekanism
                    if (!SlotManagerScript.GetCooldownById(69))
                    {
                        SlotManagerScript.SoundsPlayScript.AudioDenyCooldown.Play();
                        break;
                    }
                    SlotManagerScript.PlayerManagerScript.AddPlayerEffect(69);
                    SlotManagerScript.SoundsPlayScript.AudiogoodMekansm.Play();
                    SlotManagerScript.SetCooldownById(69);
                    break;
                case 70: //Arcanes
                    if (!SlotManagerScript.GetCooldownById(70))
                    {
                        SlotManagerScript.SoundsPlayScript.AudioDenyCooldown.Play();
                        break;
                    }
                    Debug.Log("нажаты арканы, востанавливает 135 мп (мгновенно)");
                    SlotManagerScript.PlayerManagerScript.AddPlayerEffect(70);
                    SlotManagerScript.SoundsPlayScript.AudiogoodArcaneBoots.Play();
                    SlotManagerScript.SetCooldownById(70);
                    break;
                case 71://Guardians
                    if (!SlotManagerScript.GetCooldownById(71))
                    {
                        SlotManagerScript.SoundsPlayScript.AudioDenyCooldown.Play();
                        break;
                    }
                    Debug.Log("нажаты гвардины, востанавливает 250 хп и 135 мп (мгновенно)");
                    SlotManagerScript.PlayerManagerScript.AddPlayerEffect(71);
                    SlotManagerScript.SoundsPlayScript.AudiogoodGuardianGreaves.Play();
                    SlotManagerScript.SetCooldownById(71);
                    break;
                // Same flow as the other consumables: one charge per use, and the cell empties at
                // zero.
                case 153: //Reliq FF
                    if (!SlotManagerScript.GetCooldownById(InvItem.Id))
                    {
                        SlotManagerScript.SoundsPlayScript.AudioDenyCooldown.Play();
                        break;
                    }
                    Debug.Log("+75 к хп (мгновенно)");
                    SlotManagerScript.SoundsPlayScript.AudioitemFF.Play();
                    CountItem -= 1;
                    SlotManagerScript.PlayerManagerScript.AddPlayerEffect(153);
                    SlotManagerScript.SetCooldownById(153);
                    break;
            }
        }
        else if (_invItemType == InvItemType.BottleRune && BottleCount > 3 && runeInBottleId != 0)
        {
            SlotManagerScript.SoundsPlayScript.AudioRune.Play();
            if (runeInBottleId == 145) SlotManagerScript.PlayerManagerScript.AddPlayerEffect(runeInBottleId, _thisTransform.position);
            else SlotManagerScript.PlayerManagerScript.AddPlayerEffect(runeInBottleId);
            runeInBottleId = 0;
            _invItemType = InvItemType.Bottle;
            BottleCount = 3;
        }
    }
    /// <summary>
    /// метод для сброса плота
    /// </summary>
    public void SetSlotInvNull()
    {
        // Resets the cell in order: InvItem is dropped, the id setter shows the empty sprite, then
        // CountItem stores a zero count and runs the zero branch of its setter.
        InvItem = null;
        ItemIdInInv = 0;
        CountItem = 0;
    }
}
