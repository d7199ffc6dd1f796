/*
 * Runs the crafting board of the game. It picks a target item and its recipe, scatters the recipe
 * parts over nine board slots together with random fillers, supply items, a bottle, a rune, the
 * aegis and an extra item, and then judges what the player drops on the part bases. A one-second
 * repeating tick, started by BeginStart, counts game time, item cooldowns, the aegis respawn timer
 * and the stick-point counter while the game is not paused. Item cooldowns are per-item counters:
 * SetCooldownById arms them, GetCooldownById tests them, and ReCheckAllInvForCooldownUpdate
 * mirrors them onto the cooldown slot with the same index as each inventory slot. Between games
 * the class copies inventory and stash slots to and from UserDataManagerScript, and it rolls the
 * daily or ad bonus, which either fills an item slot or turns into money. Start must run first,
 * because it builds the cached component arrays that the other methods index.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using System.Collections.Generic;

public class SlotManager : MonoBehaviour
{
    #region Const

    /// <summary>
    /// Default cooldown lengths, counted in ticks of InvokeTimeGameAdd, which repeats once per
    /// second of unpaused play. SetCooldownById copies each one into its matching CooldownCurrent
    /// field, and each is passed as the full length to BeginCooldownAnim. For example, DUST at 35
    /// stays unusable for 35 game seconds after use.
    /// </summary>
    private const int CooldownDefaultDUST = 35;
    private const int CooldownDefaultSMOKE = 45;
    private const int CooldownDefaultCLARITY = 1;
    private const int CooldownDefaultTANGO = 1;
    private const int CooldownDefaultMANGO = 1;
    private const int CooldownDefaultSALVE = 1;
    private const int CooldownDefaultBOTTLE = 2;
    private const int CooldownDefaultMEKANSM = 65;
    private const int CooldownDefaultARCANE = 55;
    private const int CooldownDefaultGUARDIAN = 40;
    private const int CooldownDefaultMAGICWAND = 13;
    private const int CooldownDefaultHANDOFMIDAS = 100;
    private const int CooldownDefaultSKILL4 = 45;
    private const int CooldownDefaultFF = 5;
    private const int CooldownDefaultCHEESE = 30;

    #endregion

    #region Public fields

    /// <summary>
    /// While this is false, GetRandomItemsForSlotSurvival tries its 2 in 21 bottle roll; while it
    /// is true, no bottle is placed on the board. CheckExistBottleInStash runs the matching test
    /// over the stash slots.
    /// </summary>
    public bool IsExistBottleInStash = false;

    //Default objects
    public GameObject InvImageObj;
    public GameObject InvImageMoneyObj;

    //Managers
    public PlayerManager PlayerManagerScript;
    public MainMenu MainMenuScript;
    public SoundsPlay SoundsPlayScript;
    public ParseManager ParseManagerScript;
    public App42 App42Script;
    public AppodealManager AppodealManagerScript;
    public UserDataManager UserDataManagerScript;
    public ItemData ItemDataScript;
    public Share ShareScript;

    //Sprites
    public Sprite SpriteErrorMoney, SpriteAlreadyExist, SpriteNo, SpriteCheesePresent, SpriteMoneyBig;
    public Sprite SpriteBtnPress, SpriteBtnUnpress, SpriteBtn2Press, SpriteBtn2Unpress;

    #endregion

    #region Dragdrop inventiry system

    //Dragdrop
    public GameObject ItemDragDropObj;
    public RectTransform ItemDragDropTransform;
    public Image ItemDragDropImage;
    public Image ItemDragDropImageGlow;
    public Text ItemDragDropText;

    /// <summary>
    /// Id of the item being dragged in the user panel. GetIndexForDragSlot searches the stash or
    /// the inventory for a slot holding an id like this one.
    /// </summary>
    public int DragingItemId = 0;

    /// <summary>
    /// Using encoded
    /// </summary>
    private string xDragingItemCount;
    /// <summary>
    /// The count exists only in xDragingItemCount, as the encoded text of its decimal form. Each
    /// get decodes the text and parses it with Convert.ToInt32, and each set formats the value and
    /// encodes it again, so every access costs an encode or a decode. ItemCountInDragSlot,
    /// StartMaxCountDrag and the four RandomItemBonusCurrent properties use the same scheme.
    /// </summary>
    public int DragingItemCount
    {
        get { return Convert.ToInt32(B64X.Decode(xDragingItemCount)); }
        set { xDragingItemCount = B64X.Encode(value.ToString()); }
    }

    public bool IsDragingFromStash = false;
    public int DragingFromScriptIndex;

    /// <summary>
    /// Using encoded
    /// </summary>
    private string xItemCountInDragSlot;
    /// <summary>
    /// Written by GetIndexForDragSlot with the count of the slot it finds, so it reflects only the
    /// last search that found a match.
    /// </summary>
    public int ItemCountInDragSlot
    {
        get { return Convert.ToInt32(B64X.Decode(xItemCountInDragSlot)); }
        set { xItemCountInDragSlot = B64X.Encode(value.ToString()); }
    }

    public SlotInv_base.InvItemType DragingFromSlotItemType;
    public bool IsStartSelectCountInPanel = false;
    public bool IsStartSell = false;
    public bool IsStartDragDrop = false;

    public ParticleSystem PsSell;

    /// <summary>
    /// Using encoded
    /// </summary>
    private string xStartMaxCountDrag;
    public int StartMaxCountDrag
    {
        get { return Convert.ToInt32(B64X.Decode(xStartMaxCountDrag)); }
        set { xStartMaxCountDrag = B64X.Encode(value.ToString()); }
    }

    public ItemDragDrop SlotItemCountScriptsFrom;
    public ItemDragDrop SlotItemCountScriptsTo;
    public bool IsSlotItemToOtherItem = false;

    public int SlotItemCountFromForCancel;
    public int SlotItemCountToForCancel;
    public int SlotItemIdFromForCancel;
    public int SlotItemIdToForCancel;
    public int SlotItemCountStart;

    public ItemDragDrop[] SlotsStashScripts;
    public ItemDragDrop[] SlotsInvScripts;

    public ItemDragDrop SlotItemCheeses;

    /// <summary>
    /// Returns the index of the first slot whose ItemInSlotId equals dragItemId, searching the
    /// stash when isInStashSlot is set and the inventory otherwise. As a side effect it stores that
    /// slot's count in ItemCountInDragSlot. When nothing matches it returns -1 and leaves
    /// ItemCountInDragSlot unchanged. Searching for id 0 finds the first empty slot.
    /// </summary>
    public int GetIndexForDragSlot(int dragItemId, bool isInStashSlot)
    {
        int slotIndex = -1;
        if (isInStashSlot)
        {
            for(int i = 0; i < SlotsStashScripts.Count(); i++)
            {
                if(SlotsStashScripts[i].ItemInSlotId == dragItemId)
                {
                    ItemCountInDragSlot = SlotsStashScripts[i].ItemInSlotCount;
                    return i;
                }
            }
        }
        else
        {
            for (int i = 0; i < SlotsInvScripts.Count(); i++)
            {
                if (SlotsInvScripts[i].ItemInSlotId == dragItemId)
                {
                    ItemCountInDragSlot = SlotsInvScripts[i].ItemInSlotCount;
                    return i;
                }
            }
        }
        // Still -1 here, because every match returns from inside the loops.
        return slotIndex;
    }

    #endregion

    #region Parts/Slots/PsDusts/Transformears

    //Part bases
    private int partBaseCount = 0;
    /// <summary>
    /// Part bases the player drops items onto. Only the first CraftRecipeMainItem.GetPartCount of
    /// them belong to a recipe, and Start caches scripts and transforms for at most five of them.
    /// </summary>
    public GameObject[] Parts;
    public bool[] CorrectParts;
    private PartSlot_base[] _scriptPartSlots_base;
    private Transform[] _transformPartSlots_base;

    //Inv slots
    public GameObject[] InvSlots;
    public bool[] InvSlotsReady;
    private SlotInv_base[] _scriptSlotsInv_base;
    private Transform[] _transformSlotsInv_base;

    public Sprite SpriteEmptySlot;

    //Inv cooldown slots
    public GameObject[] InvCooldownSlots;
    /// <summary>
    /// Start fills this from InvCooldownSlots in order, and ReCheckAllInvForCooldownUpdate indexes
    /// it with inventory slot indexes. Cooldown slot i must therefore belong to inventory slot i.
    /// </summary>
    private SlotInv_cooldown[] _scriptSlotInv_cooldown;

    //List sprites
    public List<Sprite> BottleSpritesList;

    //Text slots inv counter
    public Text[] UIinvCounts;
    /// <summary>
    /// Set by SetCooldownById whenever a cooldown is armed, and cleared by the tick only once every
    /// counter in its final check has run out. While it is false, the tick skips all item counters.
    /// </summary>
    private bool _isExistAnyCooldown = false;

    /// <summary>
    /// Seconds left before each item can be used again. Outside training the tick lowers each one
    /// by one per unpaused second and never below zero. GetCooldownById treats zero as ready.
    /// </summary>
    public int CooldownCurrentDUST = 0;
    public int CooldownCurrentSMOKE = 0;
    public int CooldownCurrentCLARITY = 0;
    public int CooldownCurrentTANGO = 0;
    public int CooldownCurrentMANGO = 0;
    public int CooldownCurrentSALVE = 0;
    public int CooldownCurrentBOTTLE = 0;
    public int CooldownCurrentMEKANSM = 0;
    public int CooldownCurrentARCANE = 0;
    public int CooldownCurrentGUARDIAN = 0;
    public int CooldownCurrentMAGICWAND = 0;
    public int CooldownCurrentHANDOFMIDAS = 0;
    public int CooldownCurrentSKILL4 = 0;
    public int CooldownCurrentFF = 0;
    public int CooldownCurrentCHEESE = 0;

    //List all items
    public List<Item> AllItems;

    //List all recipe descriptions
    public List<ItemDesc> AllRecipesItemDesc;
    /// <summary>
    /// Seconds until the survival fill may roll the aegis again. The tick counts it down outside
    /// training. It resets to 120 after every roll, whether or not the aegis appears. DoAbortGame
    /// sets it to 0, so the next game can roll the aegis on its first board.
    /// </summary>
    public int CooldownRespawnAegis = 120;

    //Array item for slots
    public Item[] SlotItem ={ null, null, null, null, null, null, null, null, null };

    /// <summary>
    /// The nine board slot objects. SlotItem and the per-slot arrays cached in Start share their
    /// indexes, so entry i of each of them describes the same slot.
    /// </summary>
    public GameObject[] Slots;
    private Transform[] _transformSlots;
    private SpriteRenderer[] _spriteRendererSlots;
    public List<Sprite> ItemSpritesList;
    public Slot[] _scriptSlots;

    //Slot Bases
    public GameObject[] SlotBases;
    private Transform[] _transformSlotBases;
    private Animator[] _animatorsSlots;
    private Slot_base[] _scriptSlotBases;
    /// <summary>
    /// Indexes of training board slots that hold items outside the recipe.
    /// GetRandomItemsForSlotTraining fills the list and TrainingRemoveNotCorrectSlots hides the
    /// slots it names.
    /// </summary>
    private List<int> _slotNotCorrectIndexesList;

    //Main Slot
    public GameObject MainSlot_base, MainSlot;
    /// <summary>
    /// The current target item. GetRandomItemForMainSlot sets it together with its recipe in
    /// CraftRecipeMainItem.
    /// </summary>
    public Item MainItem;
    private Transform _mainSlotBaseTransform;
    public Animator MainSlotAnimator;

    //Int bool result for showing error slot
    public bool IsErrorRecipe, IsAllPartsRecipe;

    //All items list for random item
    public List<Item> ItemsCraft;
    /// <summary>
    /// Pool the target item is drawn from. Each pick is removed, and the pool is rebuilt from all
    /// craft items once fewer than 20 remain, so a target does not repeat until the rebuild.
    /// </summary>
    public List<Item> ItemsCraftReduce;
    public List<Item> ItemsSupply;
    public List<Item> ItemsSimple;
    public List<Item> ItemsRune;

    //All recipes list for random ItemsCraft or ItemCraftDeep 
    public List<CraftRecipe> CraftRecipes;
    /// <summary>
    /// Recipe for MainItem. Its GetPartCount decides how many part bases take part, and its
    /// ItemParts lists the ids the player must supply.
    /// </summary>
    public CraftRecipe CraftRecipeMainItem;

    //Some ints
    public List<int> __;

    #endregion

    #region Ps Smoke

    public ParticleSystem PsSmoke;
    private Transform _transformPsSmoke;

    /// <summary>
    /// Moves the smoke effect. It uses the transform cached in Start, so Start must have run first.
    /// </summary>
    public void MovePsSmokeToTransform(Vector3 position)
    {
        _transformPsSmoke.position = position;
    }

    #endregion

    #region Ps Dust

    public ParticleSystem PsDust;
    private Transform _transformPsDust;

    public void MovePsDustToTransform(Vector3 position)
    {
        _transformPsDust.position = position;
    }

    #endregion

    #region Other Particles

    public ParticleSystem PsHpDrop, PsMpDrop, PsHpRes, PsMpRes;

    /// <summary>
    /// Dust effects that SetPsDustsOnSlotRecipe attaches, one per recipe part found on the board,
    /// so there must be at least as many as the largest recipe's part count. Start caches up to
    /// five of their transforms.
    /// </summary>
    public ParticleSystem[] PsDusts;
    private Transform[] _transformPsDusts;

    public ParticleSystem PsMjollnir;
    public ParticleSystem PsStreakBreak;

    public ParticleSystem PsRune;
    /// <summary>
    /// Start colours for the rune effect. The survival fill uses them for rune ids 151 and 149.
    /// </summary>
    private Color colorRuneDD = new Color(0, 0.25f, 1);
    private Color colorRuneInviz = new Color(0.58f, 0.35f, 1);
    public Transform TransformPsRune;

    #endregion

    #region Game bases values

    public Transform TransformHPbarEffects;
    public Transform TransformMPbarEffects;

    public bool IsStarted;
    public bool IsDoReincAegis;
    public bool IsDusted;
    public GameObject FlyAddScoreObj;
    public Text FlyAddScoreText;
    public Text FlyAddMoneyText;
    public Animator FlyAddScoreAnimator;
    public GameObject FlyAddScoreObj2;
    public Text FlyAddScoreText2;
    public Text FlyAddMoneyText2;
    public Animator FlyAddScoreAnimator2;
    /// <summary>
    /// Seconds during which the first score popup counts as busy. DoFlyScore sets it to 3 and the
    /// tick lowers it once per unpaused second.
    /// </summary>
    private int _timerBusyAddScore = 0;
    public GameObject FlyAddScoreBountyObj;
    public Transform FlyAddScoreBountyTransform;
    public Text FlyAddMoneyBountyText;
    public ParticleSystem FlyAddMoneyBountyParticle;
    public GameObject FlyAddScoreBountyObj2;
    public Transform FlyAddScoreBountyTransform2;
    public Text FlyAddMoneyBountyText2;
    public ParticleSystem FlyAddMoneyBountyParticle2;
    public ParticleSystem HandOfMidasParticle;
    /// <summary>
    /// The same busy timer for the bounty popups, used by DoFlyScoreBounty.
    /// </summary>
    private int _timerBusyAddScoreBounty = 0;

    #endregion

    #region In-game canvases, Training and Game over

    public GameObject CanvasInGameSurvival;
    public GameObject CanvasInGameSurvival2;
    public GameObject CanvasInGameTraining;
    public GameObject GaObTopGroupSurvival;
    public GameObject GaObTopGroupTraining;
    public GameObject GaObBackbarHPMP;
    public ParticleSystem PsStreakBreakTraining;
    public ParticleSystem PsStreakGoodTraining;
    public Animator LifesAnimatorTraining;
    public GameObject GaObNameItemTraining;
    public Text NameItemTraining;
    public Animator NameItemAnimatorTraining;
    public Text DescriptionItemTraining;
    public Text DescriptionAtr1ItemTraining;
    public Text DescriptionAtr2ItemTraining;
    private RectTransform _transformDescriptionItemTraining;
    private RectTransform _transformDescriptionAtr1ItemTraining;
    private RectTransform _transformDescriptionAtr2ItemTraining;
    public Text costItemTraining;
    public Text cooldownItemTraining;
    public Text manacostItemTraining;
    public Animator PanelItemDescriptionAnimator;
    public Animator GroupCostItemDescriptionAnimator;
    public Animator GroupCooldownItemDescriptionAnimator;
    public Animator GroupManacostItemDescriptionAnimator;
    public Animator FseHasteAnimator;
    public Animator fseDDAnimator;
    public Animator ImageInvizAnimator;
    public GameObject GaObCanvasGameOver;
    public GameObject GaObPanelSurvival;
    public GameObject GaObPanelTraining;
    public Text GameOverInARowResultText;
    public Text GameOverScoreResultText;
    public Text GameOverTimeResultText;
    public Text GameOverBestScoreResultText;
    public Text GameOverBestInARowResultText;
    public Animator GameOverPanelTrainingAnimator;
    public Image[] ResultSlotsImages;
    /// <summary>
    /// Guard flags for showing and hiding the board. Each method acts once and clears the other
    /// method's flag, so shows and hides alternate. isBeginAnimHideSlots also stops the tick from
    /// raising the stick counter while the board is hidden.
    /// </summary>
    private bool isBeginAnimShowSlots;
    private bool isBeginAnimHideSlots;
    public bool IsDoUpdateParseConfig;
    public bool IsDoGetStringInfoList;
    public Animator InfoStringAnimator;

    #endregion

    #region Startup

    /// <summary>
    /// Builds the bonus table and the cached component arrays. The arrays have fixed sizes (5
    /// parts, 6 inventory and cooldown slots, 9 board slots and slot bases, 5 dusts), while the
    /// loops run over the inspector arrays, so those arrays must not be longer than these sizes.
    /// Appodeal is initialised here, and the list of wrong training slots is created last.
    /// </summary>
    private void Start()
    {
        // Bonus items for GetRandomItemBonus. Counts are drawn with Random.Range, whose upper
        // bound is excluded, so the first entry gives 15 to 39 before the streak multiplier is
        // applied.
        RandomItemBonusList = new RandomItemBonus[]
        {
            new RandomItemBonus() { BonusId = 24, BonusCountMin = 15, BonusCountMax = 40 },
            new RandomItemBonus() { BonusId = 25, BonusCountMin = 8, BonusCountMax = 22 },
            new RandomItemBonus() { BonusId = 26, BonusCountMin = 20, BonusCountMax = 64 },
            new RandomItemBonus() { BonusId = 27, BonusCountMin = 8, BonusCountMax = 22 },
            new RandomItemBonus() { BonusId = 28, BonusCountMin = 7, BonusCountMax = 18 },
            new RandomItemBonus() { BonusId = 29, BonusCountMin = 1, BonusCountMax = 2 },
            new RandomItemBonus() { BonusId = 30, BonusCountMin = 6, BonusCountMax = 16 },
            new RandomItemBonus() { BonusId = 153, BonusCountMin = 8, BonusCountMax = 26 },
        };
        _transformPsSmoke = PsSmoke.transform;
        _transformPsDust = PsDust.transform;
        _transformDescriptionItemTraining = DescriptionItemTraining.rectTransform;
        _transformDescriptionAtr1ItemTraining = DescriptionAtr1ItemTraining.rectTransform;
        _transformDescriptionAtr2ItemTraining = DescriptionAtr2ItemTraining.rectTransform;

        // Supply ids that stack in one inventory slot. GetNullOrIdenticalItemInInvInGame reuses an
        // occupied slot only for an id in this list.
        ItemsIdSupplyStacking = new List<int>(5) { 24, 25, 26, 27, 28, 31, 29, 30, 153 };

        //Getting scripts and transforms for Parts
        _scriptPartSlots_base = new PartSlot_base[5];
        _transformPartSlots_base = new Transform[5];
        for (int i = 0; i < Parts.Length; i++)
        {
            _scriptPartSlots_base[i] = Parts[i].GetComponent<PartSlot_base>();
            _transformPartSlots_base[i] = Parts[i].transform;
        }

        //Getting scripts and transforms for InvSlots
        _scriptSlotsInv_base = new SlotInv_base[6];
        _transformSlotsInv_base = new Transform[6];
        for (int i = 0; i < InvSlots.Length; i++)
        {
            _scriptSlotsInv_base[i] = InvSlots[i].GetComponent<SlotInv_base>();
            _transformSlotsInv_base[i] = InvSlots[i].transform;
        }

        //Getting scripts for InvCooldownSlots
        _scriptSlotInv_cooldown = new SlotInv_cooldown[6];

        //Getting scripts and transforms and other components for slots
        _scriptSlots = new Slot[9];
        _spriteRendererSlots = new SpriteRenderer[9];
        _mainSlotBaseTransform = MainSlot_base.transform;
        _transformSlots = new Transform[9];
        _animatorsSlots = new Animator[9];
        for (int i = 0; i < Slots.Length; i++)
        {
            _scriptSlots[i] = Slots[i].GetComponent<Slot>();
            _transformSlots[i] = Slots[i].transform;
            _spriteRendererSlots[i] = Slots[i].GetComponent<SpriteRenderer>();
            _animatorsSlots[i] = Slots[i].GetComponent<Animator>();
        }

        //Getting scripts and transforms for SlotBases
        _transformSlotBases = new Transform[9];
        _scriptSlotBases = new Slot_base[9];
        for (int i = 0; i < SlotBases.Length; i++)
        {
            _scriptSlotBases[i] = SlotBases[i].GetComponent<Slot_base>();
            _transformSlotBases[i] = SlotBases[i].transform;
        }

        //Getting scripts for InvSlotCooldowns
        for (int i = 0; i < InvCooldownSlots.Length; i++)
        {
            _scriptSlotInv_cooldown[i] = InvCooldownSlots[i].GetComponent<SlotInv_cooldown>();
        }

        //Getting transform for PsDusts
        _transformPsDusts = new Transform[5];
        for(int i = 0; i < PsDusts.Length; i++)
        {
            _transformPsDusts[i] = PsDusts[i].transform;
        }

        //Init Appodeal
        AppodealManagerScript.Init();

        //List of not correct slots
        _slotNotCorrectIndexesList = new List<int>();
    }

    #endregion

    #region Update

    /// <summary>
    /// Handles the back keys each frame. Escape or B first closes the count panel if it is open,
    /// then does nothing while the menu is moving; in a running game it resumes when paused and
    /// goes to the menu otherwise. Menu or M makes the same first two checks, but only opens the
    /// menu from an unpaused game.
    /// </summary>
    private void Update()
    {
        //Esc(Android Back) or B button
        if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.B))
        {
            if (IsStartSelectCountInPanel)
            {
                MainMenuScript.PressOnNoPanelSelectCountItemDrag();
                return;
            }

            if (MainMenuScript.IsMoved)
            {
                return;
            }

            if (IsStarted)
            {
                if (PlayerManagerScript.IsGamePaused)
                {
                    MainMenuScript.PressOnResume();
                }
                else
                {
                    MainMenuScript.PressOnGoToMenuBtn();
                }
            }
        }

        if(Input.GetKeyDown(KeyCode.Menu) || Input.GetKeyDown(KeyCode.M))
        {
            if (IsStartSelectCountInPanel)
            {
                MainMenuScript.PressOnNoPanelSelectCountItemDrag();
                return;
            }

            if (MainMenuScript.IsMoved)
            {
                return;
            }

            if (IsStarted && !PlayerManagerScript.IsGamePaused)
            {
                MainMenuScript.PressOnGoToMenuBtn();
                return;
            }
        }
    }

    #endregion

    #region Initialization methods

    /// <summary>
    /// Loads the saved inventory into the in-game slots, mapping InvSlotId1 to InvSlotId6 onto the
    /// six slots in order. A saved id of 0 or less leaves that slot as it is.
    /// </summary>
    public void InitItemsInInv()
    {
        if (UserDataManagerScript.InvSlotId1 > 0)
        {
            _scriptSlotsInv_base[0].AddItemToInv(UserDataManagerScript.InvSlotId1, UserDataManagerScript.InvSlotCount1, true);
        }
        if (UserDataManagerScript.InvSlotId2 > 0)
        {
            _scriptSlotsInv_base[1].AddItemToInv(UserDataManagerScript.InvSlotId2, UserDataManagerScript.InvSlotCount2, true);
        }
        if (UserDataManagerScript.InvSlotId3 > 0)
        {
            _scriptSlotsInv_base[2].AddItemToInv(UserDataManagerScript.InvSlotId3, UserDataManagerScript.InvSlotCount3, true);
        }
        if (UserDataManagerScript.InvSlotId4 > 0)
        {
            _scriptSlotsInv_base[3].AddItemToInv(UserDataManagerScript.InvSlotId4, UserDataManagerScript.InvSlotCount4, true);
        }
        if (UserDataManagerScript.InvSlotId5 > 0)
        {
            _scriptSlotsInv_base[4].AddItemToInv(UserDataManagerScript.InvSlotId5, UserDataManagerScript.InvSlotCount5, true);
        }
        if (UserDataManagerScript.InvSlotId6 > 0)
        {
            _scriptSlotsInv_base[5].AddItemToInv(UserDataManagerScript.InvSlotId6, UserDataManagerScript.InvSlotCount6, true);
        }
    }

    /// <summary>
    /// Sums shop value over the six stash slots and the six inventory slots. A count of 0 is
    /// counted as 1, so a single item without a count is still valued once. For example, a stash
    /// slot with 3 items costing 50 each adds 150. Both arrays must hold at least six slots.
    /// </summary>
    public int GetCostAllUserItems()
    {
        int result = 0;
        for (int i = 0; i < 6; i++)
        {
            result += (SlotsStashScripts[i].ItemInSlotCount == 0 ? 1 : SlotsStashScripts[i].ItemInSlotCount) * ItemDataScript.GetCostItemsInShop(SlotsStashScripts[i].ItemInSlotId);
            result += (SlotsInvScripts[i].ItemInSlotCount == 0 ? 1 : SlotsInvScripts[i].ItemInSlotCount) * ItemDataScript.GetCostItemsInShop(SlotsInvScripts[i].ItemInSlotId);
        }
        return result;
    }

    /// <summary>
    /// Every game slot is saved as it stands (GetIdOrCountItemInvFromGame), so a slot emptied in
    /// the game is saved as id 0.
    /// </summary>
    public void ReturnInvFromGameToUserData()
    {
        UserDataManagerScript.InvSlotId1 = GetIdOrCountItemInvFromGame(true, 0);
        UserDataManagerScript.InvSlotCount1 = GetIdOrCountItemInvFromGame(false, 0);
        UserDataManagerScript.InvSlotId2 = GetIdOrCountItemInvFromGame(true, 1);
        UserDataManagerScript.InvSlotCount2 = GetIdOrCountItemInvFromGame(false, 1);
        UserDataManagerScript.InvSlotId3 = GetIdOrCountItemInvFromGame(true, 2);
        UserDataManagerScript.InvSlotCount3 = GetIdOrCountItemInvFromGame(false, 2);
        UserDataManagerScript.InvSlotId4 = GetIdOrCountItemInvFromGame(true, 3);
        UserDataManagerScript.InvSlotCount4 = GetIdOrCountItemInvFromGame(false, 3);
        UserDataManagerScript.InvSlotId5 = GetIdOrCountItemInvFromGame(true, 4);
        UserDataManagerScript.InvSlotCount5 = GetIdOrCountItemInvFromGame(false, 4);
        UserDataManagerScript.InvSlotId6 = GetIdOrCountItemInvFromGame(true, 5);
        UserDataManagerScript.InvSlotCount6 = GetIdOrCountItemInvFromGame(false, 5);

        // Called only after all twelve fields are written, so the saved inventory is updated as a
        // whole.
        UserDataManagerScript.UpdateInvItems();
    }

    /// <summary>
    /// Copies the user panel's stash and inventory into UserDataManagerScript without saving them.
    /// Counts pass through IfStick, so slots holding id 11 or 150 are stored with count 0.
    /// </summary>
    public void UpdateItemsInUserData()
    {
        UserDataManagerScript.StashSlotId1 = SlotsStashScripts[0].ItemInSlotId;
        UserDataManagerScript.StashSlotCount1 = IfStick(SlotsStashScripts[0].ItemInSlotId, SlotsStashScripts[0].ItemInSlotCount);
        UserDataManagerScript.StashSlotId2 = SlotsStashScripts[1].ItemInSlotId;
        UserDataManagerScript.StashSlotCount2 = IfStick(SlotsStashScripts[1].ItemInSlotId, SlotsStashScripts[1].ItemInSlotCount);
        UserDataManagerScript.StashSlotId3 = SlotsStashScripts[2].ItemInSlotId;
        UserDataManagerScript.StashSlotCount3 = IfStick(SlotsStashScripts[2].ItemInSlotId, SlotsStashScripts[2].ItemInSlotCount);
        UserDataManagerScript.StashSlotId4 = SlotsStashScripts[3].ItemInSlotId;
        UserDataManagerScript.StashSlotCount4 = IfStick(SlotsStashScripts[3].ItemInSlotId, SlotsStashScripts[3].ItemInSlotCount);
        UserDataManagerScript.StashSlotId5 = SlotsStashScripts[4].ItemInSlotId;
        UserDataManagerScript.StashSlotCount5 = IfStick(SlotsStashScripts[4].ItemInSlotId, SlotsStashScripts[4].ItemInSlotCount);
        UserDataManagerScript.StashSlotId6 = SlotsStashScripts[5].ItemInSlotId;
        UserDataManagerScript.StashSlotCount6 = IfStick(SlotsStashScripts[5].ItemInSlotId, SlotsStashScripts[5].ItemInSlotCount);

        UserDataManagerScript.InvSlotId1 = SlotsInvScripts[0].ItemInSlotId;
        UserDataManagerScript.InvSlotCount1 = IfStick(SlotsInvScripts[0].ItemInSlotId, SlotsInvScripts[0].ItemInSlotCount);
        UserDataManagerScript.InvSlotId2 = SlotsInvScripts[1].ItemInSlotId;
        UserDataManagerScript.InvSlotCount2 = IfStick(SlotsInvScripts[1].ItemInSlotId, SlotsInvScripts[1].ItemInSlotCount);
        UserDataManagerScript.InvSlotId3 = SlotsInvScripts[2].ItemInSlotId;
        UserDataManagerScript.InvSlotCount3 = IfStick(SlotsInvScripts[2].ItemInSlotId, SlotsInvScripts[2].ItemInSlotCount);
        UserDataManagerScript.InvSlotId4 = SlotsInvScripts[3].ItemInSlotId;
        UserDataManagerScript.InvSlotCount4 = IfStick(SlotsInvScripts[3].ItemInSlotId, SlotsInvScripts[3].ItemInSlotCount);
        UserDataManagerScript.InvSlotId5 = SlotsInvScripts[4].ItemInSlotId;
        UserDataManagerScript.InvSlotCount5 = IfStick(SlotsInvScripts[4].ItemInSlotId, SlotsInvScripts[4].ItemInSlotCount);
        UserDataManagerScript.InvSlotId6 = SlotsInvScripts[5].ItemInSlotId;
        UserDataManagerScript.InvSlotCount6 = IfStick(SlotsInvScripts[5].ItemInSlotId, SlotsInvScripts[5].ItemInSlotCount);
    }

    /// <summary>
    /// Returns 0 as the count for ids 11 and 150 and the given count for any other id. For example,
    /// (150, 7) gives 0 and (26, 7) gives 7.
    /// </summary>
    private int IfStick(int idItem, int count)
    {
        return (idItem == 11 || idItem == 150) ? 0 : count;
    }

    public void BeginStart()
    {
        // Starts a game after one second. InvokeBeginStart then builds the board, sets IsStarted
        // and begins the once-a-second tick in InvokeTimeGameAdd.
        Invoke("InvokeBeginStart", 1f);
    }

    private void InvokeBeginStart()
    {
        RecreatingAllSlots();
        IsStarted = true;
        // The tick starts at once and repeats every second until DoAbortGame cancels it.
        InvokeRepeating("InvokeTimeGameAdd", 0f, 1f);
    }

    /// <summary>
    /// Per-second game clock. While the game is unpaused it adds one second of game time and lowers
    /// the popup busy timers. Outside training it also lowers the aegis timer, lowers every item
    /// cooldown while any is armed, and raises the stick counter while the board is not hiding.
    /// Paused seconds are skipped entirely, so cooldowns do not run during a pause.
    /// </summary>
    private void InvokeTimeGameAdd()
    {
        if (!PlayerManagerScript.IsGamePaused)
        {
            PlayerManagerScript.GameTime++;

            if (_timerBusyAddScore > 0)
            {
                _timerBusyAddScore--;
            }
            if (_timerBusyAddScoreBounty > 0)
            {
                _timerBusyAddScoreBounty--;
            }

            if (!PlayerManagerScript.IsTraining)
            {
                //Aegis
                if(CooldownRespawnAegis > 0)
                {
                    CooldownRespawnAegis--;
                }
                else
                {
                    CooldownRespawnAegis = 0;
                }

                // All counters are lowered in one pass and stop at zero. The flag is cleared only
                // when the check below finds every counter run out.
                if (_isExistAnyCooldown)
                {
                    if (CooldownCurrentDUST > 0)
                    {
                        CooldownCurrentDUST--;
                    }
                    else
                    {
                        CooldownCurrentDUST = 0;
                    }

                    if (CooldownCurrentSMOKE > 0)
                    {
                        CooldownCurrentSMOKE--;
                    }
                    else
                    {
                        CooldownCurrentSMOKE = 0;
                    }

                    if (CooldownCurrentCLARITY > 0)
                    {
                        CooldownCurrentCLARITY--;
                    }
                    else
                    {
                        CooldownCurrentCLARITY = 0;
                    }

                    if (CooldownCurrentTANGO > 0)
                    {
                        CooldownCurrentTANGO--;
                    }
                    else
                    {
                        CooldownCurrentTANGO = 0;
                    }

                    if (CooldownCurrentMANGO > 0)
                    {
                        CooldownCurrentMANGO--;
                    }
                    else
                    {
                        CooldownCurrentMANGO = 0;
                    }

                    if (CooldownCurrentSALVE > 0)
                    {
                        CooldownCurrentSALVE--;
                    }
                    else
                    {
                        CooldownCurrentSALVE = 0;
                    }

                    if (CooldownCurrentBOTTLE > 0)
                    {
                        CooldownCurrentBOTTLE--;
                    }
                    else
                    {
                        CooldownCurrentBOTTLE = 0;
                    }

                    if (CooldownCurrentMEKANSM > 0)
                    {
                        CooldownCurrentMEKANSM--;
                    }
                    else
                    {
                        CooldownCurrentMEKANSM = 0;
                    }

                    if (CooldownCurrentARCANE > 0)
                    {
                        CooldownCurrentARCANE--;
                    }
                    else
                    {
                        CooldownCurrentARCANE = 0;
                    }

                    if (CooldownCurrentGUARDIAN > 0)
                    {
                        CooldownCurrentGUARDIAN--;
                    }
                    else
                    {
                        CooldownCurrentGUARDIAN = 0;
                    }

                    if (CooldownCurrentMAGICWAND > 0)
                    {
                        CooldownCurrentMAGICWAND--;
                    }
                    else
                    {
                        CooldownCurrentMAGICWAND = 0;
                    }

                    if (CooldownCurrentHANDOFMIDAS > 0)
                    {
                        CooldownCurrentHANDOFMIDAS--;
                    }
                    else
                    {
                        CooldownCurrentHANDOFMIDAS = 0;
                    }

                    // Unlike the other counters, the skill counter also drives its button. The
                    // remaining seconds are shown while it counts, and the text, the fill and the
                    // view value are cleared once it reaches zero.
                    if (CooldownCurrentSKILL4 > 0)
                    {
                        CooldownCurrentSKILL4--;
                        MainMenuScript.BtnSkill4CooldownText.text = CooldownCurrentSKILL4.ToString();
                    }
                    else
                    {
                        MainMenuScript.BtnSkill4CooldownText.text = null;
                        MainMenuScript.BtnSkill4CooldownImage.fillAmount = 0f;
                        PlayerManagerScript.CooldownCurrentSKILL4view = 0f;
                        CooldownCurrentSKILL4 = 0;
                    }

                    if (CooldownCurrentCHEESE > 0)
                    {
                        CooldownCurrentCHEESE--;
                    }
                    else
                    {
                        //Reset cheese cooldown bar value
                        MainMenuScript.BtnCheeseCooldownImage.fillAmount = 0f;
                        PlayerManagerScript.CooldownCurrentCHEESEview = 0f;
                        CooldownCurrentCHEESE = 0;
                    }
                    if (CooldownCurrentFF > 0)
                    {
                        CooldownCurrentFF--;
                    }
                    else
                    {
                        CooldownCurrentFF = 0;
                    }

                    // This is the only place the flag turns false; SetCooldownById turns it back
                    // on.
                    if (CooldownCurrentDUST <= 0 &&
                        CooldownCurrentSMOKE <= 0 &&
                        CooldownCurrentCLARITY <= 0 &&
                        CooldownCurrentTANGO <= 0 &&
                        CooldownCurrentFF <= 0 &&
                        CooldownCurrentCHEESE <= 0 &&
                        CooldownCurrentMANGO <= 0 &&
                        CooldownCurrentSALVE <= 0 &&
                        CooldownCurrentBOTTLE <= 0 &&
                        CooldownCurrentMEKANSM <= 0 &&
                        CooldownCurrentARCANE <= 0 &&
                        CooldownCurrentGUARDIAN <= 0 &&
                        CooldownCurrentMAGICWAND <= 0 &&
                        CooldownCurrentHANDOFMIDAS <= 0 &&
                        CooldownCurrentSKILL4 < 0)
                    {
                        _isExistAnyCooldown = false;
                    }
                }

                //Add random value for stick/rune
                if (!isBeginAnimHideSlots)
                {
                    // Counts seconds of active play since the last good craft. AllPartSlotsIsGood
                    // turns a larger value into a smaller chance of adding a stick point.
                    _randomForAddPointStick++;
                }
            }
        }
    }

    /// <summary>
    /// Clears the item id in every inventory slot holding id 137 and leaves the slot's other state
    /// to SlotInv_base.
    /// </summary>
    public void DeleteAEGISfromInv()
    {
        for (int i = 0; i < _scriptSlotsInv_base.Length; i++)
        {
            if (_scriptSlotsInv_base[i].ItemIdInInv == 137)
            {
                _scriptSlotsInv_base[i].ItemIdInInv = 0;
            }
        }
    }

    /// <summary>
    /// Acts only after a dust use, when IsDusted has been set by SetCooldownById for id 25. First
    /// every dust effect is parked off-screen at small scale and every board slot drops all its
    /// children. Then each board slot whose item id is still in the remaining recipe list gets the
    /// next dust effect attached and played. Removing a matched id pairs duplicates one for one:
    /// for recipe ids [5, 5, 9] and three board slots holding id 5, only the first two get dust.
    /// </summary>
    public void SetPsDustsOnSlotRecipe()
    {
        if (IsDusted)
        {
            for (int i = 0; i < PsDusts.Length; i++)
            {
                _transformPsDusts[i].position = new Vector3(-100, -100, 100);
                _transformPsDusts[i].localScale = new Vector3(0.6f, 0.6f, 0.6f);
            }

            for (int i = 0; i < _transformSlots.Length; i++)
            {
                _transformSlots[i].DetachChildren();
            }

            //New variables
            int posIndex = 0;
            List<int> ids = CraftRecipeMainItem.ItemParts.Select(x => x.Id).ToList();

            //Find on Slots
            for (int i = 0; i < _scriptSlots.Length; i++)
            {
                // Expects every board slot to hold an item, as it does after a survival or
                // training fill.
                if (ids.Exists(x => x == SlotItem[i].Id))
                {
                    _transformPsDusts[posIndex].position = _transformSlots[i].position;
                    _transformPsDusts[posIndex].parent = _transformSlots[i];
                    _transformPsDusts[posIndex].localScale = new Vector3(1, 1, 1);
                    PsDusts[posIndex].Play();
                    posIndex++;
                    ids.Remove(SlotItem[i].Id);
                }
            }
        }
    }

    /// <summary>
    /// Detaches every child from the board slots, stops every dust effect and clears IsDusted, so
    /// no dust plays on the next show until dust is used again.
    /// </summary>
    public void SetPsDustsOffSlotRecipe()
    {
        for (int i = 0; i < _transformSlots.Length; i++)
        {
            _transformSlots[i].DetachChildren();
        }
        for (int i = 0; i < PsDusts.Length; i++)
        {
            PsDusts[i].Stop();
        }
        IsDusted = false;
    }

    /// <summary>
    /// Starts the cooldown animation on each inventory slot whose item has time left and no
    /// animation running. It passes both the remaining and the full length, so the animation can
    /// begin part-way through. Items without a case here get no inventory animation.
    /// </summary>
    public void ReCheckAllInvForCooldownUpdate()
    {
        for (int i = 0; i < _scriptSlotsInv_base.Length; i++)
        {
            switch (_scriptSlotsInv_base[i].ItemIdInInv)
            {
                case 25: // DUST
                    if (CooldownCurrentDUST > 0 && !_scriptSlotInv_cooldown[i].IsInvokedAnimation)
                    {
                        _scriptSlotInv_cooldown[i].BeginCooldownAnim(CooldownCurrentDUST, CooldownDefaultDUST);
                    }
                    break;
                case 27: // SMOKE
                    if (CooldownCurrentSMOKE > 0 && !_scriptSlotInv_cooldown[i].IsInvokedAnimation)
                    {
                        _scriptSlotInv_cooldown[i].BeginCooldownAnim(CooldownCurrentSMOKE, CooldownDefaultSMOKE);
                    }
                    break;
                case 24: // CLARITY
                    if (CooldownCurrentCLARITY > 0 && !_scriptSlotInv_cooldown[i].IsInvokedAnimation)
                    {
                        _scriptSlotInv_cooldown[i].BeginCooldownAnim(CooldownCurrentCLARITY, CooldownDefaultCLARITY);
                    }
                    break;
                case 26: // TANGO
                    if (CooldownCurrentTANGO > 0 && !_scriptSlotInv_cooldown[i].IsInvokedAnimation)
                    {
                        _scriptSlotInv_cooldown[i].BeginCooldownAnim(CooldownCurrentTANGO, CooldownDefaultTANGO);
                    }
                    break;
                case 29: // CHEESE
                    if (CooldownCurrentCHEESE > 0 && !_scriptSlotInv_cooldown[i].IsInvokedAnimation)
                    {
                        _scriptSlotInv_cooldown[i].BeginCooldownAnim(CooldownCurrentCHEESE, CooldownDefaultCHEESE);
                    }
                    break;
                case 30: // MANGO
                    if (CooldownCurrentMANGO > 0 && !_scriptSlotInv_cooldown[i].IsInvokedAnimation)
                    {
                        _scriptSlotInv_cooldown[i].BeginCooldownAnim(CooldownCurrentMANGO, CooldownDefaultMANGO);
                    }
                    break;
                case 28: // SALVE
                    if (CooldownCurrentSALVE > 0 && !_scriptSlotInv_cooldown[i].IsInvokedAnimation)
                    {
                        _scriptSlotInv_cooldown[i].BeginCooldownAnim(CooldownCurrentSALVE, CooldownDefaultSALVE);
                    }
                    break;
                case 143: // BOTTLE
                    if (CooldownCurrentBOTTLE > 0 && !_scriptSlotInv_cooldown[i].IsInvokedAnimation)
                    {
                        _scriptSlotInv_cooldown[i].BeginCooldownAnim(CooldownCurrentBOTTLE, CooldownDefaultBOTTLE);
                    }
                    break;
                case 69: // MEKANSM
                    if (CooldownCurrentMEKANSM > 0 && !_scriptSlotInv_cooldown[i].IsInvokedAnimation)
                    {
                        _scriptSlotInv_cooldown[i].BeginCooldownAnim(CooldownCurrentMEKANSM, CooldownDefaultMEKANSM);
                    }
                    break;
                case 70: // ARCANE
                    if (CooldownCurrentARCANE > 0 && !_scriptSlotInv_cooldown[i].IsInvokedAnimation)
                    {
                        _scriptSlotInv_cooldown[i].BeginCooldownAnim(CooldownCurrentARCANE, CooldownDefaultARCANE);
                    }
                    break;
                case 71: // GUARDIAN
                    if (CooldownCurrentGUARDIAN > 0 && !_scriptSlotInv_cooldown[i].IsInvokedAnimation)
                    {
                        _scriptSlotInv_cooldown[i].BeginCooldownAnim(CooldownCurrentGUARDIAN, CooldownDefaultGUARDIAN);
                    }
                    break;
                case 150: // MAGICWAND
                    if (CooldownCurrentMAGICWAND > 0 && !_scriptSlotInv_cooldown[i].IsInvokedAnimation)
                    {
                        _scriptSlotInv_cooldown[i].BeginCooldownAnim(CooldownCurrentMAGICWAND, CooldownDefaultMAGICWAND);
                    }
                    break;
                case 80: // HANDOFMIDAS
                    if (CooldownCurrentHANDOFMIDAS > 0 && !_scriptSlotInv_cooldown[i].IsInvokedAnimation)
                    {
                        _scriptSlotInv_cooldown[i].BeginCooldownAnim(CooldownCurrentHANDOFMIDAS, CooldownDefaultHANDOFMIDAS);
                    }
                    break;
                case 153: // FF
                    if (CooldownCurrentFF > 0 && !_scriptSlotInv_cooldown[i].IsInvokedAnimation)
                    {
                        _scriptSlotInv_cooldown[i].BeginCooldownAnim(CooldownCurrentFF, CooldownDefaultFF);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Arms the cooldown for an item id at its full length. Dust also sets IsDusted; cheese and
    /// skill id 777 also feed their view values, and the skill text shows the full length at once.
    /// The any-cooldown flag is set even for ids without a case, and the inventory animations are
    /// refreshed last.
    /// </summary>
    public void SetCooldownById(int idItem)
    {
        switch (idItem)
        {
            case 25: // DUST
                CooldownCurrentDUST = CooldownDefaultDUST;
                IsDusted = true;
                break;
            case 27: // SMOKE
                CooldownCurrentSMOKE = CooldownDefaultSMOKE;
                break;
            case 24: // CLARITY
                CooldownCurrentCLARITY = CooldownDefaultCLARITY;
                break;
            case 26: // TANGO
                CooldownCurrentTANGO = CooldownDefaultTANGO;
                break;
            case 28: // SALVE
                CooldownCurrentSALVE = CooldownDefaultSALVE;
                break;
            case 29: // CHEESE
                CooldownCurrentCHEESE = CooldownDefaultCHEESE;
                PlayerManagerScript.CooldownCurrentCHEESEview = CooldownDefaultCHEESE;
                break;
            case 30: // MANGO
                CooldownCurrentMANGO = CooldownDefaultMANGO;
                break;
            case 143: // BOTTLE
                CooldownCurrentBOTTLE = CooldownDefaultBOTTLE;
                break;
            case 69: // MEKANSM
                CooldownCurrentMEKANSM = CooldownDefaultMEKANSM;
                break;
            case 70: // ARCANE
                CooldownCurrentARCANE = CooldownDefaultARCANE;
                break;
            case 71: // GUARDIAN
                CooldownCurrentGUARDIAN = CooldownDefaultGUARDIAN;
                break;
            case 150: // MAGICWAND
                CooldownCurrentMAGICWAND = CooldownDefaultMAGICWAND;
                break;
            case 80: // HANDOFMIDAS
                CooldownCurrentHANDOFMIDAS = CooldownDefaultHANDOFMIDAS;
                break;
            case 777: //Skill4 TALENT
                CooldownCurrentSKILL4 = CooldownDefaultSKILL4;
                // power slider
                MainMenuScript.BtnSkill4CooldownText.text = CooldownDefaultSKILL4.ToString();
                PlayerManagerScript.CooldownCurrentSKILL4view = CooldownDefaultSKILL4;
                break;
            case 153: // FF
                CooldownCurrentFF = CooldownDefaultFF;
                break;
        }
        _isExistAnyCooldown = true;
        ReCheckAllInvForCooldownUpdate();
    }

    /// <summary>
    /// Returns true when the item's counter has reached zero, meaning the item is ready. Ids
    /// without a case return false.
    /// </summary>
    public bool GetCooldownById(int idItem)
    {
        bool isCooldownZero = false;
        switch (idItem)
        {
            case 25: // DUST
                isCooldownZero = CooldownCurrentDUST <= 0;
                break;
            case 27: // SMOKE
                isCooldownZero = CooldownCurrentSMOKE <= 0;
                break;
            case 24: // CLARITY
                isCooldownZero = CooldownCurrentCLARITY <= 0;
                break;
            case 26: // TANGO
                isCooldownZero = CooldownCurrentTANGO <= 0;
                break;
            case 28: // SALVE
                isCooldownZero = CooldownCurrentSALVE <= 0;
                break;
            case 29: // CHEESE
                isCooldownZero = CooldownCurrentCHEESE <= 0;
                break;
            case 30: // MANGO
                isCooldownZero = CooldownCurrentMANGO <= 0;
                break;
            case 143: // BOTTLE
                isCooldownZero = CooldownCurrentBOTTLE <= 0;
                break;
            case 69: // MEKANSM
                isCooldownZero = CooldownCurrentMEKANSM <= 0;
                break;
            case 70: // ARCANE
                isCooldownZero = CooldownCurrentARCANE <= 0;
                break;
            case 71: // GUARDIAN
                isCooldownZero = CooldownCurrentGUARDIAN <= 0;
                break;
            case 150: // MAGICWAND
                isCooldownZero = CooldownCurrentMAGICWAND <= 0;
                break;
            case 80: // HANDOFMIDAS
                isCooldownZero = CooldownCurrentHANDOFMIDAS <= 0;
                break;
            case 777: //Skill4 TALENT
                isCooldownZero = CooldownCurrentSKILL4 <= 0;
                break;
            case 153: // FF
                isCooldownZero = CooldownCurrentFF <= 0;
                break;
        }
        return isCooldownZero;
    }



    #endregion

    #region Methods In-Game

    //Called in all scenes for RecreateAll
    public static event EventController.MethodContainer OnRecreateNewSlotsEvent;

    /// <summary>
    /// Builds a new board, in an order that matters. The target and recipe are picked first,
    /// because partBaseCount, the hide step and the fill depend on them. The part bases are emptied
    /// and the sort orders reset before the fill. OnRecreateNewSlotsEvent is raised last so
    /// listeners see the new board. Survival can force the target through idItemMain; training
    /// always picks at random and starts its timer one second later.
    /// </summary>
    public void RecreatingAllSlots(int idItemMain = 0)
    {
        if (!PlayerManagerScript.IsTraining)
        {
            GetRandomItemForMainSlot(idItemMain);
            for (int i = 0; i < Parts.Length; i++)
            {
                _scriptPartSlots_base[i].SlotInPart = null;
                _scriptPartSlots_base[i].ItemIdInPart = 0;
            }
            DeleteAllSortOrder();
            SetPositionForMovePartBasesOnMainBase();
            GetRandomItemsForSlotSurvival();
            OnRecreateNewSlotsEvent();
        }
        else
        {
            GetRandomItemForMainSlot();
            for (int i = 0; i < Parts.Length; i++)
            {
                _scriptPartSlots_base[i].SlotInPart = null;
                _scriptPartSlots_base[i].ItemIdInPart = 0;
            }
            DeleteAllSortOrder();
            SetPositionForMovePartBasesOnMainBase();
            GetRandomItemsForSlotTraining();
            OnRecreateNewSlotsEvent();
            Invoke("InvokeStartTimerTraining", 1f);
        }
    }

    /// <summary>
    /// Runs one second after a training board is built and starts the player manager's training
    /// timer.
    /// </summary>
    private void InvokeStartTimerTraining()
    {
        PlayerManagerScript.NewTimerTraining();
    }

    /// <summary>
    /// Spreads the first partBaseCount part bases evenly around x = 0 at height 0.2, half a unit
    /// apart; with 3 parts they go to -0.5, 0 and 0.5. It then places dust on recipe items and
    /// plays the show animations.
    /// </summary>
    public void SetDefaultPositionForMovePartBases(/*Show slots from hide*/)
    {
        // A second show is ignored until a hide clears the flag.
        if (!isBeginAnimShowSlots)
        {
            isBeginAnimHideSlots = false;
            float posX = -0.25f * (partBaseCount - 1);
            for (int i = 0; i < partBaseCount; i++)
            {
                _scriptPartSlots_base[i].EndPositionForMove = new Vector3(posX, 0.2f);
                _scriptPartSlots_base[i].IsDoMove = true;
                _scriptPartSlots_base[i].IsInverseMove = false;
                posX += 0.5f;
            }
            SetPsDustsOnSlotRecipe();
            ShowAnimSlots();
            isBeginAnimShowSlots = true;
        }
    }

    /// <summary>
    /// Sends every part base, not only the recipe's, to the main base and plays the hide
    /// animations. The guard makes a second hide before the next show do nothing.
    /// </summary>
    public void SetPositionForMovePartBasesOnMainBase(/*Hide slots from show*/)
    {
        if (!isBeginAnimHideSlots)
        {
            isBeginAnimShowSlots = false;
            for (int i = 0; i < Parts.Length; i++)
            {
                _scriptPartSlots_base[i].EndPositionForMove = _mainSlotBaseTransform.position;
                _scriptPartSlots_base[i].IsDoMove = true;
                _scriptPartSlots_base[i].IsInverseMove = false;
            }
            HideAnimSlots();
            isBeginAnimHideSlots = true;
        }
    }

    public void SetFreezeForPartBases(bool isFreeze = true)
    {
        for (int i = 0; i < Parts.Length; i++)
        {
            _scriptPartSlots_base[i].IsFreeze = isFreeze;
        }
    }

    /// <summary>
    /// True when any board slot is still moving to the inventory. It checks all nine slots without
    /// stopping early.
    /// </summary>
    public bool CheckSlotsIsMoveToInv()
    {
        bool isMove = false;
        for (int i = 0; i < Slots.Length; i++)
        {
            if (_scriptSlots[i].Status == Slot.StatusPosition.MoveToInv)
            {
                isMove = true;
            }
        }
        return isMove;
    }
    /// <summary>
    /// Checks the first GetPartCount part bases against the recipe as a multiset: each match
    /// removes one copy of the id, so a recipe needing two of an id needs two bases holding it. In
    /// a Pt recipe a base holding id 4 or 6 is also accepted, and one copy of that id is removed if
    /// present. The first failure ends the check. The result is also stored in IsErrorRecipe.
    /// </summary>
    public bool CheckCraftPartsCorrectIsGood()
    {
        bool isCorrect = true;
        List<int> ids = CraftRecipeMainItem.ItemParts.Select(x => x.Id).ToList();

        //For Pt recipe...................................
        if (CraftRecipeMainItem.IsPt)
        {
            for (int i = 0; i < CraftRecipeMainItem.GetPartCount; i++)
            {
                if (ids.Exists(x => x == _scriptPartSlots_base[i].ItemIdInPart))
                {
                    ids.Remove(_scriptPartSlots_base[i].ItemIdInPart);
                }
                //If 1 or 2 stick
                else if (_scriptPartSlots_base[i].ItemIdInPart == 4 || _scriptPartSlots_base[i].ItemIdInPart == 6)
                {
                    //Remove first stick
                    ids.Remove(_scriptPartSlots_base[i].ItemIdInPart);
                }
                else
                {
                    isCorrect = false;
                    break;
                }
            }
        }
        //For Simple recipe...................................
        else
        {
            for (int i = 0; i < CraftRecipeMainItem.GetPartCount; i++)
            {
                if (ids.Exists(x => x == _scriptPartSlots_base[i].ItemIdInPart))
                {
                    ids.Remove(_scriptPartSlots_base[i].ItemIdInPart);
                }
                else
                {
                    isCorrect = false;
                    break;
                }
            }
        }
        IsErrorRecipe = isCorrect;
        return isCorrect;
    }

    /// <summary>
    /// Returns the first recipe part base with no slot in it, or null when all are taken. When
    /// slotInPart is given, it is assigned to that base before returning, so two calls that pass
    /// objects never receive the same base.
    /// </summary>
    public GameObject GetNullPart(GameObject slotInPart = null)
    {
        for (int i = 0; i < CraftRecipeMainItem.GetPartCount; i++)
        {
            if (_scriptPartSlots_base[i].SlotInPart == null)
            {
                if (slotInPart != null)
                {
                    _scriptPartSlots_base[i].SlotInPart = slotInPart;
                }
                return Parts[i];
            }
        }

        return null;
    }

    /// <summary>
    /// True when every recipe part base holds a nonzero item id; the result is also stored in
    /// IsAllPartsRecipe. A recipe with zero parts yields true.
    /// </summary>
    public bool GetNullPartAlreadyId()
    {
        bool isAllPartsExist = true;
        for (int i = 0; i < CraftRecipeMainItem.GetPartCount; i++)
        {
            if (_scriptPartSlots_base[i].ItemIdInPart == 0)
            {
                isAllPartsExist = false;
                break;
            }
        }
        IsAllPartsRecipe = isAllPartsExist;
        return isAllPartsExist;
    }

    /// <summary>
    /// True when the number of part bases with a nonzero MovedInPartItemId equals the recipe's part
    /// count. All part bases are counted, not only the recipe's.
    /// </summary>
    public bool SlowDegenForLastPart(int lastId)
    {
        bool isSlow = true;
        int currentParts = _scriptPartSlots_base.Count(x => x.MovedInPartItemId != 0);

        if (CraftRecipeMainItem.GetPartCount != currentParts)
        {
            isSlow = false;
        }

        return isSlow;
    }

    /// <summary>
    /// Finds an inventory slot for an item picked up in game, scanning from the last slot to the
    /// first. A stackable id already in a slot returns that slot at once. Otherwise the scan
    /// returns the empty slot it saw last, which is the lowest empty index. Example: with slots 0
    /// and 3 empty and slot 4 holding tango (26), id 26 gives slot 4 and an id that does not stack
    /// gives slot 0. A full inventory gives null.
    /// </summary>
    public GameObject GetNullOrIdenticalItemInInvInGame (int itemIdSlot)
    {
        GameObject retObject = null;
        for (int i = InvSlots.Count() - 1; i >= 0; i--)
        {
            if (_scriptSlotsInv_base[i].InvItem == null)
            {
                retObject = InvSlots[i];
            }
            else if (_scriptSlotsInv_base[i].InvItem.Id == 0)
            {
                retObject = InvSlots[i];
            }
            else if (ItemsIdSupplyStacking.Exists(x => x == itemIdSlot) && _scriptSlotsInv_base[i].InvItem.Id == itemIdSlot)
            {
                return InvSlots[i];
            }
        }

        return retObject;
    }

    /// <summary>
    /// Returns the lowest-index inventory slot holding a bottle (id 143), since the backward scan
    /// keeps overwriting its result, or null when there is none.
    /// </summary>
    public GameObject GetBottleInInv()
    {
        GameObject retObject = null;
        for (int i = InvSlots.Count() - 1; i >= 0; i--)
        {
            if(_scriptSlotsInv_base[i].InvItem != null)
            {
                if(_scriptSlotsInv_base[i].InvItem.Id == 143)
                {
                    retObject = InvSlots[i];
                }
            }
        }
        return retObject;
    }

    /// <summary>
    /// True when any inventory bottle has not been flagged as moved to an inventory slot.
    /// </summary>
    public bool GetIsBottleInInv()
    {
        bool retBool = false;
        for (int i = InvSlots.Count() - 1; i >= 0; i--)
        {
            if (_scriptSlotsInv_base[i].InvItem != null)
            {
                if (_scriptSlotsInv_base[i].InvItem.Id == 143 && !_scriptSlotsInv_base[i].IsBottleMovedToSlotInv)
                {
                    retBool = true;
                }
            }
        }
        return retBool;
    }

    /// <summary>
    /// Resets the shared counter and every board slot's sorting order to 0. AddSortOrder then gives
    /// each slot it is called for a higher order than the one before, so the slot touched last
    /// draws on top.
    /// </summary>
    public void DeleteAllSortOrder()
    {
        maxSortingOrder = 0;
        for (int i = 0; i < _spriteRendererSlots.Length; i++)
        {
            _spriteRendererSlots[i].sortingOrder = 0;
        }
    }

    public void AddSortOrder(int indexSlot)
    {
        maxSortingOrder++;
        _spriteRendererSlots[indexSlot].sortingOrder = maxSortingOrder;
    }

    /// <summary>
    /// Upper bounds for Random.Range(1, n) rolls, whose upper bound is excluded. The fill methods
    /// show the chances that follow from them.
    /// </summary>
    public const int RandomForSupplyCountChance = 20;
    public const int RandomForOtherSlotsIsCraftChance = 4;
    public const int RandomForDeepRecipeCraftChance = 3;

    public const int RandomForAegisCountChance = 27;
    public const int RandomForBottleChance = 22;
    public const int RandomForRuneChance = 17;

    //Only for survival
    public void GetRandomItemsForSlotSurvival()
    {
        //Turn off all ps dusts
        for (int i = 0; i < _transformPsDusts.Length; i++)
        {
            // Parks every dust effect off-screen; dust is placed again only when the board is
            // shown.
            _transformPsDusts[i].position = new Vector3(-100, -100, 100);
        }

        //New variables
        int randomIndex = 0, countSupply = 0;
        // Clear for new fill
        System.Array.Clear(SlotItem, 0, 9);
        // Free board indexes. Each placement removes its index, so no two items share a slot.
        // Items are placed in this order: recipe parts, supply items, bottle, rune, aegis, item
        // 56, and finally fillers for whatever indexes remain.
        List<int> slotItemList = new List<int> { 0, 1, 2, 3, 4, 5, 6, 7, 8 };

        //Find non recept components for slots and IS PT recept
        if (CraftRecipeMainItem.IsPt)
        {
            for (int i = 0; i < CraftRecipeMainItem.GetPartCount; i++)
            {
                // Gives 2 or 4. In a Pt recipe the third part (i == 2) is replaced by the simple
                // item with that id instead of the recipe's own third part.
                int randomForPt = UnityEngine.Random.Range(1, 3) * 2;
                //Random Index in list
                randomIndex = UnityEngine.Random.Range(0, slotItemList.Count);

                if (i == 2)
                {
                    SlotItem[slotItemList[randomIndex]] = ItemsSimple.Find(x => x.Id == randomForPt);
                }
                else
                {
                    SlotItem[slotItemList[randomIndex]] = CraftRecipeMainItem.ItemParts[i];
                }
                slotItemList.Remove(slotItemList[randomIndex]);
            }
        }
        //For non Pt item
        else
        {
            for (int i = 0; i < CraftRecipeMainItem.GetPartCount; i++)
            {
                randomIndex = UnityEngine.Random.Range(0, slotItemList.Count);
                SlotItem[slotItemList[randomIndex]] = CraftRecipeMainItem.ItemParts[i];
                slotItemList.Remove(slotItemList[randomIndex]);
            }
        }

        //Random count supply
        countSupply = 0;
        // Range(1, 20) gives 1 to 19. A roll of 1 adds two supply items and a roll of 2 or 3 adds
        // one, so two appear with chance 1 in 19 and one appears with chance 2 in 19.
        int randomForSupply = UnityEngine.Random.Range(1, RandomForSupplyCountChance);
        if (randomForSupply < 4)
        {
            if (randomForSupply == 1)
            {
                countSupply += 2;
            }
            else
            {
                countSupply += 1;
            }
        }
        // Getting and add added supply items
        for (int i = 0; i < countSupply; i++)
        {
            randomIndex = UnityEngine.Random.Range(0, slotItemList.Count - 1);
            SlotItem[slotItemList[randomIndex]] = ItemsSupply[UnityEngine.Random.Range(0, ItemsSupply.Count)];
            slotItemList.Remove(slotItemList[randomIndex]);
        }

        //Random Bottle
        if (!IsExistBottleInStash)
        {
            // Rolls 1 to 21, and a 1 or 2 places the bottle: a 2 in 21 chance, tried only when no
            // bottle is in the stash.
            int randomForBottle = UnityEngine.Random.Range(1, RandomForBottleChance);
            if (randomForBottle < 3)
            {
                randomIndex = UnityEngine.Random.Range(0, slotItemList.Count - 1);
                SlotItem[slotItemList[randomIndex]] = AllItems.Find(x => x.Type == ItemType.Bottle);
                slotItemList.Remove(slotItemList[randomIndex]);
            }
        }

        //RANDOM ITEM RUNE
        int randomForRune = UnityEngine.Random.Range(1, RandomForRuneChance);
        // Rolls 1 to 16, and a 1 or 2 places a rune: a 1 in 8 chance. The rune effect takes a
        // colour by rune id and starts emitting after 1 / PlayerSpeed seconds, so faster play
        // shows it sooner.
        if (randomForRune < 3)
        {
            randomIndex = UnityEngine.Random.Range(0, slotItemList.Count);
            Item runeItem = ItemsRune[UnityEngine.Random.Range(0, ItemsRune.Count)];
            SlotItem[slotItemList[randomIndex]] = runeItem;
            switch (runeItem.Id)
            {
                case 145:
                    PsRune.startColor = Color.yellow;
                    break;
                case 147:
                    PsRune.startColor = Color.red;
                    break;
                case 149:
                    PsRune.startColor = colorRuneInviz;
                    break;
                case 151:
                    PsRune.startColor = colorRuneDD;
                    break;
                case 152:
                    PsRune.startColor = Color.green;
                    break;
            }
            Invoke("InvokeRunePsShow", 1 / PlayerManagerScript.PlayerSpeed);
            // The rune effect is moved to the chosen slot base before that index leaves the free
            // list; InvokeRunePsShow later turns its emission on.
            TransformPsRune.localPosition = _transformSlotBases[slotItemList[randomIndex]].position;
            slotItemList.Remove(slotItemList[randomIndex]);
        }

        //Only for AEGIS CooldownRespawnAegis = 120
        if (PlayerManagerScript.TimeHavingAegis <= 0 && CooldownRespawnAegis <= 0)
        {
            //Random Aegis
            int randomForAegis = UnityEngine.Random.Range(1, RandomForAegisCountChance);
            // Rolls 1 to 26, and 1 to 3 places the aegis: a 3 in 26 chance. The roll happens only
            // when the player holds no aegis and the respawn timer has run out, and the timer
            // restarts at 120 after the roll either way.
            if (randomForAegis < 4)
            {
                randomIndex = UnityEngine.Random.Range(0, slotItemList.Count);
                SlotItem[slotItemList[randomIndex]] = AllItems.Find(x => x.Type == ItemType.Aegis);
                slotItemList.Remove(slotItemList[randomIndex]);
            }
            CooldownRespawnAegis = 120;
        }

        //Essence Aura(56) Random
        if (!CraftRecipeMainItem.ItemParts.Exists(x => x.Id == 56))
        {
            // Adds item 56 with a 1 in 3 chance when the recipe does not already use it.
            if ((UnityEngine.Random.Range(0, 3)) == 2)
            {
                randomIndex = UnityEngine.Random.Range(0, slotItemList.Count);
                SlotItem[slotItemList[randomIndex]] = AllItems.Find(x => x.Id == 56);
                slotItemList.Remove(slotItemList[randomIndex]);
            }
        }

        //Filling empty slots
        foreach (int slotIndex in slotItemList)
        {
            // Each remaining slot gets, with a 1 in 3 chance, a craft item other than the target;
            // otherwise it gets a simple item.
            if (UnityEngine.Random.Range(1, 4) == 1)
            {
                List<Item> ItemsCraftExidedMain = ItemsCraft.Where(x => x.Id != MainItem.Id).ToList();
                SlotItem[slotIndex] = ItemsCraftExidedMain[UnityEngine.Random.Range(0, ItemsCraft.Count() - 1)];
            }
            else
            {
                SlotItem[slotIndex] = ItemsSimple[UnityEngine.Random.Range(0, ItemsSimple.Count())];
            }
        }
    }

    /// <summary>
    /// Builds the training board. It places the recipe parts, maybe item 56, and fillers, and
    /// records each non-recipe slot index in _slotNotCorrectIndexesList so that
    /// TrainingRemoveNotCorrectSlots can hide them. No supply item, bottle, rune or aegis appears
    /// in training.
    /// </summary>
    public void GetRandomItemsForSlotTraining()
    {
        //New variables
        int randomIndex = 0;
        // Clear for new fill
        System.Array.Clear(SlotItem, 0, 9);
        _slotNotCorrectIndexesList.Clear();
        List<int> slotItemList = new List<int> { 0, 1, 2, 3, 4, 5, 6, 7, 8 };

        for (int i = 0; i < CraftRecipeMainItem.GetPartCount; i++)
        {
            //Random index in list
            randomIndex = UnityEngine.Random.Range(0, slotItemList.Count - 1);
            SlotItem[slotItemList[randomIndex]] = CraftRecipeMainItem.ItemParts[i];
            slotItemList.Remove(slotItemList[randomIndex]);
        }

        //Essence Aura(56) Random
        if (!CraftRecipeMainItem.ItemParts.Exists(x => x.Id == 56))
        {
            if ((UnityEngine.Random.Range(0, 3)) == 2)
            {
                randomIndex = UnityEngine.Random.Range(0, slotItemList.Count - 1);
                SlotItem[slotItemList[randomIndex]] = AllItems.Find(x => x.Id == 56);
                // Records the slot index, as the filling loop below does, so training can hide it.
                _slotNotCorrectIndexesList.Add(slotItemList[randomIndex]);
                slotItemList.Remove(slotItemList[randomIndex]);
            }
        }

        //Filling empty slots
        foreach (int slotIndex in slotItemList)
        {
            if (UnityEngine.Random.Range(1, 4) == 1)
            {
                List<Item> ItemsCraftExidedMain = ItemsCraft.Where(x => x.Id != MainItem.Id).ToList();
                SlotItem[slotIndex] = ItemsCraftExidedMain[UnityEngine.Random.Range(0, ItemsCraft.Count() - 1)];
                _slotNotCorrectIndexesList.Add(slotIndex);
            }
            else
            {
                SlotItem[slotIndex] = ItemsSimple[UnityEngine.Random.Range(0, ItemsSimple.Count())];
                _slotNotCorrectIndexesList.Add(slotIndex);
            }
        }
    }

    /// <summary>
    /// Picks the target. With idItemMain 0 a random pool entry is used; otherwise the pool entry
    /// with that id is used, so that id must still be in the pool. Item 122 keeps its particle
    /// effect playing. With a 1 in 2 chance a deep recipe is looked up; if none exists or the roll
    /// fails, the first recipe for the item is used. partBaseCount follows the chosen recipe, and
    /// the target then leaves the pool.
    /// </summary>
    public void GetRandomItemForMainSlot(int idItemMain = 0)
    {
        Debug.Log(ItemsCraftReduce.Count);
        if (ItemsCraftReduce.Count < 20)
        {
            ItemsCraftReduce = AllItems.FindAll(x => x.Type == ItemType.Craft);
        }

        int randomIndex = 0;
        if (idItemMain == 0)
        {
            randomIndex = UnityEngine.Random.Range(0, ItemsCraftReduce.Count());
        }
        else
        {
            randomIndex = ItemsCraftReduce.IndexOf(ItemsCraftReduce.Find(x => x.Id == idItemMain));
        }

        MainItem = ItemsCraftReduce[randomIndex];
        if (MainItem.Id == 122)
        {
            if (PsMjollnir.isStopped)
            {
                PsMjollnir.Play();
            }
        }
        else if (PsMjollnir.isPlaying)
        {
            PsMjollnir.Stop();
        }
        Debug.Log(MainItem.Name);
        CraftRecipe newCraftRecipe = null;
        if (UnityEngine.Random.Range(1, 3) == 1)
        {
            newCraftRecipe = CraftRecipes.Find(x => x.ItemResult == MainItem && x.IsDeepRecipe);
        }
        CraftRecipeMainItem = newCraftRecipe ?? CraftRecipes.Find(x => x.ItemResult == MainItem);

        partBaseCount = CraftRecipeMainItem.GetPartCount;
        ItemsCraftReduce.Remove(MainItem);
    }

    public Item GetItemByIdFromAll(int id)
    {
        return AllItems.Find(x => x.Id == id);
    }

    public void ClickMainSlot()
    {
    }

    /// <summary>
    /// Handles a successful craft. Besides sound and score it rolls for a stick point: Range(0,
    /// counter) &lt;= 2 always succeeds for a counter up to 3, but for a counter of 30 it succeeds
    /// only 3 times in 30. Slow crafts and earlier failures therefore lower the chance, and the
    /// counter then restarts. Survival raises streak and score; training counts the craft only if
    /// its timer still had time left. The board is rebuilt, and the moved-in ids are cleared
    /// afterwards.
    /// </summary>
    public void AllPartSlotsIsGood()
    {
        SoundsPlayScript.AudiogoodCraft.Play();
        PlayerManagerScript.IsRegenMPbeforeRecreate = true;

        PlayerManagerScript.AddDifficultyLevel();

        if (UnityEngine.Random.Range(0, _randomForAddPointStick) <= 2)
        {
            AddPointToStickInInv();
        }
        _randomForAddPointStick = 0;

        if (!PlayerManagerScript.IsTraining)
        {
            PlayerManagerScript.Streak++;
            PlayerManagerScript.Created++;

            PlayerManagerScript.CheckAndStopSmoke();

            PlayerManagerScript.DoAddToScore();
        }
        else if (PlayerManagerScript.TimerTrainingCurrent > 0)
        {
            PlayerManagerScript.Created++;
            PlayerManagerScript.AbortTimerTraining();
            PsStreakGoodTraining.Play();
        }
        // Cleared before the rebuild so the hide plays the usual animation; after Hand of Midas
        // the flag is still set when its own rebuild hides the board.
        MainSlotAnimator.SetBool("isHandOfMidas", false);

        //Recreating new slots
        RecreatingAllSlots();
        foreach (PartSlot_base part in _scriptPartSlots_base)
        {
            part.MovedInPartItemId = 0;
        }
    }

    /// <summary>
    /// Handles a failed craft. It adds 10 to the stick counter, breaking the streak, and in
    /// survival starts score removal; in training it only counts an error.
    /// </summary>
    public void AllPartSlotsIsBad()
    {
        SoundsPlayScript.AudiobadCraft.Play();
        _randomForAddPointStick += 10;

        PlayerManagerScript.Streak = -1;

        if (!PlayerManagerScript.IsTraining)
        {
            PlayerManagerScript.SetDefaultRemoveScore();
            PlayerManagerScript.IsDoRemoveScore = true;
            PlayerManagerScript.IsDoSlowDegen = false;
            
            if(PlayerManagerScript.Streak <= 0)
            {
                PsStreakBreak.Play();
            }
        }
        else
        {
            PlayerManagerScript.TrainingErrors++;
        }
    }

    /// <summary>
    /// Ends a game and resets state for the next one: player values, popups, sort orders,
    /// particles, part bases, board and inventory slots, every cooldown, the aegis timers, the
    /// skill button and the tick. AllRecipesItemDesc is also cleared, so in training it must be
    /// filled again before the next ShowAnimSlots.
    /// </summary>
    public void DoAbortGame()
    {
        IsDusted = false;
        PlayerManagerScript.AbortTimerTraining();
        PlayerManagerScript.ClearDifficultyLevel();
        PlayerManagerScript.CurrentScore = 0;
        PlayerManagerScript.Streak = -1;
        PlayerManagerScript.PlayerSpeed = 1f;
        PlayerManagerScript.CurrentMoney = 0;
        PlayerManagerScript.CurrentScore = 0;
        FlyAddScoreObj.SetActive(false);
        FlyAddScoreObj2.SetActive(false);
        FlyAddScoreBountyObj.SetActive(false);
        FlyAddScoreBountyObj2.SetActive(false);
        PlayerManagerScript.PassiveItemHP = 0;
        PlayerManagerScript.PassiveItemMP = 0;
        PlayerManagerScript.PassiveItemRegenHP = 0;
        PlayerManagerScript.PassiveItemSpeed = 0;

        DeleteAllSortOrder();
        PsRune.emissionRate = 0;

        foreach (SlotInv_cooldown slot in _scriptSlotInv_cooldown)
        {
            slot.ClearCooldownAnim();
        }

        PsSmoke.gameObject.SetActive(false);
        PsDust.gameObject.SetActive(false);
        PsMjollnir.gameObject.SetActive(false);

        // Clears IsDusted and detaches the dust before the part bases and slots are reset.
        SetPsDustsOffSlotRecipe();

        //Do reset slotparts and partsbases
        for (int i = 0; i < Parts.Length; i++)
        {
            _scriptPartSlots_base[i].SlotInPart = null;
            _scriptPartSlots_base[i].ItemIdInPart = 0;
        }
        // Also plays the hide animations and sets the hide guard, so the next
        // SetDefaultPositionForMovePartBases can show the board again.
        SetPositionForMovePartBasesOnMainBase();

        //Do reset slots
        foreach (Slot slot in _scriptSlots)
        {
            slot.SetSlotNull();
        }
        MainSlot.GetComponent<SpriteRenderer>().sprite = null;

        //Do reset slotsInv
        foreach (SlotInv_base slot in _scriptSlotsInv_base)
        {
            slot.SetSlotInvNull();
        }

        PlayerManagerScript.RemoveAllPlayerEffect();

        GaObNameItemTraining.SetActive(false);

        CooldownCurrentBOTTLE = 0;
        CooldownCurrentCLARITY = 0;
        CooldownCurrentDUST = 0;
        CooldownCurrentSALVE = 0;
        CooldownCurrentSMOKE = 0;
        CooldownCurrentTANGO = 0;
        CooldownRespawnAegis = 0;
        CooldownCurrentMEKANSM = 0;
        CooldownCurrentARCANE = 0;
        CooldownCurrentGUARDIAN = 0;
        CooldownCurrentMAGICWAND = 0;
        CooldownCurrentHANDOFMIDAS = 0;
        CooldownCurrentSKILL4 = 0;
        CooldownCurrentMANGO = 0;
        CooldownCurrentFF = 0;
        CooldownCurrentCHEESE = 0;
        // The aegis timer stops with the game, as after a revival.
        PlayerManagerScript.TimeHavingAegis = 0;
        PlayerManagerScript.CancelInvoke("UpdateAegisTimer");

        //Power Slider
        MainMenuScript.BtnSkill4CooldownText.text = null;
        MainMenuScript.BtnSkill4CooldownImage.fillAmount = 0;

        ImageInvizAnimator.SetBool("isShow", false);

        PlayerManagerScript.GameTime = 0;
        // Stops the once-a-second tick started in InvokeBeginStart; BeginStart must run again to
        // restart it.
        CancelInvoke("InvokeTimeGameAdd");
        if (AllRecipesItemDesc != null)
        {
            AllRecipesItemDesc.Clear();
        }

        SoundsPlayScript.CurrentMusicStatusInGame = SoundsPlay.MusicStatus.Menu;
    }

    #endregion

    #region Animations Showing/Hideing/MovingToInv/MovingToPart , Methods for Training

    /// <summary>
    /// Returns every board slot animator to its shown state. In training it also fills the
    /// description panel for MainItem from AllRecipesItemDesc, which must hold an entry for that
    /// item. The cost, cooldown and manacost groups are unhidden only when their value is nonzero.
    /// </summary>
    public void ShowAnimSlots(/*Start when show objects*/)
    {
        MainSlotAnimator.Play("MainSlotShow");
        MainSlotAnimator.SetBool("isHide", false);

        SoundsPlayScript.AudioRecreatingSlots.Play();

        for (int i = 0; i < _animatorsSlots.Length; i++)
        {
            _animatorsSlots[i].Play("SlotShow");
            _animatorsSlots[i].SetBool("isHide", false);
            _animatorsSlots[i].SetBool("isPart", false);
            _animatorsSlots[i].SetBool("isInv", false);
        }

        #region For Training start

        if (PlayerManagerScript.IsTraining)
        {
            ItemDesc newItemDesc = AllRecipesItemDesc.Find(x => x.ItemId == MainItem.Id);

            NameItemTraining.text = MainItem.Name;
            NameItemTraining.color = newItemDesc.ColorName;

            if (newItemDesc.Cost == 0)
            {
                costItemTraining.text = null;
            }
            else
            {
                costItemTraining.text = newItemDesc.Cost.ToString();
                GroupCostItemDescriptionAnimator.SetBool("isHide", false);
            }

            if (newItemDesc.Cooldown == 0)
            {
                cooldownItemTraining.text = null;
            }
            else
            {
                cooldownItemTraining.text = newItemDesc.Cooldown.ToString();
                GroupCooldownItemDescriptionAnimator.SetBool("isHide", false);
            }

            if (newItemDesc.Manacost == 0)
            {
                manacostItemTraining.text = null;
            }
            else
            {
                manacostItemTraining.text = newItemDesc.Manacost.ToString();
                GroupManacostItemDescriptionAnimator.SetBool("isHide", false);
            }

            string[] descTexts = new string[]
            {
                newItemDesc.DescriptionMainText,
                newItemDesc.DescriptionBonuses,
                newItemDesc.DescriptionBonusesGray
            };

            DescriptionItemTraining.text = descTexts[0];

            PanelItemDescriptionAnimator.SetBool("isHide", false);
            // Heights depend on which texts exist. With no main text, the main text gets height 0
            // and both attribute columns become 318 tall. Otherwise the columns are 141 tall and
            // the main text is 178, or 286.8 when both attribute texts are empty.
            if (descTexts[0] == string.Empty)
            {
                _transformDescriptionItemTraining.sizeDelta = new Vector2(_transformDescriptionItemTraining.sizeDelta.x, 0);
                _transformDescriptionAtr1ItemTraining.sizeDelta = new Vector2(_transformDescriptionAtr1ItemTraining.sizeDelta.x, 318);
                _transformDescriptionAtr2ItemTraining.sizeDelta = new Vector2(_transformDescriptionAtr2ItemTraining.sizeDelta.x, 318);
            }
            else
            {
                _transformDescriptionAtr1ItemTraining.sizeDelta = new Vector2(_transformDescriptionAtr1ItemTraining.sizeDelta.x, 141);
                _transformDescriptionAtr2ItemTraining.sizeDelta = new Vector2(_transformDescriptionAtr2ItemTraining.sizeDelta.x, 141);
                _transformDescriptionItemTraining.sizeDelta = new Vector2(_transformDescriptionItemTraining.sizeDelta.x, descTexts[1] == string.Empty && descTexts[2] == string.Empty ? 286.8f : 178f);
            }
            // Column widths: a lone attribute text takes the full 828, and when both are present
            // they share 330 and 500. An empty column gets width 0 and null text.
            if (descTexts[1] == string.Empty)
            {
                _transformDescriptionAtr1ItemTraining.sizeDelta = new Vector2(0, _transformDescriptionAtr1ItemTraining.sizeDelta.y);
                _transformDescriptionAtr2ItemTraining.sizeDelta = new Vector2(828f, _transformDescriptionAtr2ItemTraining.sizeDelta.y);
                DescriptionAtr1ItemTraining.text = null;
            }
            else
            {
                _transformDescriptionAtr1ItemTraining.sizeDelta = new Vector2(descTexts[2] == string.Empty ? 828f : 330f, _transformDescriptionAtr1ItemTraining.sizeDelta.y);
                DescriptionAtr1ItemTraining.text = descTexts[1];
            }
            if (descTexts[2] == string.Empty)
            {
                _transformDescriptionAtr1ItemTraining.sizeDelta = new Vector2(828f, _transformDescriptionAtr1ItemTraining.sizeDelta.y);
                _transformDescriptionAtr2ItemTraining.sizeDelta = new Vector2(0, _transformDescriptionAtr2ItemTraining.sizeDelta.y);
                DescriptionAtr2ItemTraining.text = null;
            }
            else
            {
                _transformDescriptionAtr2ItemTraining.sizeDelta = new Vector2(descTexts[1] == string.Empty ? 828f : 500, _transformDescriptionAtr1ItemTraining.sizeDelta.y);
                DescriptionAtr2ItemTraining.text = descTexts[2];
            }
            // With neither manacost nor cooldown the main text widens to 828.33 and shifts left;
            // otherwise it is 726 wide.
            if (newItemDesc.Manacost == 0 && newItemDesc.Cooldown == 0)
            {
                _transformDescriptionItemTraining.sizeDelta = new Vector2(828.33f, _transformDescriptionItemTraining.sizeDelta.y);
                _transformDescriptionItemTraining.anchoredPosition = new Vector2(514.75f, _transformDescriptionItemTraining.anchoredPosition.y);
            }
            else
            {
                _transformDescriptionItemTraining.sizeDelta = new Vector2(726f, _transformDescriptionItemTraining.sizeDelta.y);
                _transformDescriptionItemTraining.anchoredPosition = new Vector2(453.35f, _transformDescriptionItemTraining.anchoredPosition.y);
            }
            GaObNameItemTraining.SetActive(true);

            NameItemAnimatorTraining.SetBool("isHide", false);
            NameItemAnimatorTraining.Play("NameItemText_show");
        }

        #endregion
    }

    /// <summary>
    /// Replaces the three description texts after a language change without redoing the layout done
    /// in ShowAnimSlots.
    /// </summary>
    public void UpdateItemDescriptionLanguage()
    {
        ItemDesc newItemDesc = AllRecipesItemDesc.Find(x => x.ItemId == MainItem.Id);

        string[] descTexts = new string[]
        {
            newItemDesc.DescriptionMainText,
            newItemDesc.DescriptionBonuses,
            newItemDesc.DescriptionBonusesGray
        };

        DescriptionItemTraining.text = descTexts[0];
        DescriptionAtr1ItemTraining.text = descTexts[1];
        DescriptionAtr2ItemTraining.text = descTexts[2];
    }

    /// <summary>
    /// Plays the main slot hide, using the Hand of Midas variant when that flag is set, and stops
    /// rune emission. It hides every board slot except those sitting in a part or being recreated,
    /// so placed parts stay visible. In training it also hides the name and description groups.
    /// </summary>
    public void HideAnimSlots(/*Start when hide objects*/)
    {
        if (MainSlotAnimator.GetBool("isHandOfMidas"))
        {
            MainSlotAnimator.Play("MainSlotHideHand");
        }
        else
        {
            MainSlotAnimator.Play("MainSlotHide");
        }
        MainSlotAnimator.SetBool("isHide", true);

        //Stop rune Ps
        PsRune.emissionRate = 0;

        for (int i = 0; i < Slots.Length; i++)
        {
            //For no hide animation of what stay InPart
            if (_scriptSlots[i].Status != Slot.StatusPosition.InPart && _scriptSlots[i].Status != Slot.StatusPosition.Recreating)
            {
                _animatorsSlots[i].Play("SlotHide");
                _animatorsSlots[i].SetBool("isHide", true);
            }
        }

        #region For Training start

        if (PlayerManagerScript.IsTraining)
        {
            NameItemAnimatorTraining.SetBool("isHide", true);
            NameItemAnimatorTraining.Play("NameItemText_hide");

            GroupCostItemDescriptionAnimator.SetBool("isHide", true);
            GroupCooldownItemDescriptionAnimator.SetBool("isHide", true);
            GroupManacostItemDescriptionAnimator.SetBool("isHide", true);

            PanelItemDescriptionAnimator.SetBool("isHide", true);
        }

        #endregion
    }

    /// <summary>
    /// Each of these animation helpers sets the animator bool that matches the state it plays, so
    /// later transitions start from that state.
    /// </summary>
    public void AnimMoveToInvSlots(int indexSlot)
    {
        _animatorsSlots[indexSlot].Play("SlotToInv");
        _animatorsSlots[indexSlot].SetBool("isInv", true);
    }

    public void AnimMoveToPartSlots(int indexSlot)
    {
        _animatorsSlots[indexSlot].Play("SlotToPart");
        _animatorsSlots[indexSlot].SetBool("isPart", true);
    }

    public void AnimMoveFromPartSlots(int indexSlot)
    {
        _animatorsSlots[indexSlot].Play("SlotFromPart");
        _animatorsSlots[indexSlot].SetBool("isPart", false);
    }

    #endregion

    #region Another methods (get values...)

    /// <summary>
    /// Sums a falling series over the first mango stack found from the last slot, where each mango
    /// adds 0.75 times the previous one. Two mangos give (1 + 0.75) / 20 = 0.0875. With no mango
    /// the result is 0.
    /// </summary>
    public float GetRegenMangoInInv()
    {
        int countItem = 0;
        float value = 0f;
        for (int i = InvSlots.Count() - 1; i >= 0; i--)
        {
            if (_scriptSlotsInv_base[i].InvItem != null)
            {
                if (_scriptSlotsInv_base[i].InvItem.Id == 30)
                {
                    countItem += _scriptSlotsInv_base[i].CountItem;
                    float part = 1f;
                    for(int c = 0; c < countItem; c++)
                    {
                        value += part;
                        part *= 0.75f;
                    }
                    return value / 20;
                }
            }
        }
        return 0f;
    }

    /// <summary>
    /// Returns the item count of the highest-index slot holding id 153, one point per item, or 0
    /// when there is none.
    /// </summary>
    public int GetBonusScoreFromFFInInv()
    {
        for (int i = InvSlots.Count() - 1; i >= 0; i--)
        {
            if (_scriptSlotsInv_base[i].InvItem != null)
            {
                if (_scriptSlotsInv_base[i].InvItem.Id == 153)
                {
                    return _scriptSlotsInv_base[i].CountItem * 1;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// True when any stash slot holds a bottle (id 143). The scan stops at the first one found.
    /// </summary>
    public bool CheckExistBottleInStash()
    {
        bool isExistBottle = false;
        for (int i = 0; i < SlotsStashScripts.Count(); i++)
        {
            if (SlotsStashScripts[i].ItemInSlotId == 143)
            {
                isExistBottle = true;
                break;
            }
        }
        return isExistBottle;
    }

    #endregion

    #region Invokes

    /// <summary>
    /// Invoked by the survival fill after a rune is placed. The rate stays 4 until a hide or an
    /// abort sets it back to 0.
    /// </summary>
    public void InvokeRunePsShow()
    {
        PsRune.emissionRate = 4;
    }

    #endregion

    #region Hand of Midas Method

    /// <summary>
    /// Acts only in a running, unpaused game. It gives 190 money and (10 + 0.5 * difficulty) * 350
    /// score, truncated; difficulty 4 gives 12 * 350 = 4200. The isHandOfMidas flag makes the
    /// following hide use its own animation, and the next good craft clears it. The board is then
    /// rebuilt as after a good craft, but streak and stick counter are left alone.
    /// </summary>
    public void UseHandOfMidas()
    {
        if (IsStarted && !PlayerManagerScript.IsGamePaused) 
        {
            MainSlotAnimator.SetBool("isHandOfMidas", true);

            int handOfMidasScore = (int)((10 + 0.5f * PlayerManagerScript.DifficultyLevel) * 350);

            PlayerManagerScript.CurrentMoney += 190;
            PlayerManagerScript.CurrentScore += handOfMidasScore;

            DoFlyScore(handOfMidasScore.ToString(), "190", Color.white);

            SoundsPlayScript.AudiogoodHandOfMidas.Play();
            //Regen MP and recreate
            PlayerManagerScript.IsRegenMPbeforeRecreate = true;

            HandOfMidasParticle.Play();

            RecreatingAllSlots();
            foreach (PartSlot_base part in _scriptPartSlots_base)
            {
                part.MovedInPartItemId = 0;
            }
        }
    }

    #endregion

    #region AddPointToStickInInv

    /// <summary>
    /// Adds one to the first inventory slot holding id 11 with fewer than 10, or id 150 with fewer
    /// than 17. Full stacks are passed over, and only one slot is raised per call.
    /// </summary>
    public void AddPointToStickInInv()
    {
        for (int i = 0; i < _scriptSlotsInv_base.Length; i++)
        {
            if (_scriptSlotsInv_base[i].ItemIdInInv == 11 && _scriptSlotsInv_base[i].CountItem < 10)
            {
                _scriptSlotsInv_base[i].CountItem += 1;
                break;
            }
            else if (_scriptSlotsInv_base[i].ItemIdInInv == 150 && _scriptSlotsInv_base[i].CountItem < 17)
            {
                _scriptSlotsInv_base[i].CountItem += 1;
                break;
            }
        }
    }

    #endregion

    #region RemoveNotCorrectSlot for Training

    /// <summary>
    /// Runs the same multiset check as CheckCraftPartsCorrectIsGood, but sends wrong parts back to
    /// their board slot instead of failing. A Pt recipe sends back only the first wrong part; a
    /// simple recipe sends back every wrong part.
    /// </summary>
    private void CheckPartsIsCorrectAndMoveWrongToBase()
    {
        List<int> ids = CraftRecipeMainItem.ItemParts.Select(x => x.Id).ToList();

        //For Pt recipe...................................
        if (CraftRecipeMainItem.IsPt)
        {
            for (int i = 0; i < CraftRecipeMainItem.GetPartCount; i++)
            {
                if (ids.Exists(x => x == _scriptPartSlots_base[i].ItemIdInPart))
                {
                    ids.Remove(_scriptPartSlots_base[i].ItemIdInPart);
                }
                //If 1 or 2 stick
                else if (_scriptPartSlots_base[i].ItemIdInPart == 4 || _scriptPartSlots_base[i].ItemIdInPart == 6)
                {
                    //Remove first stick
                    ids.Remove(_scriptPartSlots_base[i].ItemIdInPart);
                }
                else
                {
                    _scriptPartSlots_base[i].DoBackSlotToBaseIfWrong();
                    break;
                }
            }
        }
        //For Simple recipe...................................
        else
        {
            for (int i = 0; i < CraftRecipeMainItem.GetPartCount; i++)
            {
                if (ids.Exists(x => x == _scriptPartSlots_base[i].ItemIdInPart))
                {
                    ids.Remove(_scriptPartSlots_base[i].ItemIdInPart);
                }
                else
                {
                    _scriptPartSlots_base[i].DoBackSlotToBaseIfWrong();
                }
            }
        }
    }

    /// <summary>
    /// Training help: returns wrong parts to the board, then hides the recorded non-recipe board
    /// slots when more than one was recorded.
    /// </summary>
    public void TrainingRemoveNotCorrectSlots()
    {
        CheckPartsIsCorrectAndMoveWrongToBase();
        if (_slotNotCorrectIndexesList.Count > 1)
        {
            for (int i = 0; i < _slotNotCorrectIndexesList.Count; i++)
            {
                _scriptSlots[_slotNotCorrectIndexesList[i]].IsHide = true;
                _animatorsSlots[_slotNotCorrectIndexesList[i]].Play("SlotHide");
                _animatorsSlots[_slotNotCorrectIndexesList[i]].SetBool("isHide", true);
            }
        }
    }

    #endregion

    #region DoFlys Methods

    /// <summary>
    /// Shows a bounty popup at a world position, alternating between two popups. The first is used
    /// when it is free and then marks itself busy for 3 game seconds. A call during that time uses
    /// the second popup and frees the first, so a third quick call reuses the first.
    /// </summary>
    public void DoFlyScoreBounty(Vector3 position, string textMoney)
    {
        if (_timerBusyAddScoreBounty > 0)
        {
            FlyAddScoreBountyObj2.SetActive(false);
            FlyAddMoneyBountyText2.text = textMoney;
            FlyAddScoreBountyTransform2.position = position;

            SoundsPlayScript.Audiocoins.Play();

            FlyAddScoreBountyObj2.SetActive(true);
            FlyAddMoneyBountyParticle2.Play();
            _timerBusyAddScoreBounty = 0;
        }
        else
        {
            FlyAddScoreBountyObj.SetActive(false);
            FlyAddMoneyBountyText.text = textMoney;
            FlyAddScoreBountyTransform.position = position;

            SoundsPlayScript.Audiocoins.Play();

            FlyAddScoreBountyObj.SetActive(true);
            FlyAddMoneyBountyParticle.Play();
            _timerBusyAddScoreBounty = 3;
        }
    }

    /// <summary>
    /// Uses the same two-popup scheme as DoFlyScoreBounty for the score and money texts, tinting
    /// the score text with the given colour.
    /// </summary>
    public void DoFlyScore(string textScore, string textMoney, Color color = default(Color))
    {
      
        if (_timerBusyAddScore > 0)
        {
            FlyAddScoreObj2.SetActive(false);
            FlyAddScoreText2.text = textScore;
            FlyAddMoneyText2.text = textMoney;
            FlyAddScoreText2.color = color;
            FlyAddScoreObj2.SetActive(true);
            _timerBusyAddScore = 0;
        }
        else
        {
            FlyAddScoreObj.SetActive(false);
            FlyAddScoreText.text = textScore;
            FlyAddMoneyText.text = textMoney;
            FlyAddScoreText.color = color;
            FlyAddScoreObj.SetActive(true);
            _timerBusyAddScore = 3;
        }
    }

    #endregion

    #region Random Item Bonus

    /// <summary>
    /// One entry of the bonus table: an item id and the range for its count, with the maximum
    /// excluded by Random.Range.
    /// </summary>
    public class RandomItemBonus
    {
        public int BonusId;
        public int BonusCountMin;
        public int BonusCountMax;
    }

    public RandomItemBonus[] RandomItemBonusList;

    /// <summary>
    /// Using encoded
    /// </summary>
    private string xRandomItemBonusCurrentId;
    public int RandomItemBonusCurrentId
    {
        get { return Convert.ToInt32(B64X.Decode(xRandomItemBonusCurrentId)); }
        set { xRandomItemBonusCurrentId = B64X.Encode(value.ToString()); }
    }

    private string xRandomItemBonusCurrentCount;
    public int RandomItemBonusCurrentCount
    {
        get { return Convert.ToInt32(B64X.Decode(xRandomItemBonusCurrentCount)); }
        set { xRandomItemBonusCurrentCount = B64X.Encode(value.ToString()); }
    }

    private string xRandomItemBonusCurrentBonusMoney;
    public int RandomItemBonusCurrentBonusMoney
    {
        get { return Convert.ToInt32(B64X.Decode(xRandomItemBonusCurrentBonusMoney)); }
        set { xRandomItemBonusCurrentBonusMoney = B64X.Encode(value.ToString()); }
    }

    private string xRandomItemBonusCurrentMoreForAds;
    public int RandomItemBonusCurrentMoreForAds
    {
        get { return Convert.ToInt32(B64X.Decode(xRandomItemBonusCurrentMoreForAds)); }
        set { xRandomItemBonusCurrentMoreForAds = B64X.Encode(value.ToString()); }
    }

    public bool IsDayRandomItemBonus;
    public ItemDragDrop RandomItemBonusDragDropForAdd;

    /// <summary>
    /// Rolls a daily or ad bonus and shows it, leaving the result in the encoded properties. Id -1
    /// means money, with the amount in both Count and BonusMoney; any other Id is the item, with
    /// Count as its amount. The streak multiplier is 1 + 0.05 per counted day for a daily bonus, or
    /// per counted bonus for an ad bonus.
    /// </summary>
    public void GetRandomItemBonus(bool isDayBonusItem = false, bool isNewUser = false)
    {
        IsDayRandomItemBonus = isDayBonusItem;

        RandomItemBonusCurrentBonusMoney = 0;
        // Cleared first so that no value from the previous roll survives a branch that does not
        // set it.
        RandomItemBonusCurrentId = 0;
        RandomItemBonusCurrentCount = 0;
        RandomItemBonusCurrentMoreForAds = 0;
        RandomItemBonus randomItemBonusCurrent = RandomItemBonusList[UnityEngine.Random.Range(0, RandomItemBonusList.Length)];

        // Entry 29 is one item at a 1 in 2 chance outside the daily bonus. Otherwise it becomes
        // money of 500 to 1490 in steps of 10, with no streak multiplier.
        if (randomItemBonusCurrent.BonusId == 29)
        {
            if (!isDayBonusItem && UnityEngine.Random.Range(0, 2) == 1)
            {
                RandomItemBonusCurrentId = randomItemBonusCurrent.BonusId;
                RandomItemBonusCurrentCount = 1;
                MainMenuScript.MessageShowBonusItemCountV = RandomItemBonusCurrentCount;
                MainMenuScript.MessageShowBonusItemCountText.text = RandomItemBonusCurrentCount.ToString();
            }
            else
            {
                RandomItemBonusCurrentId = -1;
                RandomItemBonusCurrentCount = UnityEngine.Random.Range(50, 150) * 10;
                MainMenuScript.MessageShowBonusItemCountV = RandomItemBonusCurrentCount;
                MainMenuScript.MessageShowBonusItemCountText.text = RandomItemBonusCurrentCount.ToString();
                RandomItemBonusCurrentBonusMoney = RandomItemBonusCurrentCount;
            }
        }
        else if (UnityEngine.Random.Range(0, 5) == 4)
        {
            RandomItemBonusCurrentId = -1;
            // At a 1 in 5 chance the bonus is money: 350 to 990 in steps of 10, raised 5% per
            // counted day or bonus. For example, 500 with a count of 4 gives 500 * 1.2 = 600.
            RandomItemBonusCurrentCount = (int)(UnityEngine.Random.Range(35, 100) * 10 * (1f + (isDayBonusItem ? UserDataManagerScript.DayBonusCount : UserDataManagerScript.RandomBonusItem) * 0.05f));
            MainMenuScript.MessageShowBonusItemCountV = RandomItemBonusCurrentCount;
            MainMenuScript.MessageShowBonusItemCountText.text = RandomItemBonusCurrentCount.ToString();
            RandomItemBonusCurrentBonusMoney = RandomItemBonusCurrentCount;
        }
        else
        {
            RandomItemBonusCurrentId = randomItemBonusCurrent.BonusId;
            // The count is drawn from the entry's range, multiplied and truncated: entry 24 with a
            // draw of 20 and a count of 4 gives (int)(20 * 1.2) = 24.
            RandomItemBonusCurrentCount = (int)(UnityEngine.Random.Range(randomItemBonusCurrent.BonusCountMin, randomItemBonusCurrent.BonusCountMax) * (1f + (isDayBonusItem ? UserDataManagerScript.DayBonusCount : UserDataManagerScript.RandomBonusItem) * 0.05f));
            MainMenuScript.MessageShowBonusItemCountV = RandomItemBonusCurrentCount;
            MainMenuScript.MessageShowBonusItemCountText.text = RandomItemBonusCurrentCount.ToString();

            RandomItemBonusDragDropForAdd = null;
            // Looks for a slot to receive the item: one already holding it, or else the first
            // empty one.
            RandomItemBonusDragDropForAdd = GetItemIdInInvAndStashInUserPanel(randomItemBonusCurrent.BonusId);

            // With no room the item turns into money. The shop cost is divided by 2, or by 8 for
            // id 26 and by 4 for id 25, with integer division first; the result is multiplied by
            // the count and by the multiplier again. A cost of 50, a count of 20 and a multiplier
            // of 1 give 25 * 20 = 500.
            if (RandomItemBonusDragDropForAdd == null)
            {
                int middle = 2;
                if(randomItemBonusCurrent.BonusId == 26)
                {
                    middle = 8;
                }
                else if(randomItemBonusCurrent.BonusId == 25)
                {
                    middle = 4;
                }
                RandomItemBonusCurrentBonusMoney = (int)(ItemDataScript.GetCostItemsInShop(randomItemBonusCurrent.BonusId) / middle * RandomItemBonusCurrentCount * (1f + (isDayBonusItem ? UserDataManagerScript.DayBonusCount : UserDataManagerScript.RandomBonusItem) * 0.05f));
                RandomItemBonusCurrentCount = RandomItemBonusCurrentBonusMoney;
                MainMenuScript.MessageShowBonusItemCountV = RandomItemBonusCurrentCount;
                MainMenuScript.MessageShowBonusItemCountText.text = RandomItemBonusCurrentCount.ToString();
                RandomItemBonusCurrentId = -1;
            }
        }

        // Builds the message texts in two languages: new users get the welcome text, and everyone
        // else gets the daily or ad text. The sprite comes from RandomItemBonusCurrentId, which is
        // -1 for money.
        string firstStringNewUser = string.Empty;
        string secondStringNewUser = string.Empty;
        if(isNewUser)
        {
            firstStringNewUser = "Welcome! As a beginner You will get a gift" + "<size=25>*click \"x2\" to double the reward for viewing video ads</size>";
            secondStringNewUser = "Добро пожаловать! \n\r Как новичку Вам полагается подарок \n\r <size=20>*нажмите \"x2\" чтобы удвоить награду за просмотр рекламы</size>";
        }
        else
        {
            firstStringNewUser = "Congratulations! " + (isDayBonusItem ? "You receive a daily bonus" : "You received a bonus for watching a video ads") + (isDayBonusItem ? "\n\r <size=20>*click \"x2\" to double the reward for viewing video ads</size>" : string.Empty);
            secondStringNewUser = "Поздравляем! " + (isDayBonusItem ? "Вы получили ежедневный бонус" : "Вы получили бонус за просмотр видео рекламы") + (isDayBonusItem ? "\n\r <size=20>*нажмите \"x2\" чтобы удвоить награду за просмотр рекламы</size>" : string.Empty);
        }
        MainMenuScript.MessageBonus(firstStringNewUser, secondStringNewUser, 2.0f, ItemDataScript.GetSpriteItemSupplyById(RandomItemBonusCurrentId), isDayBonusItem);
        SoundsPlayScript.AudioBonusGive.Play();
    }

    /// <summary>
    /// Searches the inventory and then the stash for a slot holding itemId, returning the first
    /// match at once. If there is none, it returns the first empty slot, checking the inventory
    /// first. Example: with the item only in stash slot 2 and inventory slot 4 empty, stash slot 2
    /// is returned; with the item nowhere, inventory slot 4 is returned. Returns null when the item
    /// is absent and every slot is taken.
    /// </summary>
    public ItemDragDrop GetItemIdInInvAndStashInUserPanel(int itemId)
    {
        ItemDragDrop firstEmptySlot = null;
        for (int i = 0; i < SlotsInvScripts.Count(); i++)
        {
            if (SlotsInvScripts[i].ItemInSlotId == itemId)
            {
                return SlotsInvScripts[i];
            }
            else if (firstEmptySlot == null && SlotsInvScripts[i].ItemInSlotId == 0)
            {
                firstEmptySlot = SlotsInvScripts[i];
            }
        }

        for (int i = 0; i < SlotsStashScripts.Count(); i++)
        {
            if (SlotsStashScripts[i].ItemInSlotId == itemId)
            {
                return SlotsStashScripts[i];
            }
            else if (firstEmptySlot == null && SlotsStashScripts[i].ItemInSlotId == 0)
            {
                firstEmptySlot = SlotsStashScripts[i];
            }
        }

        return firstEmptySlot;
    }

    #endregion

    #region Other

    /// <summary>
    /// Stick counter, raised each second by InvokeTimeGameAdd and by failures, and spent by
    /// AllPartSlotsIsGood.
    /// </summary>
    private int _randomForAddPointStick = 0;

    #endregion

    /// <summary>
    /// Highest sorting order handed out since the last DeleteAllSortOrder.
    /// </summary>
    private int maxSortingOrder = 0;

    private List<int> ItemsIdSupplyStacking;

    /// <summary>
    /// Reads one in-game inventory slot for saving: the id, or the count when isId is false. An
    /// empty slot or id 137 reads as id 0 and count 0.
    /// </summary>
    public int GetIdOrCountItemInvFromGame (bool isId, int slotIndex)
    {
        // The aegis belongs to the round and is not saved; a stick's count goes through IfStick.
        int id = _scriptSlotsInv_base[slotIndex].ItemIdInInv == 137 ? 0 : _scriptSlotsInv_base[slotIndex].ItemIdInInv;
        return isId ? id : id == 0 ? 0 : IfStick(id, _scriptSlotsInv_base[slotIndex].CountItem);
    }
}
