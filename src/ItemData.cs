/*
 * Builds the item catalogue and fills lists on a SlotManager component found in the scene. Awake
 * publishes the instance through a static field. Start then loads every sprite under images/items,
 * registers each item with an id, display name, type and sprite, and splits the items into
 * per-type lists. It then registers crafting recipes that refer to those ids.
 * InitAllRecipeItemDesc later walks the registered recipes and, through SetDescriptionEngById,
 * turns per-item stats and texts written into a switch, in English or Russian, into rich-text
 * description entries. The two public lookups answer sprite and shop-price queries by id, and all
 * results are written into SlotManager's lists rather than kept here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Acts as a scene-wide singleton reached through _itemData. Its methods read or write lists on
/// SlotManagerScript and keep almost no state of their own; only the four name colors live here.
/// Anything that calls GetSpriteItemSupplyById or InitAllRecipeItemDesc therefore depends on this
/// object's Start having filled those lists, loaded the colors and created the recipes first.
/// </summary>
public class ItemData : MonoBehaviour
{
    /// <summary>
    /// Set to the instance in Awake and never cleared. If a scene holds more than one ItemData, the
    /// one whose Awake runs last is the one stored here.
    /// </summary>
    public static ItemData _itemData;

    /// <summary>
    /// Shared store for items, sprites, recipes and descriptions. It is public, so it can be
    /// assigned in the inspector, but Start overwrites it with the SlotManager on the
    /// ManagerScripts object, so only that component is ever filled by this class.
    /// </summary>
    public SlotManager SlotManagerScript;
    /// <summary>
    /// Closing tag for every rich-text color span built in SetDescriptionEngById; each span opened
    /// with one of the tag constants below is closed with it, and the format strings pass it as
    /// argument 0.
    /// </summary>
    private const string ColorEnd = "</color>";
    /// <summary>
    /// Opening rich-text color tags used by the format strings in SetDescriptionEngById. The same
    /// text as ColorGrayDark is also written out literally inside the level strings of several
    /// cases, such as 107 to 113, 134, 140 and 142, so changing this constant does not change those
    /// embedded spans.
    /// </summary>
    private const string ColorGray = "<color=#c0c0c0>";
    private const string ColorGrayDark = "<color=#848484>";
    private const string ColorGold = "<color=#fbb040>";
    /// <summary>
    /// Name colors handed to each ItemDesc as ColorName. They are set in Start rather than here, so
    /// before Start runs they hold default(Color), all four components zero, and a description
    /// built that early would carry that color.
    /// </summary>
    private Color ColorBlue;

    private Color ColorGreen;

    private Color ColorOrange;

    private Color ColorPurple;

    /// <summary>
    /// Runs before any Start in the scene, so other scripts can read _itemData from their own
    /// Start. The lists it fills, however, are only ready after this object's Start has run.
    /// </summary>
    private void Awake()
    {
        _itemData = this;
    }

    /// <summary>
    /// Returns the icon for an item that can appear as a supply reward. Two ids are checked before
    /// the list lookup: 29, which Start registers with type Cheese and so is absent from
    /// ItemsSupply, and -1, which is not an item id and returns SlotManagerScript.SpriteMoneyBig
    /// instead.
    /// </summary>
    public Sprite GetSpriteItemSupplyById(int idItem)
    {
        if (idItem == 29)
        {
            return SlotManagerScript.SpriteCheesePresent;
        }
        if (idItem == -1)
        {
            return SlotManagerScript.SpriteMoneyBig;
        }
        // Any other id is searched in ItemsSupply, the Supply-typed items filtered in Start: 24 to
        // 28, 30 and 153. List.Find yields null when nothing matches, so the Sprite access needs
        // one of those ids and needs Start to have built the list.
        return SlotManagerScript.ItemsSupply.Find(x => x.Id == idItem).Sprite;
    }

    /// <summary>
    /// Looks up a fixed shop price by item id. The prices live only in this switch; the cost shown
    /// in item descriptions comes from the separate cost values in SetDescriptionEngById, so
    /// editing one table does not update the other.
    /// </summary>
    public int GetCostItemsInShop(int idItem)
    {
        // Ids without a case fall through with this 0: for example 1 returns 0, while 24 returns
        // 50. The switch has fifteen cases and no default branch.
        var result = 0;
        switch (idItem)
        {
            // Ids 24 to 30 are the Supply items plus 29, the one Cheese item registered in Start;
            // among them 29 at 1000 is the highest price and 24 and 27 at 50 the lowest.
            case 24:
                result = 50;
                break;

            case 25:
                result = 180;
                break;

            case 26:
                result = 125;
                break;

            case 27:
                result = 50;
                break;

            case 28:
                result = 110;
                break;

            case 29:
                result = 1000;
                break;

            case 30:
                result = 125;
                break;

            // 143 is the item Start creates with type Bottle; that type keeps it out of every
            // per-type list built in Start, so here it is priced purely by its id.
            case 143:
                result = 660;
                break;

            // 11 is a Simple item and 150 a Craft item whose recipe is 1, 9, 9 and 11, so both the
            // component and the item crafted from it have a direct price in this table.
            case 11:
                result = 200;
                break;

            case 150:
                result = 485;
                break;

            // 69, 70, 71 and 80 are Craft items. The recipe for 71 is 56, 69 and 70, and this
            // table prices 71 at 5300 against 2300 plus 1350, that is 3650, for those two parts
            // bought here separately.
            case 69:
                result = 2300;
                break;

            case 70:
                result = 1350;
                break;

            case 71:
                result = 5300;
                break;

            case 80:
                result = 2050;
                break;

            // 153 is the last Supply item registered, created after the Rune ids; it is the only
            // priced id above 150.
            case 153:
                result = 75;
                break;
        }
        // The result is a plain gold amount as an int; no currency or discount is applied in this
        // method.
        return result;
    }

    /// <summary>
    /// Builds the whole catalogue in a fixed order: sprites first, because CreateItem matches
    /// sprites by name; every item next, because the per-type filters and CreateRecipe read
    /// AllItems; recipes last. Moving a block earlier would leave items without sprites, filtered
    /// lists missing later items, or recipes referring to ids not yet added.
    /// </summary>
    private void Start()
    {
        // Three-argument Color constructors, so alpha is 1 in each. These four are the only name
        // colors passed to descriptions; an id with no case in SetDescriptionEngById gets
        // default(Color) instead.
        ColorBlue = new Color(0.1f, 0.53f, 0.97f);
        ColorGreen = new Color(0.17f, 0.67f, 0f);
        ColorPurple = new Color(0.72f, 0.07f, 0.97f);
        ColorOrange = new Color(0.88f, 0.6f, 0.08f);
        // Replaces whatever SlotManager was assigned in the inspector. GameObject.Find returns
        // null when no active object has that name, and calling GetComponent on null throws, so
        // the scene needs an active object named ManagerScripts carrying a SlotManager.
        SlotManagerScript = GameObject.Find("ManagerScripts").GetComponent<SlotManager>();
        // AllItems and AllRecipesItemDesc are replaced with empty lists on each Start.
        // CraftRecipes is not allocated here, only appended to by CreateRecipe, so that list must
        // already exist on SlotManager before the recipe block below runs.
        SlotManagerScript.AllItems = new List<Item>();
        SlotManagerScript.AllRecipesItemDesc = new List<ItemDesc>();
        SlotManagerScript.ItemSpritesList = new List<Sprite>();
        // Resources.LoadAll returns every Sprite asset under that Resources path, including the
        // sub-sprites of sliced textures. Later lookups compare against Sprite.name, so each
        // sprite name used by CreateItem must exist here.
        SlotManagerScript.ItemSpritesList = Resources.LoadAll<Sprite>("images/items").ToList();
        // items_group1_0 is kept for the empty slot. It is also the default sprite name of
        // CreateItem, so an item created without a sprite name would show the same image; every
        // call below passes an explicit name.
        SlotManagerScript.SpriteEmptySlot =
            SlotManagerScript.ItemSpritesList.Find(x => x.name == "items_group1_0");
        // Each call appends one Item to AllItems in call order, and that order carries over into
        // the per-type lists built after this block. Ids 1 to 23 are all Simple and use the group1
        // to group3 sprites, eight per group from index 0, except group1, which starts at index 1
        // because index 0 is the empty slot.
        CreateItem(1, "CIRCLET", ItemType.Simple, "items_group1_1");
        CreateItem(2, "BELT OF STRENGTH", ItemType.Simple, "items_group1_2");
        CreateItem(3, "GAUNTLETS", ItemType.Simple, "items_group1_3");
        CreateItem(4, "BAND OF ELVENSKIN", ItemType.Simple, "items_group1_4");
        CreateItem(5, "SLIPPERS", ItemType.Simple, "items_group1_5");
        CreateItem(6, "ROBE", ItemType.Simple, "items_group1_6");
        CreateItem(7, "MANTLE", ItemType.Simple, "items_group1_7");
        CreateItem(8, "ULTIMATE ORB", ItemType.Simple, "items_group2_0");
        CreateItem(9, "BRANCHES", ItemType.Simple, "items_group2_1");
        CreateItem(10, "OGRE AXE", ItemType.Simple, "items_group2_2");
        CreateItem(11, "MAGIC STICK", ItemType.Simple, "items_group2_3");
        CreateItem(12, "BLADE OF ALACRITY", ItemType.Simple, "items_group2_4");
        CreateItem(13, "QUELLING BLADE", ItemType.Simple, "items_group2_5");
        CreateItem(14, "STAFF OF WIZARDY", ItemType.Simple, "items_group2_6");
        CreateItem(15, "STOUT SHIELD", ItemType.Simple, "items_group2_7");
        CreateItem(16, "BOOTS", ItemType.Simple, "items_group3_0");
        CreateItem(17, "GLOVES", ItemType.Simple, "items_group3_1");
        CreateItem(18, "BLADES OF ATTACK", ItemType.Simple, "items_group3_2");
        CreateItem(19, "QUARTERSTAFF", ItemType.Simple, "items_group3_3");
        CreateItem(20, "BROADSWORD", ItemType.Simple, "items_group3_4");
        CreateItem(21, "JAVELIN", ItemType.Simple, "items_group3_5");
        CreateItem(22, "CLAYMORE", ItemType.Simple, "items_group3_6");
        CreateItem(23, "MITHRIL HAMMER", ItemType.Simple, "items_group3_7");
        // Ids 24 to 28 and 30 are Supply. 29, in the middle of that run, is created as Cheese, so
        // it stays out of ItemsSupply even though its sprite sits in the same group4 sequence.
        CreateItem(24, "CLARITY", ItemType.Supply, "items_group4_0");
        CreateItem(25, "DUST", ItemType.Supply, "items_group4_1");
        CreateItem(26, "TANGO", ItemType.Supply, "items_group4_2");
        CreateItem(27, "SMOKE OF DESERT", ItemType.Supply, "items_group4_3");
        CreateItem(28, "SALVE", ItemType.Supply, "items_group4_4");
        CreateItem(29, "CHEESE", ItemType.Cheese, "items_group4_5");
        CreateItem(30, "MANGO", ItemType.Supply, "items_group4_6");
        // No item with id 31 is created: ids jump from 30 to 32 and sprite group4_7 is not used. A
        // lookup by id 31 finds nothing in AllItems.
        CreateItem(32, "BLINK", ItemType.Simple, "items_group5_0");
        CreateItem(33, "SHADOW AMULET", ItemType.Simple, "items_group5_1");
        CreateItem(34, "CHAINMAIL", ItemType.Simple, "items_group5_2");
        CreateItem(35, "HELM OF IRON WILL", ItemType.Simple, "items_group5_3");
        CreateItem(36, "PLATEMAIL", ItemType.Simple, "items_group5_4");
        CreateItem(37, "LIFESTEAL", ItemType.Simple, "items_group5_5");
        CreateItem(38, "CLOAK", ItemType.Simple, "items_group5_6");
        CreateItem(39, "RING OF PROTECTION", ItemType.Simple, "items_group5_7");
        CreateItem(40, "RING OF HEALTH", ItemType.Simple, "items_group6_0");
        CreateItem(41, "RING OF REGEN", ItemType.Simple, "items_group6_1");
        CreateItem(42, "VOID STONE", ItemType.Simple, "items_group6_2");
        CreateItem(43, "SOBI MASK", ItemType.Simple, "items_group6_3");
        CreateItem(44, "TALISMAN OF EVASION", ItemType.Simple, "items_group6_4");
        CreateItem(45, "GHOST SCEPTER", ItemType.Simple, "items_group6_5");
        CreateItem(46, "ORB OF VENOM", ItemType.Simple, "items_group6_6");
        CreateItem(47, "MYSTIC STAFF", ItemType.Simple, "items_group6_7");
        CreateItem(48, "ENERGY BOOSTER", ItemType.Simple, "items_group7_0");
        CreateItem(49, "HYPERSTONE", ItemType.Simple, "items_group7_1");
        CreateItem(50, "VITALITY BOOSTER", ItemType.Simple, "items_group7_2");
        CreateItem(51, "DEMON EDGE", ItemType.Simple, "items_group7_3");
        CreateItem(52, "POINT BOOSTER", ItemType.Simple, "items_group7_4");
        CreateItem(53, "EAGLESONG", ItemType.Simple, "items_group7_5");
        CreateItem(54, "SACRED RELIC", ItemType.Simple, "items_group7_6");
        CreateItem(55, "REAVER", ItemType.Simple, "items_group7_7");
        // 56 is the only Recipe-typed item. Most recipes below list it as a part, and since no
        // per-type list takes the Recipe type, it is found only in AllItems.
        CreateItem(56, "RECIPE", ItemType.Recipe, "items_group8_0");
        CreateItem(57, "COURIER", ItemType.Simple, "items_group8_1");
        CreateItem(58, "SCROLL OF TOWN PORTAL", ItemType.Simple, "items_group8_2");
        CreateItem(59, "FLYING COURIER", ItemType.Simple, "items_group8_3");
        CreateItem(60, "WARD OBSERVER", ItemType.Simple, "items_group8_4");
        // From here most items are Craft. The exceptions created as Simple are 57 to 60 and 62,
        // plus 139 further down; they go to ItemsSimple, not to the craft lists.
        CreateItem(61, "RING OF BASILIUS", ItemType.Craft, "items_group8_5");
        CreateItem(62, "WARD SENTRY", ItemType.Simple, "items_group8_6");
        CreateItem(63, "RING OF AQUILA", ItemType.Craft, "items_group8_7");
        CreateItem(64, "BRACER", ItemType.Craft, "items_group9_0");
        CreateItem(65, "BUCKLER", ItemType.Craft, "items_group9_1");
        CreateItem(66, "WRAITH BAND", ItemType.Craft, "items_group9_2");
        CreateItem(67, "HEADDRESS", ItemType.Craft, "items_group9_3");
        CreateItem(68, "NULL TALISMAN", ItemType.Craft, "items_group9_4");
        CreateItem(69, "MEKANSM", ItemType.Craft, "items_group9_5");
        CreateItem(70, "ARCANE BOOTS", ItemType.Craft, "items_group9_6");
        CreateItem(71, "GUARDIAN GREAVES", ItemType.Craft, "items_group9_7");
        CreateItem(72, "PHASE BOOTS", ItemType.Craft, "items_group10_0");
        CreateItem(73, "TRANQUIL BOOTS", ItemType.Craft, "items_group10_1");
        CreateItem(74, "POWER TREADS", ItemType.Craft, "items_group10_2");
        CreateItem(75, "BOOTS OF TRAVEL", ItemType.Craft, "items_group10_3");
        // Ids 76 and 78, and sprites group10_4 and group10_6, are skipped while 77 and 79 keep
        // their numbers. Ids are therefore not contiguous, and items must be found by Id, never by
        // position in a list.
        CreateItem(77, "BOOTS OF TRAVEL (+)", ItemType.Craft, "items_group10_5");
        CreateItem(79, "VEIL OF DISCORD", ItemType.Craft, "items_group10_7");
        CreateItem(80, "HAND OF MIDAS", ItemType.Craft, "items_group11_0");
        CreateItem(81, "DESOLATOR", ItemType.Craft, "items_group11_1");
        CreateItem(82, "SHADOW BLADE", ItemType.Craft, "items_group11_2");
        CreateItem(83, "YASHA", ItemType.Craft, "items_group11_3");
        CreateItem(84, "SILVER EDGE", ItemType.Craft, "items_group11_4");
        CreateItem(85, "SANGE", ItemType.Craft, "items_group11_5");
        CreateItem(86, "GLIMMER CAPE", ItemType.Craft, "items_group11_6");
        CreateItem(87, "SANGE AND YASHA", ItemType.Craft, "items_group11_7");
        CreateItem(88, "CRYSTALYS", ItemType.Craft, "items_group12_0");
        CreateItem(89, "HOOD OF DEFIANCE", ItemType.Craft, "items_group12_1");
        CreateItem(90, "DAEDALUS", ItemType.Craft, "items_group12_2");
        CreateItem(91, "PIPE", ItemType.Craft, "items_group12_3");
        CreateItem(92, "VLADMIR'S OFFERING", ItemType.Craft, "items_group12_4");
        CreateItem(93, "VANGUARD", ItemType.Craft, "items_group12_5");
        CreateItem(94, "POOR MANS SHIELD", ItemType.Craft, "items_group12_6");
        CreateItem(95, "CRIMSON GUARD", ItemType.Craft, "items_group12_7");
        CreateItem(96, "BLADE MAIL", ItemType.Craft, "items_group13_0");
        CreateItem(97, "ARMLET", ItemType.Craft, "items_group13_1");
        CreateItem(98, "DRUM OF ENDURANCE", ItemType.Craft, "items_group13_2");
        CreateItem(99, "BATTLE FURY", ItemType.Craft, "items_group13_3");
        CreateItem(100, "PERSEVERANCE", ItemType.Craft, "items_group13_4");
        CreateItem(101, "SKULL BASHER", ItemType.Craft, "items_group13_5");
        CreateItem(102, "SOUL BOOSTER", ItemType.Craft, "items_group13_6");
        CreateItem(103, "ABYSSAL BLADE", ItemType.Craft, "items_group13_7");
        CreateItem(104, "AGHANIM'S SCEPTER", ItemType.Craft, "items_group14_0");
        CreateItem(105, "SOUL RING", ItemType.Craft, "items_group14_1");
        CreateItem(106, "MASK OF MADNESS", ItemType.Craft, "items_group14_2");
        CreateItem(107, "NECRONOMICON (1 LVL)", ItemType.Craft, "items_group14_3");
        CreateItem(108, "HELM OF THE DOMINATOR", ItemType.Craft, "items_group14_4");
        CreateItem(109, "NECRONOMICON (2 LVL)", ItemType.Craft, "items_group14_5");
        CreateItem(110, "SATANIC", ItemType.Craft, "items_group14_6");
        CreateItem(111, "NECRONOMICON (3 LVL)", ItemType.Craft, "items_group14_7");
        CreateItem(112, "MONKEY KING BAR", ItemType.Craft, "items_group15_0");
        CreateItem(113, "DAGON", ItemType.Craft, "items_group15_1");
        CreateItem(114, "BUTTERFLY", ItemType.Craft, "items_group15_2");
        CreateItem(115, "FORCE STAFF", ItemType.Craft, "items_group15_3");
        CreateItem(116, "MANTA STYLE", ItemType.Craft, "items_group15_4");
        CreateItem(117, "ROD OF ATOS", ItemType.Craft, "items_group15_5");
        CreateItem(118, "HEAVENS HALBERD", ItemType.Craft, "items_group15_6");
        CreateItem(119, "EUL'S SCEPTER OF DIVINITY", ItemType.Craft, "items_group15_7");
        CreateItem(120, "MAELSTROM", ItemType.Craft, "items_group16_0");
        CreateItem(121, "OBLIVION STAFF", ItemType.Craft, "items_group16_1");
        CreateItem(122, "MJOLLNIR", ItemType.Craft, "items_group16_2");
        CreateItem(123, "ORCHID MALEVOLENCE", ItemType.Craft, "items_group16_3");
        CreateItem(124, "ETHEREAL BLADE", ItemType.Craft, "items_group16_4");
        CreateItem(125, "SCYTHE OF VYSE", ItemType.Craft, "items_group16_5");
        CreateItem(126, "RADIANCE", ItemType.Craft, "items_group16_6");
        CreateItem(127, "SHIVAS GUARD", ItemType.Craft, "items_group16_7");
        CreateItem(128, "DIVINE RAPIER", ItemType.Craft, "items_group17_0");
        CreateItem(129, "MEDALLION OF COURAGE", ItemType.Craft, "items_group17_1");
        CreateItem(130, "EYE OF SKADI", ItemType.Craft, "items_group17_2");
        CreateItem(131, "SOLAR CREST", ItemType.Craft, "items_group17_3");
        CreateItem(132, "LINKEN'S SPHERE", ItemType.Craft, "items_group17_4");
        CreateItem(133, "REFRESHER ORB", ItemType.Craft, "items_group17_5");
        CreateItem(134, "BLACK KING BAR", ItemType.Craft, "items_group17_6");
        CreateItem(135, "HEART OF TARRASQUE", ItemType.Craft, "items_group17_7");
        CreateItem(136, "BLOODSTONE", ItemType.Craft, "items_group18_0");
        // 137 is the one Aegis item. Like 143 (Bottle) and 29 (Cheese) it falls into none of the
        // five filtered lists built after this block.
        CreateItem(137, "AEGIS", ItemType.Aegis, "items_group18_1");
        CreateItem(138, "ASSAULT CUIRASS", ItemType.Craft, "items_group18_2");
        CreateItem(139, "GEM OF TRUE SIGHT", ItemType.Simple, "items_group18_3");
        CreateItem(140, "DIFFUSAL BLADE (1 LVL)", ItemType.Craft, "items_group18_4");
        CreateItem(141, "WARD DISPENSER", ItemType.Craft, "items_group18_5");
        CreateItem(142, "DIFFUSAL BLADE (2 LVL)", ItemType.Craft, "items_group18_6");
        // Sprite names skip group18_7 and group19_0 and this item uses group19_1; only the name
        // passed here decides the image, independent of the id.
        CreateItem(143, "BOTTLE", ItemType.Bottle, "items_group19_1");
        CreateItem(144, "MOON SHARD", ItemType.Craft, "items_group20_0");
        // Ids 145, 147, 149, 151 and 152 are Rune-typed and end up in ItemsRune. They interleave
        // with Craft ids, so the type argument, not an id range, decides list membership.
        CreateItem(145, "RUNE BOUNTY", ItemType.Rune, "items_group20_1");
        CreateItem(146, "OCTARINE CORE", ItemType.Craft, "items_group20_2");
        CreateItem(147, "RUNE HASTE", ItemType.Rune, "items_group20_3");
        CreateItem(148, "LOTUS ORB", ItemType.Craft, "items_group20_4");
        CreateItem(149, "RUNE INVISIBILITY", ItemType.Rune, "items_group20_5");
        CreateItem(150, "MAGIC WAND", ItemType.Craft, "items_group20_6");
        CreateItem(151, "RUNE DOUBLE DAMAGE", ItemType.Rune, "items_group20_7");
        CreateItem(152, "RUNE REGENERATION", ItemType.Rune, "items_group21_0");
        // 153 is Supply even though it comes after the Rune and Craft ids, so it joins ItemsSupply
        // and GetSpriteItemSupplyById can resolve it. Its sprite skips group21_1.
        CreateItem(153, "FAERIE FIRE", ItemType.Supply, "items_group21_2");
        CreateItem(154, "IRON TALON", ItemType.Craft, "items_group21_3");
        CreateItem(155, "AETHER LENS", ItemType.Craft, "items_group21_4");
        CreateItem(156, "DRAGON LANCE", ItemType.Craft, "items_group21_5");
        // Each FindAll returns a new list in AllItems order. ItemsCraft and ItemsCraftReduce come
        // from separate calls, so they start with the same items, but removing from one leaves the
        // other untouched.
        SlotManagerScript.ItemsCraft = SlotManagerScript.AllItems.FindAll(x => x.Type == ItemType.Craft);
        SlotManagerScript.ItemsCraftReduce = SlotManagerScript.AllItems.FindAll(x => x.Type == ItemType.Craft);
        // ItemsSupply ends up as 24, 25, 26, 27, 28, 30 and 153, in that order: the set
        // GetSpriteItemSupplyById searches after its two special ids.
        SlotManagerScript.ItemsSupply = SlotManagerScript.AllItems.FindAll(x => x.Type == ItemType.Supply);
        // These filters run after every CreateItem call; an item created after this point would be
        // in AllItems but in none of the filtered lists.
        SlotManagerScript.ItemsSimple = SlotManagerScript.AllItems.FindAll(x => x.Type == ItemType.Simple);
        SlotManagerScript.ItemsRune = SlotManagerScript.AllItems.FindAll(x => x.Type == ItemType.Rune);
        // Every result and part id here was created above. A result may itself be a part of later
        // entries, as 61 is for 63 and 92, and the same result id may be registered more than
        // once, with differing part lists.
        CreateRecipe(61, new[] { 39, 43 });
        CreateRecipe(63, new[] { 61, 66 });
        // A call with the third argument true lists the basic parts that the plain recipe's
        // crafted parts are made from. For 63: the plain recipe is 61 plus 66, 61 is 39 plus 43,
        // and 66 is 56, 1 and 5, so the flattened list is 39, 43, 56, 1, 5.
        CreateRecipe(63, new[] { 39, 43, 56, 1, 5 }, true);
        CreateRecipe(64, new[] { 56, 1, 3 });
        CreateRecipe(66, new[] { 56, 1, 5 });
        CreateRecipe(68, new[] { 56, 1, 7 });
        CreateRecipe(65, new[] { 56, 9, 34 });
        CreateRecipe(67, new[] { 56, 9, 41 });
        CreateRecipe(69, new[] { 56, 65, 67 });
        CreateRecipe(70, new[] { 16, 48 });
        CreateRecipe(71, new[] { 56, 69, 70 });
        // A part id may repeat: 18 is listed twice, and CreateRecipe adds one entry per listed id,
        // so the parts of 72 are three entries, 16, 18 and 18.
        CreateRecipe(72, new[] { 16, 18, 18 });
        CreateRecipe(73, new[] { 16, 39, 41 });
        // The only call that passes true for isPt; the flag is stored unchanged on the recipe as
        // IsPt, with IsDeepRecipe false.
        CreateRecipe(74, new[] { 16, 17, 2 }, false, true);
        CreateRecipe(75, new[] { 56, 16 });
        CreateRecipe(77, new[] { 56, 75 });
        // Crafting nests: 68 here is itself made from 56, 1 and 7 above, so building 79 from basic
        // items takes two recipes; 6 appears twice.
        CreateRecipe(79, new[] { 68, 35, 6, 6 });
        CreateRecipe(80, new[] { 56, 17 });
        CreateRecipe(81, new[] { 56, 23, 23 });
        CreateRecipe(82, new[] { 22, 33 });
        CreateRecipe(83, new[] { 56, 4, 12 });
        CreateRecipe(84, new[] { 56, 82, 85 });
        CreateRecipe(85, new[] { 56, 2, 10 });
        CreateRecipe(86, new[] { 33, 38 });
        // 87 is built from two crafted items, 85 and 83, each of which needs 56 plus two basic
        // items; no flattened variant is registered for it.
        CreateRecipe(87, new[] { 85, 83 });
        CreateRecipe(88, new[] { 56, 20, 18 });
        CreateRecipe(89, new[] { 40, 38, 41, 41 });
        CreateRecipe(90, new[] { 56, 88, 51 });
        CreateRecipe(91, new[] { 56, 89, 67 });
        CreateRecipe(92, new[] { 56, 67, 61, 37 });
        CreateRecipe(92, new[] { 56, 67, 61, 37 });
        CreateRecipe(93, new[] { 40, 15, 50 });
        CreateRecipe(94, new[] { 15, 5, 5 });
        CreateRecipe(95, new[] { 56, 93, 65 });
        // Flattened form of the line above: 93 is replaced by its parts 40, 15 and 50, while 65
        // stays as a crafted part.
        CreateRecipe(95, new[] { 56, 40, 15, 50, 65 }, true);
        CreateRecipe(96, new[] { 20, 34, 6 });
        CreateRecipe(97, new[] { 56, 35, 17, 18 });
        CreateRecipe(98, new[] { 56, 6, 64 });
        CreateRecipe(99, new[] { 100, 20, 22, 13 });
        // 100 is 40 plus 42, so expanding it in the line above gives this five-part list, with 20,
        // 22 and 13 unchanged.
        CreateRecipe(99, new[] { 40, 42, 20, 22, 13 }, true);
        CreateRecipe(100, new[] { 40, 42 });
        CreateRecipe(101, new[] { 56, 21, 2 });
        CreateRecipe(102, new[] { 48, 50, 52 });
        CreateRecipe(103, new[] { 101, 54 });
        // 101 expands to 56, 21 and 2. The plain recipe for 103 has no 56 of its own, so the
        // flattened list contains the single 56 that came from 101.
        CreateRecipe(103, new[] { 56, 21, 2, 54 }, true);
        CreateRecipe(104, new[] { 52, 10, 12, 14 });
        CreateRecipe(105, new[] { 56, 41, 43 });
        CreateRecipe(106, new[] { 56, 37 });
        CreateRecipe(107, new[] { 56, 14, 2 });
        CreateRecipe(108, new[] { 37, 35 });
        CreateRecipe(109, new[] { 56, 107 });
        CreateRecipe(110, new[] { 56, 108, 55 });
        // 108 expands to 37 and 35, turning 56, 108, 55 into 56, 37, 35, 55.
        CreateRecipe(110, new[] { 56, 37, 35, 55 }, true);
        CreateRecipe(111, new[] { 56, 109 });
        CreateRecipe(112, new[] { 51, 21, 21 });
        CreateRecipe(113, new[] { 56, 14, 68 });
        CreateRecipe(114, new[] { 53, 44, 19 });
        CreateRecipe(115, new[] { 56, 14, 41 });
        CreateRecipe(116, new[] { 56, 83, 8 });
        CreateRecipe(117, new[] { 50, 14, 14 });
        CreateRecipe(118, new[] { 85, 44 });
        CreateRecipe(118, new[] { 56, 2, 10, 44 }, true);
        CreateRecipe(119, new[] { 56, 14, 42, 43 });
        CreateRecipe(120, new[] { 56, 23, 17 });
        CreateRecipe(121, new[] { 19, 6, 43 });
        CreateRecipe(122, new[] { 56, 120, 49 });
        CreateRecipe(123, new[] { 56, 121, 121 });
        CreateRecipe(124, new[] { 53, 45 });
        CreateRecipe(125, new[] { 47, 8, 42 });
        CreateRecipe(126, new[] { 56, 54 });
        CreateRecipe(127, new[] { 56, 47, 36 });
        CreateRecipe(128, new[] { 54, 51 });
        CreateRecipe(129, new[] { 56, 34, 43 });
        // Two copies of 8 are needed, so the parts list holds 8 twice, followed by 52 and 46.
        CreateRecipe(130, new[] { 8, 8, 52, 46 });
        CreateRecipe(131, new[] { 129, 44 });
        CreateRecipe(131, new[] { 56, 34, 43, 44 }, true);
        CreateRecipe(132, new[] { 56, 8, 100 });
        CreateRecipe(132, new[] { 56, 8, 40, 42 }, true);
        CreateRecipe(133, new[] { 56, 100, 100 });
        // Both copies of 100 are expanded, so the pair 40, 42 appears twice after 56.
        CreateRecipe(133, new[] { 56, 40, 42, 40, 42 }, true);
        CreateRecipe(134, new[] { 56, 23, 10 });
        CreateRecipe(135, new[] { 56, 55, 50 });
        CreateRecipe(136, new[] { 56, 102, 105 });
        // 102 expands to 48, 50 and 52, while 105 is kept as a crafted part.
        CreateRecipe(136, new[] { 56, 48, 50, 52, 105 }, true);
        CreateRecipe(138, new[] { 56, 49, 36, 34 });
        CreateRecipe(140, new[] { 56, 12, 12, 6 });
        // No 56 here: 141 is made by combining 60 and 62, both created as Simple items.
        CreateRecipe(141, new[] { 60, 62 });
        CreateRecipe(142, new[] { 56, 140 });
        // 144 takes two copies of 49 and nothing else.
        CreateRecipe(144, new[] { 49, 49 });
        CreateRecipe(146, new[] { 47, 102 });
        // The flattened list for 146 swaps 102 for 48, 50 and 52 and, like the plain recipe, has
        // no 56.
        CreateRecipe(146, new[] { 47, 48, 50, 52 }, true);
        CreateRecipe(148, new[] { 56, 100, 36 });
        CreateRecipe(148, new[] { 56, 40, 42, 36 }, true);
        // 150 takes four parts, including 11, the same id GetCostItemsInShop prices at 200.
        CreateRecipe(150, new[] { 1, 9, 9, 11 });
        CreateRecipe(154, new[] { 56, 13, 39 });
        CreateRecipe(155, new[] { 56, 40, 48 });
        CreateRecipe(156, new[] { 10, 19 });
    }

    /// <summary>
    /// Resolves the result and part ids to Item objects and appends one CraftRecipe to
    /// SlotManagerScript.CraftRecipes. Nothing here checks for an existing recipe, so two identical
    /// calls add two entries. The flags are copied as given: CreateRecipe(63, {39, 43, 56, 1, 5},
    /// true) stores five parts with IsDeepRecipe true and IsPt false.
    /// </summary>
    private void CreateRecipe(int idItem, int[] idParts, bool isDeep = false, bool isPt = false)
    {
        // Resolved through SlotManagerScript.GetItemByIdFromAll. Start calls this method only
        // after every CreateItem call, so each id passed there refers to an item already in
        // AllItems; ItemId keeps the raw id next to the resolved item.
        var item = SlotManagerScript.GetItemByIdFromAll(idItem);
        var items = new List<Item>();
        // Parts keep the order and repeats of idParts: {16, 18, 18} becomes three entries, the
        // last two for the same id. Count() is the LINQ extension and here gives the array length.
        for (var i = 0; i < idParts.Count(); i++)
        {
            items.Add(SlotManagerScript.GetItemByIdFromAll(idParts[i]));
        }
        // The recipe object is built in full before being added, so CraftRecipes never holds a
        // partly filled entry.
        SlotManagerScript.CraftRecipes.Add(new CraftRecipe
        {
            ItemId = idItem,
            ItemResult = item,
            ItemParts = items,
            IsDeepRecipe = isDeep,
            IsPt = isPt
        });
    }

    /// <summary>
    /// Appends one Item to AllItems with its sprite matched by exact name from ItemSpritesList.
    /// List.Find returns null when no sprite has that name, so a misspelled name leaves Sprite null
    /// instead of throwing. ItemSpritesList must be loaded first, which Start does before the first
    /// call.
    /// </summary>
    private void CreateItem(int id, string nameItem, ItemType type, string spriteName = "items_group1_0")
    {
        SlotManagerScript.AllItems.Add(new Item
        {
            Id = id,
            Name = nameItem,
            Type = type,
            SpriteName = spriteName,
            Sprite = SlotManagerScript.ItemSpritesList.Find(x => x.name == spriteName)
        });
    }
    
    /// <summary>
    /// Rebuilds AllRecipesItemDesc from scratch in one language: lang true gives English text,
    /// false Russian. Entries follow CraftRecipes one for one, so an id with several recipes, such
    /// as 63, gets one entry per recipe. It must run after Start, which creates the list, sets the
    /// name colors and fills CraftRecipes.
    /// </summary>
    public void InitAllRecipeItemDesc(bool lang)
    {
        // Clearing first makes a repeated call replace the descriptions instead of appending a
        // second set after the first.
        SlotManagerScript.AllRecipesItemDesc.Clear();
        foreach (var recipe in SlotManagerScript.CraftRecipes)
        {
            // Each call appends exactly one ItemDesc, so the list order matches the order of
            // CraftRecipes.
            SetDescriptionEngById(recipe.ItemId, lang);
        }
    }

    /// <summary>
    /// Builds one ItemDesc for itemId and appends it to AllRecipesItemDesc. The switch fills two
    /// pairs of parallel string arrays, bonus labels with values and gray stat labels with values,
    /// matched by index, plus ability text, flavor text, name color, cost, cooldown and manacost.
    /// After the switch the arrays are flattened into rich-text lines. An id with no case still
    /// produces an entry, with empty bonus text, zero numbers and default(Color).
    /// </summary>
    public void SetDescriptionEngById(int itemId, bool isEng)
    {
        // Defaults for fields a case leaves unset: empty arrays make the formatting loops run zero
        // times, and cooldown and manacost stay 0. description starts null, and string.Format
        // writes a null argument as an empty string.
        var castRestrictManaText = string.Empty;
        var bonusesParams = new string[] { };
        var bonusesValues = new string[] { };
        var descriptionBonusGray = new string[] { };
        var descriptionBonusGrayValues = new string[] { };
        string description = null;
        Color colorItemName = default(Color);
        var cost = 0;
        var cooldown = 0;
        var manacost = 0;
        switch (itemId)
        {
            // Id 61: two bonus lines and two gray lines. Labels pair with values by position, so
            // Damage shows +6 and Armor +1, while AURA MANA REGEN shows 0.65 and AURA BONUS ARMOR
            // shows 2. No cooldown or manacost is set, so both stay 0.
            case 61:
                castRestrictManaText = isEng
                    ? "Passive: Basilius Aura - Grants mana regeneration and armor in a 900 area of effect." +
                      Environment.NewLine +
                      "Active: Toggle whether the aura affects other non-hero units." + Environment.NewLine +
                      "   Multiple instances of Basilius Aura do not stack."
                    : "Пассивная: Basilius Aura — увеличивает скорость регенерации маны и броню в радиусе 900." +
                      Environment.NewLine +
                      "Активируемая: переключает действие ауры на юнитов, не являющихся героями." + Environment.NewLine +
                      "   Эффекты от нескольких Basilius Aura не складываются.";
                bonusesParams = isEng ? new[] { "Damage", "Armor" } : new[] { "УРОНА", "к броне" };
                descriptionBonusGray = isEng
                    ? new[] { "AURA MANA REGEN", "AURA BONUS ARMOR" }
                    : new[] { "РЕГЕН МАНЫ В АУРЕ", "АУРА ДОП. БРОНИ" };
                description = isEng
                    ? "Ring given as a reward to the greatest mages."
                    : "Кольцо, служившее наградой величайшим магам.";
                bonusesValues = new[] { "6", "1" };
                descriptionBonusGrayValues = new[] { "0.65", "2" };
                colorItemName = ColorBlue;
                cost = 525;
                break;
            // Id 63 lists five bonuses. The English and Russian label arrays keep the same order,
            // so index 4, Armor, pairs with value 1 in either language. Its gray stats repeat
            // those of 61.
            case 63:
                castRestrictManaText = isEng
                    ? "Passive: Aquila Aura - Grants mana regeneration and armor in a 900 area of effect." +
                      Environment.NewLine +
                      "Active: Toggle whether the aura affects other non-hero units." + Environment.NewLine +
                      "   Multiple instances of Aquila Aura do not stack."
                    : "Пассивная: Aquila Aura — увеличивает броню и скорость регенерации маны в радиусе 900." +
                      Environment.NewLine +
                      "Активируемая: переключает действие ауры на юнитов, не являющихся героями." + Environment.NewLine +
                      "   Эффекты от нескольких Aquila Aura не складываются.";
                bonusesParams = isEng
                    ? new[] { "Damage", "Strength", "Agility", "Intelligence", "Armor" }
                    : new[] { "УРОНА", "к силе", "к ловкости", "к интеллекту", "к броне" };
                descriptionBonusGray = isEng
                    ? new[] { "AURA MANA REGEN", "AURA BONUS ARMOR" }
                    : new[] { "РЕГЕН МАНЫ В АУРЕ", "АУРА ДОП. БРОНИ" };
                description = isEng
                    ? "The ring of the fallen Warlord Aquila continues to support armies in battle."
                    : "Кольцо падшего воеводы Акилы продолжает поддерживать армии в бою.";
                bonusesValues = new[] { "9", "3", "9", "3", "1" };
                descriptionBonusGrayValues = new[] { "0.65", "2" };
                colorItemName = ColorBlue;
                cost = 1010;
                break;
            // Id 64 sets no ability text and no gray stats, so castRestrictManaText stays empty
            // until the three-space prefix is added and the gray block comes out as an empty
            // string.
            case 64:
                bonusesParams = isEng
                    ? new[] { "Strength", "Agility", "Intelligence", "Damage" }
                    : new[] { "к силе", "к ловкости", "к интеллекту", "УРОНА" };
                description = isEng
                    ? "The bracer is a common choice to toughen up defenses and increase longevity."
                    : "Наручи — типичный выбор для укрепления защиты и продления жизни в бою.";
                bonusesValues = new[] { "6", "3", "3", "3" };
                colorItemName = ColorGreen;
                cost = 525;
                break;
            // Id 65 is the first case with an active ability, setting cooldown 25 and manacost 10.
            // Its single gray label pairs with 900, the same radius quoted in its ability text.
            case 65:
                castRestrictManaText = isEng
                    ? "Active: Armor Bonus - Gives +2 to all allied units in a 900 radius. Lasts 25 seconds on heroes, 30 seconds on units."
                    : "Активируемая: Armor Bonus — дает +2 к броне всем союзникам в радиусе 900. Действует 25 секунд на героях, 30 секунд на юнитах.";
                bonusesParams = isEng
                    ? new[] { "Armor", "All Attributes" }
                    : new[] { "к броне", "ко всем атрибутам" };
                descriptionBonusGray = isEng ? new[] { "ARMOR CAST RADIUS" } : new[] { "РАДИУС СПОСОБНОСТИ" };
                description = isEng
                    ? "A powerful shield that imbues the bearer with the strength of heroes past, it is capable of protecting entire armies in battle."
                    : "Мощный щит, который напоминает владельцу о прошлых героях, носивших его. Эта незамысловатая вещица способна защищать в бою целые армии.";
                bonusesValues = new[] { "5", "2" };
                descriptionBonusGrayValues = new[] { "900" };
                colorItemName = ColorBlue;
                cost = 800;
                cooldown = 25;
                manacost = 10;
                break;
            // Id 66 uses the same four labels as 64; only the values differ, with Agility at 6
            // where 64 had Strength at 6.
            case 66:
                bonusesParams = isEng
                    ? new[] { "Strength", "Agility", "Intelligence", "Damage" }
                    : new[] { "к силе", "к ловкости", "к интеллекту", "УРОНА" };
                description = isEng
                    ? "A circlet with faint whispers echoing about it."
                    : "Диадема, от которой доносится легкий шепот.";
                bonusesValues = new[] { "3", "6", "3", "3" };
                colorItemName = ColorGreen;
                cost = 485;
                break;
            // Id 67: two gray pairs, AURA HEALTH REGEN with 3 and AURA RADIUS with 900. The
            // Russian labels keep the same order, so one values array serves both languages.
            case 67:
                castRestrictManaText = isEng
                    ? "Passive: Regeneration Aura - Restores health to allies in a 900 unit radius." +
                      Environment.NewLine + "   Multiple instances of Regeneration Aura do not stack."
                    : "Пассивная: Regeneration Aura — постепенно восстанавливает здоровье всем союзникам в радиусе 900." +
                      Environment.NewLine + "   Эффект нескольких одинаковых аур не складывается.";
                bonusesParams = isEng ? new[] { "All Attributes" } : new[] { "ко всем атрибутам" };
                descriptionBonusGray = isEng
                    ? new[] { "AURA HEALTH REGEN", "AURA RADIUS" }
                    : new[] { "ВОССТАНОВЛЕНИЕ В АУРЕ", "РАДИУС АУРЫ РЕГЕНЕРАЦИИ" };
                description = isEng
                    ? "Creates a soothing aura that restores allies in battle."
                    : "Создает успокаивающую ауру, которая восстанавливает здоровье соратников в бою.";
                bonusesValues = new[] { "2" };
                descriptionBonusGrayValues = new[] { "3", "900" };
                colorItemName = ColorBlue;
                cost = 600;
                break;
            // Id 68 uses the same four labels as 64 and 66, here with Intelligence at 6; its cost,
            // 470, is the lowest of the three.
            case 68:
                bonusesParams = isEng
                    ? new[] { "Strength", "Agility", "Intelligence", "Damage" }
                    : new[] { "к силе", "к ловкости", "к интеллекту", "УРОНА" };
                description = isEng
                    ? "A small gemstone attached to several chains."
                    : "Небольшой драгоценный камень, связанный звеньями.";
                bonusesValues = new[] { "3", "3", "6", "3" };
                colorItemName = ColorGreen;
                cost = 470;
                break;
            // Id 69 has five gray pairs; the values 4, 250, 2, 25 and 900 line up with the figures
            // in its ability text: 4 regeneration, 250 heal, +2 armor and 900 radius.
            case 69:
                castRestrictManaText = isEng
                    ? "Active: Restore - Heals 250 health and gives +2 armor to allied units in a 900 radius." +
                      Environment.NewLine +
                      "Passive: Mekansm Aura - Grants 4 health regeneration to allied units in a 900 radius." +
                      Environment.NewLine + "   Multiple instances of Mekansm Aura do not stack."
                    : "Активируемая: Restore — восстанавливает 250 здоровья и дает +2 брони в радиусе 900 вокруг владельца." +
                      Environment.NewLine +
                      "Пассивная: Mekansm Aura — увеличивает скорость восстановления здоровья на 4 у союзников в радиусе 900 вокруг владельца." +
                      Environment.NewLine + "   Эффекты от нескольких Mekansm Aura не складываются.";
                bonusesParams = isEng
                    ? new[] { "All Attributes", "Armor" }
                    : new[] { "ко всем атрибутам", "к броне" };
                descriptionBonusGray = isEng
                    ? new[]
                    {
                        "AURA HEALTH REGEN", "RESTORE HEAL", "RESTORE ARMOR", "RESTORE ARMOR DURATION",
                        "AURA/RESTORE RADIUS"
                    }
                    : new[]
                    {
                        "ВОССТАНОВЛЕНИЕ ЗДОРОВЬЯ В АУРЕ", "ЛЕЧЕНИЕ ОТ RESTORE", "ДОП. БРОНЯ ОТ RESTORE",
                        "ВРЕМЯ ДЕЙСТВИЯ ДОП. БРОНИ", "РАДИУС АУРЫ/СПОСОБНОСТИ"
                    };
                description = isEng
                    ? "A glowing jewel formed out of assorted parts that somehow fit together perfectly."
                    : "Светящаяся драгоценность, собранная из частей, которые идеально дополняют друг друга.";
                bonusesValues = new[] { "5", "5" };
                descriptionBonusGrayValues = new[] { "4", "250", "2", "25", "900" };
                colorItemName = ColorBlue;
                cost = 2300;
                cooldown = 65;
                manacost = 225;
                break;
            // Id 70 sets cooldown 55 and leaves manacost at 0. Its two bonus values, 50 and 250,
            // go to Movement Speed and Mana in that order.
            case 70:
                castRestrictManaText = isEng
                    ? "Active: Replenish Mana - Restores mana to all allies in a 900 area around the hero." +
                      Environment.NewLine + "   Flat movement speed bonuses from multiple pairs of boots do not stack."
                    : "Активируемая: Replenish Mana — восстанавливает ману всем союзникам в радиусе 900 вокруг героя." +
                      Environment.NewLine +
                      "   Основные бонусы к скорости передвижения от нескольких пар ботинок не складываются.";
                bonusesParams = isEng ? new[] { "Movement Speed", "Mana" } : new[] { "к скорости передвижения", "к мане" };
                descriptionBonusGray = isEng
                    ? new[] { "REPLENISH MANA RESTORE", "REPLENISH CAST RADIUS" }
                    : new[] { "ПОПОЛНЯЕТ МАНЫ", "РАДИУС ДЕЙСТВИЯ" };
                description = isEng
                    ? "Magi equipped with these boots are valued in battle."
                    : "В этих ботинках маг становится более ценным в бою.";
                bonusesValues = new[] { "50", "250" };
                descriptionBonusGrayValues = new[] { "135", "900" };
                colorItemName = ColorBlue;
                cost = 1300;
                cooldown = 55;
                break;
            // Id 71 has the longest gray list, eight labels with eight values. Values may carry a
            // unit, as 20% for AURA BOOST THRESHOLD, because they are inserted verbatim as text.
            case 71:
                castRestrictManaText = isEng
                    ? "Active: Mend - Restores 250 health and 160 mana to nearby allies, and removes most negative buffs from the caster." +
                      Environment.NewLine +
                      "Passive: Guardian Aura - Provides nearby allies with 4 health regeneration and 2 bonus armor. If an allied hero's health falls below 20%, they receive 15 health regeneration and 15 armor."
                    : "Активируемая: Mend - восстанавливает 250 здоровья и 160 маны всем окружающим союзникам, а также рассеивает большинство отрицательных эффектов на владельце." +
                      Environment.NewLine +
                      "Пассивная: Guardian Aura - дарует окружающим союзникам +4 к восстановлению здоровья и +2 к броне. Если в радиусе действия есть союзный герой, уровень здоровья которого ниже 20%, то для него восстановление здоровья увеличивается до 15, а броня — до 15.";
                bonusesParams = isEng
                    ? new[] { "Movement Speed", "Mana", "All Attributes", "Armor" }
                    : new[] { "к скорости передвижения", "к мане", "ко всем атрибутам", "к броне" };
                descriptionBonusGray = isEng
                    ? new[]
                    {
                        "AURA HEALTH REGEN", "AURA ARMOR", "AURA BOOST HEALTH REGEN", "AURA BOOST ARMOR",
                        "AURA BOOST THRESHOLD", "MEND HEAL", "MEND MANA RESTORE", "AURA/MEND RADIUS"
                    }
                    : new[]
                    {
                        "ВОССТАНОВЛЕНИЕ ЗДОРОВЬЯ В АУРЕ", "ДОП. БРОНЯ В АУРЕ", "ВОССТАНОВЛЕНИЕ ЗДОРОВЬЯ ДЛЯ РАНЕНЫХ",
                        "ДОП. БРОНЯ ДЛЯ РАНЕНЫХ", "ПОРОГ УСИЛЕНИЯ АУРЫ", "ЛЕЧЕНИЕ ОТ СПОСОБНОСТИ",
                        "МАНЫ ОТ СПОСОБНОСТИ", "РАДИУС ДЕЙСТВИЯ"
                    };
                description = isEng
                    ? "One of many holy instruments constructed to honor the Omniscience."
                    : "Один из множества священных инструментов, созданных во славу Всезнающего.";
                bonusesValues = new[] { "50", "250", "5", "5" };
                descriptionBonusGrayValues = new[] { "4", "2", "15", "15", "20%", "250", "160", "900" };
                colorItemName = ColorBlue;
                cost = 5250;
                cooldown = 40;
                break;
            // Id 72 assigns its gray values before its description; order inside a case does not
            // matter, since everything is read after the switch. PHASE DURATION pairs with 3.6.
            case 72:
                castRestrictManaText = isEng
                    ? "Active: Phase - Gives increased movement speed and lets you move through units. Phase is cancelled upon using another item or ability." +
                      Environment.NewLine +
                      "   Flat movement speed bonuses from multiple pairs of boots do not stack."
                    : "Активируемая: Phase — увеличивает скорость передвижения и позволяет проходить сквозь юнитов. Эффект снимается преждевременно, если будет использован другой предмет или способность." +
                      Environment.NewLine +
                      "   Основные бонусы к скорости передвижения от нескольких пар ботинок не складываются.";
                bonusesParams = isEng ? new[] { "Movement Speed", "Damage" } : new[] { "к скорости передвижения", "УРОНА" };
                descriptionBonusGray = isEng
                    ? new[] { "PHASE MOVE BOOST MELEE", "PHASE MOVE BOOST RANGED", "PHASE DURATION" }
                    : new[]
                    {
                        "УВЕЛИЧЕНИЕ СКОРОСТИ ГЕРОЯМ БЛИЖНЕГО БОЯ", "УВЕЛИЧЕНИЕ СКОРОСТИ ГЕРОЯМ ДАЛЬНЕГО БОЯ",
                        "ДЛИТЕЛЬНОСТЬ ДЕЙСТВИЯ"
                    };
                descriptionBonusGrayValues = new[] { "24%", "20%", "3.6" };
                description = isEng
                    ? "Boots that allow the wearer to travel between the ether."
                    : "Ботинки, которые позволяют владельцу путешествовать между мирами.";
                bonusesValues = new[] { "45", "24" };
                colorItemName = ColorGreen;
                cost = 1240;
                cooldown = 8;
                break;
            // Id 73 has no gray stats. Its cooldown, 13, matches the 13 seconds in its ability
            // text, and it takes the blue name color where 72 and 74 take green.
            case 73:
                castRestrictManaText = isEng
                    ? "Passive: Break - Whenever you attack or are attacked, the health regeneration and 30 Movement Speed are lost for 13 seconds."
                    : "Пассивная: Break — Tranquil Boots теряют регенерацию здоровья и 30 скорости передвижения на 13 секунд, если владелец атаковал или атакован.";
                bonusesParams = isEng
                    ? new[] { "Movement Speed", "Armor", "HP Regeneration" }
                    : new[] { "к скорости передвижения", "к броне", "к регенерации здоровья" };
                description = isEng
                    ? "While they increase the longevity of the wearer, this boot is not particularly reliable."
                    : "Хоть эти сапоги и увеличивают выживаемость обладателя, они не слишком надежны.";
                bonusesValues = new[] { "85", "3", "12" };
                colorItemName = ColorBlue;
                cost = 1000;
                cooldown = 13;
                break;
            // Id 74 is the item whose recipe is registered with isPt; its description is built
            // like any other. The Russian second label is worded differently from the English but
            // keeps index 1, paired with 9.
            case 74:
                castRestrictManaText = isEng
                    ? "Active: Switch Attribute - Changes selected attribute between Strength, Agility and Intelligence." +
                      Environment.NewLine +
                      "   Flat movement speed bonuses from multiple pairs of boots do not stack, nor does the attack speed bonus from multiple Power Treads."
                    : "Активируемая: Switch Attribute — меняет значение выбранного параметра между силой, ловкостью и интеллектом." +
                      Environment.NewLine +
                      "   Основные бонусы к скорости передвижения от нескольких пар ботинок не складываются. Бонусы к скорости атаки от нескольких Power Treads не складываются.";
                bonusesParams = isEng
                    ? new[] { "Movement Speed", "Strength", "Attack Speed" }
                    : new[] { "к скорости передвижения", "к атрибуту", "к скорости атаки" };
                description = isEng
                    ? "A pair of tough-skinned boots that change to meet the demands of the wearer."
                    : "Пара сапог, выделанных из жесткой кожи, которая способна изменять свои свойства по желанию владельца.";
                bonusesValues = new[] { "50", "9", "25" };
                colorItemName = ColorGreen;
                cost = 1350;
                break;
            // Ids 75 and 77 share labels, value 100, cooldown 45 and manacost 75; only the ability
            // text and cost, 2400 against 4400, differ. The recipe of 77 is 56 plus 75.
            case 75:
                castRestrictManaText = isEng
                    ? "Active: Teleport - Teleports you to an allied non-hero unit or structure. Double-click to teleport to your team's base fountain." +
                      Environment.NewLine +
                      "   Flat movement speed bonuses from multiple pairs of boots do not stack."
                    : "Активируемая: Teleport — телепортирует вас к дружественному юниту, не являющимся героем, или сооружению. Двойное нажатие телепортирует вас к фонтану вашей команды." +
                      Environment.NewLine +
                      "   Основные бонусы к скорости передвижения от нескольких пар ботинок не складываются.";
                bonusesParams = isEng ? new[] { "Movement Speed" } : new[] { "к скорости передвижения" };
                description = isEng
                    ? "Winged boots that grant omnipresence."
                    : "Крылатые сапоги, дающие вездесущность.";
                bonusesValues = new[] { "100" };
                colorItemName = ColorGreen;
                cost = 2400;
                cooldown = 45;
                manacost = 75;
                break;
            // Id 77 repeats the stats of 75; its English text differs only in naming allied heroes
            // among the teleport targets.
            case 77:
                castRestrictManaText = isEng
                    ? "Active: Teleport - Teleports you to an allied heroes, unit or structure. Double-click to teleport to your team's base fountain." +
                      Environment.NewLine +
                      "   Flat movement speed bonuses from multiple pairs of boots do not stack."
                    : "Активируемая: Teleport — телепортирует вас к дружественному герою, юниту, или сооружению. Двойное нажатие телепортирует вас к фонтану вашей команды." +
                      Environment.NewLine +
                      "   Основные бонусы к скорости передвижения от нескольких пар ботинок не складываются.";
                bonusesParams = isEng ? new[] { "Movement Speed" } : new[] { "к скорости передвижения" };
                description = isEng
                    ? "Winged boots that grant omnipresence."
                    : "Крылатые сапоги, дающие вездесущность.";
                bonusesValues = new[] { "100" };
                colorItemName = ColorGreen;
                cost = 4400;
                cooldown = 45;
                manacost = 75;
                break;
            // Id 79 has six bonus pairs: five values are 6, and Intelligence, at index 5, is 18.
            // The gray values 25%, 600 and 16 line up with its three gray labels.
            case 79:
                castRestrictManaText = isEng
                    ? "Active: Magic Weakness - Emits a weakening blast that increases the magic damage enemies take. Lasts 16.0 seconds."
                    : "Активируемая: Magic Weakness — ослабляет врагов, увеличивая магический урон, наносимый им, в течение 16.0 секунд.";
                bonusesParams = isEng
                    ? new[] { "HP Regeneration", "Armor", "Agility", "Strength", "Damage", "Intelligence" }
                    : new[] { "к регенерации здоровья", "к броне", "к ловкости", "к силе", "УРОНА", "к интеллекту" };
                descriptionBonusGray = isEng
                    ? new[] { "INCREASED MAGIC DAMAGE", "MAGIC WEAKNESS RADIUS", "MAGIC WEAKNESS DURATION" }
                    : new[] { "ДОП. МАГИЧЕСКИЙ УРОН", "РАДИУС ДЕЙСТВИЯ", "ДЛИТЕЛЬНОСТЬ ДЕЙСТВИЯ" };
                description = isEng
                    ? "The headwear of corrupt magi."
                    : "Головной убор испорченных магов.";
                bonusesValues = new[] { "6", "6", "6", "6", "6", "18" };
                descriptionBonusGrayValues = new[] { "25%", "600", "16" };
                colorItemName = ColorBlue;
                cost = 2270;
                cooldown = 20;
                manacost = 50;
                break;
            // Id 80 sets cooldown 100 with no manacost; its single gray label, TRANSMUTE CAST
            // RANGE, pairs with 600.
            case 80:
                castRestrictManaText = isEng
                    ? "Active: Transmute - Kills a non-hero target for 190 gold and 2.5x experience. Cannot be used on Ancient Creeps."
                    : "Активируемая: Transmute — мгновенно убивает цель (не героя), давая 190 золота и в 2,5 раза больше опыта. Невозможно использовать на древних крипах.";
                bonusesParams = isEng ? new[] { "Attack Speed" } : new[] { "к скорости атаки" };
                descriptionBonusGray = isEng ? new[] { "TRANSMUTE CAST RANGE" } : new[] { "ДАЛЬНОСТЬ ПРИМЕНЕНИЯ" };
                description = isEng
                    ? "Preserved through unknown magical means, the Hand of Midas is a weapon of greed, sacrificing animals to line the owner's pockets."
                    : "Никому не известно, как этот артефакт сохранился до наших времен. Однако Hand of Midas все еще существует и исправно служит владельцу, превращая в золото любое живое существо, которого он коснется.";
                bonusesValues = new[] { "30" };
                descriptionBonusGrayValues = new[] { "600" };
                colorItemName = ColorGreen;
                cost = 2050;
                cooldown = 100;
                break;
            // Id 81 takes the orange name color and has only a passive, so cooldown and manacost
            // stay 0; ARMOR REDUCTION pairs with 7.
            case 81:
                castRestrictManaText = isEng
                    ? "Passive: Corruption - Your attacks reduce target's armor for 15 seconds." + Environment.NewLine +
                      "   Desolator is a Unique Attack Modifier, and does not stack with other Unique Attack Modifiers."
                    : "Пассивная: Corruption — ваши атаки уменьшают броню цели на 15 секунд." +
                      Environment.NewLine +
                      "   Desolator — уникальный модификатор атаки, он не будет сочетаться с другими уникальными модификаторами атаки.";
                bonusesParams = isEng ? new[] { "Damage" } : new[] { "УРОНА" };
                descriptionBonusGray = isEng ? new[] { "ARMOR REDUCTION" } : new[] { "СНИЖЕНИЕ БРОНИ" };
                description = isEng
                    ? "A wicked weapon, used in torturing political criminals."
                    : "Это проклятое оружие использовалось при пытках особо опасных преступников.";
                bonusesValues = new[] { "50" };
                descriptionBonusGrayValues = new[] { "7" };
                colorItemName = ColorOrange;
                cost = 3500;
                break;
            // Id 82 takes the purple color. Its gray values 14 and 175 repeat the duration and
            // bonus damage written into its ability text, so both places need editing together.
            case 82:
                castRestrictManaText = isEng
                    ? "Active: Shadow Walk - Makes you invisible until the duration ends, or until you attack or cast a spell. While Shadow Walk is active, you move 20% faster and can move through units. If attacking to end the invisibility, you gain 175 bonus damage on that attack. Lasts 14.0 seconds"
                    : "Активируемая: Shadow Walk — делает вас невидимым на время действия или до момента вашей атаки или использования заклинания. Пока Shadow Walk активна, вы движетесь на 20% быстрее и можете проходить сквозь юнитов. Атака, раскрывающая невидимость, нанесет 175 дополнительного урона. Длится 14.0 секунд.";
                bonusesParams = isEng ? new[] { "Damage", "Attack Speed" } : new[] { "УРОНА", "к скорости атаки" };
                descriptionBonusGray = isEng
                    ? new[] { "SHADOW WALK DURATION", "SHADOW WALK DAMAGE" }
                    : new[] { "ДЛИТЕЛЬНОСТЬ НЕВИДИМОСТИ", "УРОН ИЗ НЕВИДИМОСТИ" };
                description = isEng
                    ? "The blade of a fallen king, it allows you to move unseen and strike from the shadows."
                    : "Клинок павшего короля позволяет вам передвигаться незамеченным и наносить удар из тени.";
                bonusesValues = new[] { "22", "30" };
                descriptionBonusGrayValues = new[] { "14", "175" };
                colorItemName = ColorPurple;
                cost = 2800;
                cooldown = 28;
                manacost = 75;
                break;
            // Id 83 has ability text but no gray stats. The third bonus value, 8%, carries its own
            // percent sign, so the line reads + 8% Movement Speed.
            case 83:
                castRestrictManaText = isEng
                    ? "Yasha-based movement speed bonuses from multiple items do not stack."
                    : "Процентные бонусы к скорости от нескольких предметов на основе Yasha не складываются.";
                bonusesParams = isEng
                    ? new[] { "Agility", "Attack Speed", "Movement Speed" }
                    : new[] { "к ловкости", "к скорости атаки", "к скорости передвижения " };
                description = isEng
                    ? "Yasha is regarded as the swiftest weapon ever created. "
                    : "Yasha считается самым скоростным оружием из всех когда-либо созданных.";
                bonusesValues = new[] { "16", "15", "8%" };
                colorItemName = ColorOrange;
                cost = 2050;
                break;
            // Id 84: three bonuses and eight gray pairs. The bonus damage 225 appears both in its
            // ability text and at gray index 5, and the duration 14 at index 4.
            case 84:
                castRestrictManaText = isEng
                    ? "Active: Shadow Walk - Makes you invisible until the duration ends, or until you attack or cast a spell. While invisible, you move 20% faster and can move through units. Attacking to end the invisibility will deal 225 bonus damage to the target, disable their passive abilities, and reduce their damage output." +
                      Environment.NewLine +
                      "Passive: Lesser Maim - Each attack has a chance to slow the enemy's movement and attack speed for 4.0 seconds."
                    : "Активируемая: Shadow Walk — делает вас невидимым на время действия или до момента вашей атаки или использования заклинания. Пока Shadow Walk активна, вы движетесь на 20% быстрее и можете проходить сквозь юнитов. Атака, раскрывающая невидимость, нанесет 225 дополнительного урона, отключит пассивные способности цели и уменьшит весь наносимый ею урон." +
                      Environment.NewLine +
                      "Пассивная: Lesser Maim — каждая атака получает шанс нанести травму, уменьшающую скорость передвижения и атаки врага на 4.0 сек.";
                bonusesParams = isEng
                    ? new[] { "Damage", "Attack Speed", "Strength" }
                    : new[] { "УРОНА", "к скорости атаки", "к силе" };
                descriptionBonusGray = isEng
                    ? new[]
                    {
                        "MAIM CHANCE", "MAIM MOVE SLOW", "MAIM ATTACK SLOW", "MAIM DURATION", "SHADOW WALK DURATION",
                        "BONUS ATTACK DAMAGE", "ENEMY DAMAGE REDUCTION", "REDUCTION DURATION"
                    }
                    : new[]
                    {
                        "ШАНС НАНЕСТИ ТРАВМУ", "ЗАМЕДЛЕНИЕ ПЕРЕДВИЖЕНИЯ", "ЗАМЕДЛЕНИЕ АТАКИ", "ДЛИТЕЛЬНОСТЬ ТРАВМЫ",
                        "ДЛИТЕЛЬНОСТЬ НЕВИДИМОСТИ", "УРОН ИЗ НЕВИДИМОСТИ", "СНИЖЕНИЕ УРОНА ЦЕЛИ", "ДЛИТЕЛЬНОСТЬ СНИЖЕНИЯ УРОНА"
                    };
                description = isEng
                    ? "Once used to slay an unjust king, only to have the kingdom erupt into civil war in the aftermath."
                    : "Повергнув несправедливого правителя, этот клинок лишь развязал гражданскую войну.";
                bonusesValues = new[] { "32", "30", "16" };
                descriptionBonusGrayValues = new[] { "15%", "20%", "20", "4", "14", "225", "40", "5" };
                colorItemName = ColorPurple;
                cost = 5450;
                cooldown = 24;
                manacost = 75;
                break;
            // Id 85: the four gray values are the maim figures 15%, 20%, 20 and 4. The same four
            // labels open the gray lists of 84 and 118, and 87 uses them with larger values.
            case 85:
                castRestrictManaText = isEng
                    ? "Passive: Lesser Maim - Each attack has a chance to slow the enemy's movement and attack speed for 4.0 seconds."
                    : "Пассивная: Lesser Maim — каждая атака получает шанс нанести травму, уменьшающую скорость передвижения и атаки врага на 4.0 сек.";
                bonusesParams = isEng ? new[] { "Damage", "Strength" } : new[] { "УРОНА", "к силе" };
                descriptionBonusGray = isEng
                    ? new[] { "MAIM CHANCE", "MAIM MOVEMENT SLOW", "MAIM ATTACK SLOW", "MAIM DURATION" }
                    : new[] { "ШАНС НАНЕСТИ ТРАВМУ", "ЗАМЕДЛЕНИЕ ПЕРЕДВИЖЕНИЯ", "ЗАМЕДЛЕНИЕ АТАКИ", "ДЛИТЕЛЬНОСТЬ ТРАВМЫ" };
                description = isEng
                    ? "Sange is an unusually accurate weapon, seeking weak points automatically."
                    : "Sange отыскивает слабые места врагов и бьет точно в них.";
                bonusesValues = new[] { "10", "16" };
                descriptionBonusGrayValues = new[] { "15%", "20%", "20", "4" };
                colorItemName = ColorOrange;
                cost = 2050;
                break;
            // Id 86: Spell Resistance is given as 15%, so the bonus line reads + 15% Spell
            // Resistance; the gray values 0.6 and 45% match its ability text.
            case 86:
                castRestrictManaText = isEng
                    ? "Active: Glimmer - After a 0.6 second delay, grants invisibility and 45% magic resistance to you or a target allied unit. Can be cast while channelling."
                    : "Активируемая: Glimmer - делает вас или союзника невидимым спустя 0.6 сек., а также дает цели 45% к сопротивлению магии. Можно использовать во время произнесения заклинаний.";
                bonusesParams = isEng
                    ? new[] { "Attack Speed", "Spell Resistance" }
                    : new[] { "к скорости атаки", "к сопротивлению магии" };
                descriptionBonusGray = isEng
                    ? new[] { "GLIMMER FADE TIME", "GLIMMER MAGIC RESISTANCE", "GLIMMER DURATION" }
                    : new[] { "ЗАДЕРЖКА НЕВИДИМОСТИ", "СОПРОТИВЛЕНИЕ МАГИИ В НЕВИДИМОСТИ", "ДЛИТЕЛЬНОСТЬ" };
                description = isEng
                    ? "The stolen cape of a master illusionist."
                    : "Украденная накидка великого иллюзиониста.";
                bonusesValues = new[] { "20", "15%" };
                descriptionBonusGrayValues = new[] { "0.6", "45%", "5" };
                colorItemName = ColorBlue;
                cost = 1950;
                cooldown = 16;
                manacost = 110;
                break;
            // Id 87: every bonus value is 16, the last written as 16% for movement speed; the gray
            // values 16%, 32%, 32 and 5 pair with the four maim labels.
            case 87:
                castRestrictManaText = isEng
                    ? "Passive: Greater Maim - Each attack has a chance to slow the enemy's movement and attack speed for 5.0 seconds." +
                      Environment.NewLine + "   Yasha-based movement speed bonuses from multiple items do not stack."
                    : "Пассивная: Greater Maim — каждая атака получает шанс нанести травму, уменьшающую скорость передвижения и атаки врага на 5.0 сек." +
                      Environment.NewLine +
                      "   Процентная прибавка к скорости передвижения от нескольких предметов на основе Yasha не суммируется.";
                bonusesParams = isEng
                    ? new[] { "Damage", "Strength", "Agility", "Attack Speed", "Movement Speed" }
                    : new[] { "УРОНА", "к силе", "к ловкости", "к скорости атаки", "к скорости передвижения" };
                descriptionBonusGray = isEng
                    ? new[] { "MAIM CHANCE", "MAIM MOVEMENT SLOW", "MAIM ATTACK SLOW", "MAIM DURATION" }
                    : new[] { "ШАНС НАНЕСТИ ТРАВМУ", "ЗАМЕДЛЕНИЕ ПЕРЕДВИЖЕНИЯ", "ЗАМЕДЛЕНИЕ АТАКИ", "ДЛИТЕЛЬНОСТЬ ТРАВМЫ" };
                description = isEng
                    ? "Sange and Yasha, when attuned by the moonlight and used together, become a very powerful combination."
                    : "Sange и Yasha, собранные вместе и ведомые лунным светом, становятся грозным оружием.";
                bonusesValues = new[] { "16", "16", "16", "16", "16%" };
                descriptionBonusGrayValues = new[] { "16%", "32%", "32", "5" };
                colorItemName = ColorOrange;
                cost = 4100;
                break;
            // Ids 88 and 90 share ability text and gray labels; 88 pairs them with 20% and 175%,
            // 90 with 30% and 220%.
            case 88:
                castRestrictManaText = isEng
                    ? "Passive: Critical Strike - Grants each attack a chance to deal additional damage. Critical Strike does not work against buildings."
                    : "Пассивная: Critical Strike — дает шанс нанести дополнительный урон при каждой атаке. Строениям дополнительный урон не наносится.";
                bonusesParams = isEng ? new[] { "Damage" } : new[] { "УРОНА" };
                descriptionBonusGray = isEng
                    ? new[] { "CRITICAL CHANCE", "CRITICAL DAMAGE" }
                    : new[] { "ШАНС КРИТА", "КРИТИЧЕСКИЙ УРОН" };
                description = isEng
                    ? "A blade forged from rare crystals, it seeks weak points in enemy armor."
                    : "Клинок, скованный из редких кристаллов. Он находит слабые места в броне врага. ";
                bonusesValues = new[] { "30" };
                descriptionBonusGrayValues = new[] { "20%", "175%" };
                colorItemName = ColorPurple;
                cost = 2120;
                break;
            // Id 89 sets manacost before cooldown and cost, which has no effect on the result.
            // BARRIER BLOCK pairs with 325, the figure in its ability text.
            case 89:
                castRestrictManaText = isEng
                    ? "Active: Creastes a spell shield that absorbs up to 325 magical damage."
                    : "Активная: Создает вокруг вашего героя щит, который блокирует до 325 магического урона.";
                bonusesParams = isEng
                    ? new[] { "HP Regeneration", "Spell Resistance" }
                    : new[] { "к регенерации здоровья", "к сопротивлению магии" };
                descriptionBonusGray = isEng
                    ? new[] { "BARRIER BLOCK", "BARRIER DURATION" }
                    : new[] { "МАГИЧЕСКИЙ ЩИТ", "ДЛИТЕЛЬНОСТЬ ЩИТА" };
                description = isEng
                    ? "A furred, magic resistant headpiece that is feared by wizards."
                    : "Покрытый мехом головной убор, который ограждает владельца от разрушительного воздействия магии.";
                bonusesValues = new[] { "9", "30%" };
                descriptionBonusGrayValues = new[] { "325", "12" };
                colorItemName = ColorPurple;
                manacost = 75;
                cooldown = 60;
                cost = 2100;
                break;
            // Id 90: a single bonus, Damage 81, and the same two gray labels as 88 with higher
            // values.
            case 90:
                castRestrictManaText = isEng
                    ? "Passive: Critical Strike - Grants each attack a chance to deal additional damage. Critical Strike does not work against buildings."
                    : "Пассивная: Critical Strike — дает шанс нанести дополнительный урон при каждой атаке. Строениям дополнительный урон не наносится.";
                bonusesParams = isEng ? new[] { "Damage" } : new[] { "УРОНА" };
                descriptionBonusGray = isEng
                    ? new[] { "CRITICAL CHANCE", "CRITICAL DAMAGE" }
                    : new[] { "ШАНС КРИТА", "КРИТИЧЕСКИЙ УРОН" };
                description = isEng
                    ? "A weapon of incredible power that is difficult for even the strongest of warriors to control."
                    : "Оружие невероятной силы, с которым нелегко управиться даже самому сильному воину.";
                bonusesValues = new[] { "81" };
                descriptionBonusGrayValues = new[] { "30%", "220%" };
                colorItemName = ColorPurple;
                cost = 5520;
                break;
            // Id 91 has six gray pairs; AURA RADIUS and BARRIER CAST RADIUS both pair with 900,
            // while BARRIER SPELL BLOCK pairs with 400.
            case 91:
                castRestrictManaText = isEng
                    ? "Active: Barrier - Gives a shield that blocks 400 spell damage to all allies in a 900 radius." +
                      Environment.NewLine +
                      "Passive: Insight Aura - Gives allied units 4 health regeneration and 10% magic resistance in a 900 radius. The aura's bonus magic resistance is not applied to the equipped hero."
                    : "Активируемая: Barrier — создает на себе и союзниках, находящихся в радиусе 900, магический барьер, блокирующий 400 магического урона." +
                      Environment.NewLine +
                      "Пассивная: Insight Aura — увеличивает скорость восстановления здоровья на 4 у союзников в радиусе 900 вокруг владельца и увеличивает их сопротивление магии на 10%. Сопротивление магии от ауры не действует на владельца предмета.";

                bonusesParams = isEng
                    ? new[] { "HP Regeneration", "Spell Resistance" }
                    : new[] { "к регенерации здоровья", "к сопротивлению магии" };
                descriptionBonusGray = isEng
                    ? new[]
                    {
                        "AURA HEALTH REGEN", "AURA MAGIC RESISTANCE", "AURA RADIUS", "BARRIER SPELL BLOCK",
                        "BARRIER DURATION", "BARRIER CAST RADIUS"
                    }
                    : new[]
                    {
                        "ВОССТАНОВЛЕНИЕ ЗДОРОВЬЯ В АУРЕ", "СОПРОТИВЛЕНИЕ МАГИИ В АУРЕ", "РАДИУС АУРЫ", "БЛОКИРУЕТ УРОНА",
                        "ДЛИТЕЛЬНОСТЬ БАРЬЕРА", "ДАЛЬНОСТЬ ПРИМЕНЕНИЯ"
                    };
                description = isEng
                    ? "A powerful artifact of mysterious origin, it creates barriers against magical forces."
                    : "Могущественный артефакт таинственного происхождения. Он создает барьеры против магических сил.";
                bonusesValues = new[] { "9", "30%" };
                descriptionBonusGrayValues = new[] { "4", "10%", "900", "400", "12", "900" };
                colorItemName = ColorBlue;
                cost = 3500;
                cooldown = 60;
                manacost = 100;
                break;
            // Id 92: a single bonus line and seven gray pairs, with the two lifesteal labels at
            // indexes 4 and 5 pairing with 15% and 10%.
            case 92:
                castRestrictManaText = isEng
                    ? "Passive: Vladmir's Aura - Grants lifesteal, health regeneration, mana regeneration, bonus attack damage, and armor to allies in a 900 radius. The lifesteal percentage is based on whether the equipped hero is melee or ranged." +
                      Environment.NewLine + "   Multiple instances of Vladmir's Aura do not stack."
                    : "Пассивная: Vladmir's Aura — дает эффект вампиризма, дополнительный урон и броню, а также усиливает восстановление здоровья и маны у всех союзников в радиусе 900. Эффект вампиризма Vladmir's Aura зависит от типа атаки героя." +
                      Environment.NewLine + "   Эффекты от нескольких Vladmir's Aura не складываются.";
                bonusesParams = isEng ? new[] { "All Attributes" } : new[] { "ко всем атрибутам" };
                descriptionBonusGray = isEng
                    ? new[]
                    {
                        "AURA HEALTH REGEN", "AURA MANA REGEN", "AURA BONUS ARMOR", "AURA BONUS ATTACK DAMAGE",
                        "AURA MELEE LIFESTEAL", "AURA RANGED LIFESTEAL", "AURA RADIUS"
                    }
                    : new[]
                    {
                        "ВОССТАНОВЛЕНИЕ ЗДОРОВЬЯ В АУРЕ", "РЕГЕН МАНЫ В АУРЕ", "АУРА ДОП. БРОНИ", "ДОП. УРОН В АУРЕ",
                        "ВАМПИРИЗМ В БЛИЖНЕМ БОЮ", "ВАМПИРИЗМ В ДАЛЬНЕМ БОЮ", "РАДИУС АУРЫ"
                    };
                description = isEng
                    ? "An eerie mask that is haunted with the malice of a fallen vampire."
                    : "Жуткая маска, проклятая злобой павшего вампира.";
                bonusesValues = new[] { "2" };
                descriptionBonusGrayValues = new[] { "3", "0.8", "5", "15%", "15%", "10%", "900" };
                colorItemName = ColorBlue;
                cost = 2325;
                break;
            // Id 93: BLOCK CHANCE 100%, melee block 32 and ranged block 16; 95 repeats these three
            // as its first gray pairs.
            case 93:
                castRestrictManaText = isEng
                    ? "Passive: Damage Block - Gives the wielder a chance to block damage from each incoming attack based on whether the equipped hero is melee or ranged."
                    : "Пассивная: Damage Block — дает владельцу шанс отразить часть урона от каждой атаки в зависимости от типа атаки вашего героя.";
                bonusesParams = isEng
                    ? new[] { "Health", "HP Regeneration" }
                    : new[] { "к здоровью", "к регенерации здоровья" };
                descriptionBonusGray = isEng
                    ? new[] { "BLOCK CHANCE", "BLOCK DAMAGE MELEE", "BLOCK DAMAGE RANGED" }
                    : new[]
                    {
                        "ШАНС БЛОКА", "БЛОК УРОНА ГЕРОЯМИ БЛИЖНЕГО БОЯ", "БЛОК УРОНА ГЕРОЯМИ ДАЛЬНЕГО БОЯ"
                    };
                description = isEng
                    ? "A powerful shield that defends its wielder from even the most vicious of attacks."
                    : "Мощный щит, защищающий своего хозяина даже от самых яростных атак.";
                bonusesValues = new[] { "250", "6" };
                descriptionBonusGrayValues = new[] { "100%", "32", "16" };
                colorItemName = ColorPurple;
                cost = 2150;
                break;
            // Id 94: the 53% creep chance appears both in the ability text and as the third gray
            // value, after the melee and ranged blocks 20 and 10.
            case 94:
                castRestrictManaText = isEng
                    ? "Passive: Damage Block - Blocks physical attack damage based on whether the equipped hero is ranged or melee. Poor Man's Shield will always block attacks from enemy Heroes, but has a 53% chance to block damage from creeps."
                    : "Пассивная: Damage Block — блокирует некоторое количество урона, наносимого физической атакой, в зависимости от типа атаки вашего героя. Poor Man's Shield всегда будет блокировать урон, наносимый вражескими героями, но урон от крипов блокируется с вероятностью в 53%.";
                bonusesParams = isEng ? new[] { "Agility" } : new[] { "к ловкости" };
                descriptionBonusGray = isEng
                    ? new[] { "MELEE DAMAGE BLOCK", "RANGED DAMAGE BLOCK", "CREEP BLOCK CHANCE" }
                    : new[]
                    {
                        "БЛОК УРОНА НА ГЕРОЯХ БЛИЖНЕГО БОЯ", "БЛОК УРОНА НА ГЕРОЯХ ДАЛЬНЕГО БОЯ",
                        "ШАНС БЛОКА УДАРОВ КРИПОВ"
                    };
                description = isEng
                    ? "A busted old shield that seems to block more than it should."
                    : "Потрескавшийся старый щит, который, однако, способен защищать сильнее, чем кажется на первый взгляд.";
                bonusesValues = new[] { "6" };
                descriptionBonusGrayValues = new[] { "20", "10", "53%" };
                colorItemName = ColorGreen;
                cost = 500;
                break;
            // Id 95 has seven gray pairs: the three block figures copied from 93, then four GUARD
            // values, with GUARD DAMAGE BLOCK last at 55.
            case 95:
                castRestrictManaText = isEng
                    ? "Active: Guard - Grant nearby allied heroes a 100% chance to block 55 damage from each incoming attack, along with 2 armor. Lasts 10 seconds." +
                      Environment.NewLine +
                      "Passive: Damage Block - Gives the wearer a chance to block damage from each incoming attack based on whether the equipped hero is melee or ranged."
                    : "Активируемая: Guard — дает героям поблизости 2 брони и 100% шанс заблокировать 55 урона от каждой атаки. Длится 10 секунд." +
                      Environment.NewLine +
                      "Пассивная: Damage Block — дает носителю шанс заблокировать урон от каждой атаки, зависящий от типа атаки владельца.";
                bonusesParams = isEng
                    ? new[] { "Health", "HP Regeneration", "All Attributes", "Armor" }
                    : new[] { "к здоровью", "к регенерации здоровья", "ко всем атрибутам", "к броне" };
                descriptionBonusGray = isEng
                    ? new[]
                    {
                        "BLOCK CHANCE", "BLOCK DAMAGE MELEE", "BLOCK DAMAGE RANGED", "GUARD ARMOR", "GUARD DURATION",
                        "GUARD RADIUS", "GUARD DAMAGE BLOCK"
                    }
                    : new[]
                    {
                        "ШАНС БЛОКА", "БЛОК УРОНА У ГЕРОЕВ БЛИЖНЕГО БОЯ", "БЛОК УРОНА У ГЕРОЕВ ДАЛЬНЕГО БОЯ",
                        "БРОНИ ОТ GUARD", "ДЛИТЕЛЬНОСТЬ GUARD", "РАДИУС GUARD", "БЛОК УРОНА ОТ GUARD"
                    };
                description = isEng
                    ? "A cuirass originally built to protect against the dreaded Year Beast."
                    : "Кираса, изначально выкованная, чтобы защищать от ужасающего Годня.";
                bonusesValues = new[] { "250", "6", "2", "5" };
                descriptionBonusGrayValues = new[] { "100%", "32", "16", "2", "10", "900", "55" };
                colorItemName = ColorPurple;
                cost = 3550;
                cooldown = 60;
                break;
            // Id 96: DAMAGE RETURN DURATION pairs with 4.5, matching its ability text; cooldown 13
            // and manacost 25.
            case 96:
                castRestrictManaText = isEng
                    ? "Active: Damage Return - Reflects any damage taken back to the unit that dealt the damage. Lasts 4.5 seconds."
                    : "Активируемая: Damage Return — отражает любой получаемый урон наносящему его врагу в течение 4.5 сек.";
                bonusesParams = isEng ? new[] { "Damage", "Armor", "Intelligence" } : new[] { "УРОНА", "к броне", "к интеллекту" };
                descriptionBonusGray = isEng ? new[] { "DAMAGE RETURN DURATION" } : new[] { "ДЛИТЕЛЬНОСТЬ ДЕЙСТВИЯ" };
                description = isEng
                    ? "A razor-sharp coat of mail, it is the choice of selfless martyrs in combat."
                    : "Острая, как лезвие бритвы, кольчуга. Выбор самоотверженных мучеников.";
                bonusesValues = new[] { "22", "6", "10" };
                descriptionBonusGrayValues = new[] { "4.5" };
                colorItemName = ColorPurple;
                cost = 2200;
                cooldown = 13;
                manacost = 25;
                break;
            // Id 97 has an active ability but sets no gray stats, cooldown or manacost, so the
            // last two stay 0.
            case 97:
                castRestrictManaText = isEng
                    ? "Active: Toggle Unholy Strength - When active, Unholy Strength grants +31 damage and +25 strength, but drains 40 health per second. You cannot die from the health drain when Unholy Strength is activate, nor from the strength loss when Unholy Strength is deactivated."
                    : "Активируемая: Unholy Strength — на время действия увеличивает урон на 31 и силу на 25, но отнимает 40 здоровья в секунду. Вы не можете умереть ни от потери здоровья во время действия способности, ни от спада бонуса к силе после ее отключения.";
                bonusesParams = isEng
                    ? new[] { "Damage", "Attack Speed", "Armor", "HP Regeneration" }
                    : new[] { "УРОНА", "к скорости атаки", "к броне", "к регенерации здоровья" };
                description = isEng
                    ? "Weapon of choice among brutes, the bearer sacrifices his life energy to gain immense strength and power."
                    : "Это оружие — выбор жестоких безумцев. Armlet дает огромную силу и мощь владельцу, взамен забирая его жизненные силы.";
                bonusesValues = new[] { "9", "25", "5", "7" };
                colorItemName = ColorPurple;
                cost = 2320;
                break;
            // Id 98: AURA MOVE SPEED and ENDURANCE MOVE SPEED pair with percentages, 5% and 13%,
            // while the attack-speed labels pair with plain numbers, 5 and 20.
            case 98:
                castRestrictManaText = isEng
                    ? "Active: Endurance - Gives bonus +20 attack speed and +13% movement speed to allies in a 900 radius." +
                      Environment.NewLine +
                      "Passive: Swiftness Aura - Gives bonus attack and movement speed to allies in a 900 radius." +
                      Environment.NewLine + "   Multiple instances of Swiftness Aura do not stack."
                    : "Активируемая: Endurance — дает +20 к скорости атаки и +13% к скорости передвижения союзников в радиусе 900." +
                      Environment.NewLine +
                      "Пассивная: Swiftness Aura — увеличивает скорость атаки и передвижения союзников в радиусе 900." +
                      Environment.NewLine + "   Эффекты нескольких Swiftness Aura не складываются.";
                bonusesParams = isEng
                    ? new[] { "All Attributes", "Damage" }
                    : new[] { "ко всем атрибутам", "УРОНА" };

                descriptionBonusGray = isEng
                    ? new[] { "AURA ATTACK SPEED", "AURA MOVE SPEED", "ENDURANCE ATTACK SPEED", "ENDURANCE MOVE SPEED", "ENDURANCE DURATION", "AURA/ENDURANCE RADIUS" }
                    : new[] { "АУРА СКОРОСТИ АТАКИ", "АУРА СКОРОСТИ ПЕРЕДВИЖЕНИЯ", "СКОРОСТЬ АТАКИ ОТ ENDURANCE", "СКОРОСТЬ ПЕРЕДВИЖЕНИЯ ОТ ENDURANCE", "ДЛИТЕЛЬНОСТЬ", "РАДИУС АУРЫ/СПОСОБНОСТИ" };

                description = isEng
                    ? "A relic that enchants the bodies of those around it for swifter movement in times of crisis."
                    : "Артефакт, дающий жизненные силы и ускоряющий всех вокруг.";
                bonusesValues = new[] { "9", "3" };
                descriptionBonusGrayValues = new[] { "5", "5%", "20", "13%", "6", "900" };
                colorItemName = ColorBlue;
                cost = 1850;
                cooldown = 30;
                break;
            // Id 99: the Mana Regeneration value is 150%, so it prints as + 150% Mana
            // Regeneration; its five gray pairs end with the two chop ranges, 350 and 450.
            case 99:
                castRestrictManaText = isEng
                    ? "Active: Chop Tree/Ward - Destroy a target tree or ward. Chop cast range is increased when targetting wards." +
                      Environment.NewLine +
                      "Passive: Quell - Increases attack damage against non-hero units, based on whether the equipped hero is ranged or melee. Does not provide bonus damage against Roshan." +
                      Environment.NewLine +
                      "Passive: Cleave - Deals a percent of attack damage in a 280 area around the target. Ranged units cannot Cleave."
                    : "Активируемая: Chop Tree/Ward — уничтожает выбранное дерево или вард. Дальность использования больше, если цель способности — вард." +
                      Environment.NewLine +
                      "Пассивная: Quell — увеличивает урон от атак по юнитам, не являющимися героями, в зависимости от типа атаки владельца. Не увеличивает урон по Рошану." +
                      Environment.NewLine +
                      "Пассивная: Cleave — наносит процент от урона всем врагам в радиусе 280 единиц вокруг цели атаки. Не работает на героях с дальней атакой.";
                bonusesParams = isEng
                    ? new[] { "Damage", "HP Regeneration", "Mana Regeneration" }
                    : new[] { "УРОНА", "к регенерации здоровья", "к регенерации маны" };
                descriptionBonusGray = isEng
                    ? new[] { "CLEAVE DAMAGE", "QUELL MELEE DAMAGE", "QUELL RANGED DAMAGE", "CHOP TREE CAST RANGE", "CHOP WARD CAST RANGE" }
                    : new[] { "УРОН СОСЕДНИМ ЦЕЛЯМ", "ДОП. УРОН У ГЕРОЕВ БЛИЖНЕГО БОЯ", "ДОП. УРОН У ГЕРОЕВ ДАЛЬНЕГО БОЯ", "ДАЛЬНОСТЬ ДЕЙСТВИЯ НА ДЕРЕВО", "ДАЛЬНОСТЬ ДЕЙСТВИЯ НА ВАРД" };
                description = isEng
                    ? "The bearer of this mighty axe gains the ability to cut down swaths of enemies at once."
                    : "Владелец этого могучего топора может сокрушать ряды врагов в один миг.";
                bonusesValues = new[] { "55", "6", "150%" };
                descriptionBonusGrayValues = new[] { "35%", "160%", "125%", "350", "450" };
                colorItemName = ColorPurple;
                cost = 4525;
                cooldown = 5;
                break;
            // Id 100 is a crafted part of 99, 132, 133 and 148, yet this case carries only its own
            // stats and no ability text.
            case 100:
                bonusesParams = isEng
                    ? new[] { "HP Regeneration", "Mana Regeneration", "Damage" }
                    : new[] { "к регенерации здоровья", "к регенерации маны", "УРОНА" };
                description = isEng
                    ? "A gem that grants heart to the bearer."
                    : "Камень, способный заменить сердце владельцу.";
                bonusesValues = new[] { "5", "125%", "10" };
                colorItemName = ColorGreen;
                cost = 1700;
                break;
            // Id 101: four gray pairs, opening with BASH MELEE CHANCE 25% and BASH RANGED CHANCE
            // 10%; cooldown 2 with no manacost.
            case 101:
                castRestrictManaText = isEng
                    ? "Passive: Bash - Grants each attack a chance to stun the target for 1.4 seconds and deal 60 bonus damage, based on whether the equipped hero is ranged or melee."
                    : "Пассивная: Bash — дает каждой атаке шанс оглушить цель на 1.4 сек. и нанести 60 дополнительного урона; шанс зависит от типа атаки владельца.";
                bonusesParams = isEng ? new[] { "Damage", "Strength" } : new[] { "УРОНА", "к силе" };
                descriptionBonusGray = isEng
                    ? new[] { "BASH MELEE CHANCE", "BASH RANGED CHANCE", "BASH STUN DURATION", "BASH BONUS DAMAGE" }
                    : new[] { "ШАНС В БЛИЖНЕМ БОЮ", "ШАНС В ДАЛЬНЕМ БОЮ", "ДЛИТЕЛЬНОСТЬ ОГЛУШЕНИЯ", "ДОП. УРОН ОТ BASH" };
                description = isEng
                    ? "A feared weapon in the right hands, this maul's ability to shatter the defenses of its opponents should not be underestimated."
                    : "Устрашающее оружие в умелых руках, этот молот способен уничтожить любую защиту. Не стоит его недооценивать.";
                bonusesValues = new[] { "10", "10" };
                descriptionBonusGrayValues = new[] { "25%", "10%", "1.4", "120" };
                colorItemName = ColorPurple;
                cost = 2950;
                cooldown = 2;
                break;
            // Id 102 has only bonuses and flavor text; the fourth bonus value, 100%, belongs to
            // Mana Regeneration.
            case 102:
                bonusesParams = isEng
                    ? new[] { "Health", "Mana", "HP Regeneration", "Mana Regeneration" }
                    : new[] { "к здоровью", "к мане", "к регенерации здоровья", "к регенерации маны" };
                description = isEng ? "Regain lost courage." : "Возвращает былую отвагу.";
                bonusesValues = new[] { "450", "400", "4", "100%" };
                colorItemName = ColorPurple;
                cost = 3200;
                break;
            // Id 103 reuses the four gray pairs of 101 and adds OVERWHELM STUN DURATION at index 4
            // with value 2.
            case 103:
                castRestrictManaText = isEng
                    ? "Active: Overwhelm - Stuns a target enemy unit for 2.0 seconds. Pierces Spell Immunity." +
                      Environment.NewLine +
                      "Passive: Bash - Grants each attack a chance to stun the target for 1.4 seconds and deal 60 bonus damage, based on whether the equipped hero is ranged or melee."
                    : "Активируемая: Overwhelm — оглушает выбранного противника на 2.0 сек. Проходит сквозь невосприимчивость к заклинаниям." +
                      Environment.NewLine +
                      "Пассивная: Bash — дает каждой атаке шанс оглушить противника на 1.4 сек. и нанести 60 дополнительного урона; шанс зависит от типа атаки владельца.";
                bonusesParams = isEng ? new[] { "Damage", "Strength" } : new[] { "УРОНА", "к силе" };
                descriptionBonusGray = isEng
                    ? new[]
                    {
                        "BASH MELEE CHANCE", "BASH RANGED CHANCE", "BASH STUN DURATION", "BASH BONUS DAMAGE",
                        "OVERWHELM STUN DURATION"
                    }
                    : new[]
                    {
                        "ШАНС В БЛИЖНЕМ БОЮ", "ШАНС В ДАЛЬНЕМ БОЮ", "ДЛИТЕЛЬНОСТЬ ОГЛУШЕНИЯ", "ДОП. УРОН ОТ BASH",
                        "ДЛИТЕЛЬНОСТЬ ОГЛУШЕНИЯ ОТ OVERWHELM"
                    };
                description = isEng
                    ? "The lost blade of the Commander of the Abyss, this edge cuts into an enemy's soul."
                    : "Острие потерянного клинка Повелителя Хаоса впивается врагу прямо в душу.";
                bonusesValues = new[] { "70", "10" };
                descriptionBonusGrayValues = new[] { "25%", "10%", "1.4", "120", "2" };
                colorItemName = ColorPurple;
                cost = 6750;
                cooldown = 60;
                manacost = 150;
                break;
            // Id 104: three bonuses, no gray stats, and no cooldown or manacost.
            case 104:
                castRestrictManaText = isEng
                    ? "Passive: Ultimate Upgrade - Upgrades the ultimate, and some abilities, of certain heroes."
                    : "Пассивная: Ultimate Upgrade — улучшает ульт, а также некоторые способности части героев.";
                bonusesParams = isEng
                    ? new[] { "All Attributes", "Health", "Mana" }
                    : new[] { "ко всем атрибутам", "к здоровью", "к мане" };
                description = isEng
                    ? "The scepter of a wizard with demigod-like powers."
                    : "Скипетр колдуна, наделенный силами, присущими полубогам.";
                bonusesValues = new[] { "10", "200", "150" };
                colorItemName = ColorBlue;
                cost = 4200;
                break;
            // Id 105: SACRIFICE DURATION pairs with 10, and Mana Regeneration prints as + 50% Mana
            // Regeneration.
            case 105:
                castRestrictManaText = isEng
                    ? "Active: Sacrifice - Consume 150 health to temporarily gain 150 mana. Lasts 10 seconds."
                    : "Активируемая: Sacrifice — переводит 150 ед. вашего здоровья в 150 ед. маны. Действует 10 секунд.";
                bonusesParams = isEng
                    ? new[] { "HP Regeneration", "Mana Regeneration" }
                    : new[] { "к регенерации здоровья", "к регенерации маны" };
                descriptionBonusGray = isEng ? new[] { "SACRIFICE DURATION" } : new[] { "ДЛИТЕЛЬНОСТЬ" };
                description = isEng
                    ? "A ring that feeds on the souls of those who wear it."
                    : "Кольцо, наполняющееся энергией душ тех, кто его носит.";
                bonusesValues = new[] { "3", "50%" };
                descriptionBonusGrayValues = new[] { "10" };
                colorItemName = ColorGreen;
                cost = 800;
                cooldown = 30;
                break;
            // Id 106 assigns no bonus labels, so bonusesParams stays empty and its bonus block is
            // an empty string; all of its figures appear in the five gray pairs.
            case 106:
                castRestrictManaText = isEng
                    ? "Active: Berserk - Gives 100 attack speed and 17% movement speed, but causes you to take extra 30% damage. Lasts 12.0 seconds." +
                      Environment.NewLine +
                      "Passive: Lifesteal - Heals the attacker for a percentage of attack damage dealt." +
                      Environment.NewLine + "   Mask of Madness is a Unique Attack Modifier, and does not stack with other Unique Attack Modifiers."
                    : "Активируемая: Berserk — дает 100 к скорости атаки и 17% к скорости передвижения, но заставляет получать на 30% больше урона. Длится 12.0 сек." +
                      Environment.NewLine +
                      "Пассивная: Lifesteal — дает владельцу вампиризм, который с каждой атакой восстанавливает его здоровье на часть нанесенного урона." +
                      Environment.NewLine + "   Mask of Madness — уникальный модификатор атаки, он не будет сочетаться с другими уникальными модификаторами атаки.";
                descriptionBonusGray = isEng
                    ? new[] { "LIFESTEAL", "BERSERK ATTACK SPEED", "BERSERK MOVE SPEED", "BERSERK ADDED DAMAGE TAKEN", "BERSERK DURATION" }
                    : new[] { "ВАМПИРИЗМ", "ДОП. СКОРОСТЬ АТАКИ", "ДОП. СКОРОСТЬ ПЕРЕДВИЖЕНИЯ", "УВЕЛИЧЕНИЕ ПОЛУЧАЕМОГО УРОНА", "ДЛИТЕЛЬНОСТЬ" };
                description = isEng
                    ? "Once this mask is worn, its bearer becomes an uncontrollable aggressive force."
                    : "Как только эта маска надета, ее носитель тут же становится безудержной яростной силой.";
                descriptionBonusGrayValues = new[] { "20%", "100", "17%", "30%", "12" };
                colorItemName = ColorOrange;
                cost = 1800;
                cooldown = 25;
                manacost = 25;
                break;
            // Ids 107, 109 and 111 are three levels of one item. Each case marks its own level by
            // leaving that number outside the embedded dark-gray span.
            case 107:
                castRestrictManaText = isEng
                    ? "Active: Demonic Summoning - Summons a Warrior and an Archer to fight for you for 40 seconds, whose strength and abilities increase as Necronomicon is upgraded. Warrior gains True Sight at level 3. Upgradable."
                    : "Активируемая: Demonic Summoning — призывает на 40 сек. воина и лучника, сила и ловкость которых увеличиваются вместе с уровнем Necronomicon. Воин третьего уровня способен раскрывать невидимых юнитов. Можно улучшить.";
                bonusesParams = isEng
                    ? new[] { "Intelligence", "Strength" }
                    : new[] { "к интеллекту", "к силе" };
                descriptionBonusGray = isEng
                    ? new[]
                    {
                        "WARRIOR HEALTH", "WARRIOR DAMAGE", "WARRIOR MANA BREAK", "WARRIOR LAST WILL DMG",
                        "ARCHER HEALTH", "ARCHER DAMAGE", "ARCHER MANA BURN", "ARCHER AURA SPEED"
                    }
                    : new[]
                    {
                        "ЗДОРОВЬЕ ВОИНА", "УРОН ВОИНА", "СЖИГАНИЕ МАНЫ ВОИНОМ", "УРОН ОТ УБИЙСТВА ВОИНА", "ЗДОРОВЬЕ ЛУЧНИКА",
                        "УРОН ЛУЧНИКА", "СЖИГАНИЕ МАНЫ ЛУЧНИКОМ", "СКОРОСТЬ АТАКИ В АУРЕ ЛУЧНИКА"
                    };
                description = isEng
                    ? "Considered the ultimate in necromancy and demonology, a powerful malefic force is locked within its pages."
                    : "Наиболее полный свод знаний о некромантии и демонологии, скрывающий на своих страницах мощную темную магию.";
                // Rich text inside a value: the gold span added by the formatter wraps this whole
                // string, and the embedded span dims the other levels. Here 15 stays gold and
                // /21/24 are dimmed, marking level 1.
                bonusesValues = new[] { "15<color=#848484>/21/24</color>", "8<color=#848484>/12/16</color>" };
                descriptionBonusGrayValues = new[]
                {
                    "600<color=#848484>/700/800</color>", "45<color=#848484>/60/75</color>",
                    "25<color=#848484>/50/75</color>", "550<color=#848484>/675/800</color>",
                    "600<color=#848484>/700/800</color>", "60<color=#848484>/90/120</color>",
                    "125<color=#848484>/175/225</color>", "5%<color=#848484>/7%/9%</color>"
                };
                colorItemName = ColorBlue;
                cost = 2650;
                cooldown = 95;
                manacost = 50;
                break;
            case 108:
                castRestrictManaText = isEng
                    ? "Active: Dominate - Take control of a non-hero, non-ancient target unit. If a dominated creep's base health is naturally below the health minimum, its base health will be raised to the health minimum." +
                      Environment.NewLine +
                      "Passive: Lifesteal - Heals the attacker for a percentage of attack damage dealt." + Environment.NewLine +
                      "   Helm of the Dominator is a Unique Attack Modifier, and does not stack with other Unique Attack Modifiers."
                    : "Активируемая: Dominate — дает контроль над выбранным существом, не являющимся ни героем, ни древним крипом. Существо под контролем имеет минимум 1400 здоровья." +
                      Environment.NewLine +
                      "Пассивная: Lifesteal — дает владельцу вампиризм, который с каждой атакой восстанавливает его здоровье на часть нанесенного урона." +
                      Environment.NewLine + "   Helm of the Dominator — уникальный модификатор атаки, он не будет сочетаться с другими уникальными модификаторами атаки.";
                bonusesParams = isEng
                    ? new[] { "Damage", "Armor", "HP Regeneration" }
                    : new[] { "УРОНА", "к броне", "к регенерации здоровья" };
                descriptionBonusGray = isEng
                    ? new[] { "LIFESTEAL", "DOMINATED HEALTH MINIMUM" }
                    : new[] { "ВАМПИРИЗМ", "МИНИМАЛЬНОЕ ЗДОРОВЬЮ СУЩЕСТВА" };
                description = isEng
                    ? "The powerful headpiece of a dead necromancer."
                    : "Могучий шлем мертвого некроманта.";
                bonusesValues = new[] { "20", "5", "3" };
                descriptionBonusGrayValues = new[] { "15%", "1400" };
                colorItemName = ColorOrange;
                cost = 1800;
                cooldown = 60;
                manacost = 75;
                break;
            // Same labels, cooldown and manacost as 107; only the highlighted level and the cost,
            // 3950, change.
            case 109:
                castRestrictManaText = isEng
                    ? "Active: Demonic Summoning - Summons a Warrior and an Archer to fight for you for 40 seconds, whose strength and abilities increase as Necronomicon is upgraded. Warrior gains True Sight at level 3. Upgradable."
                    : "Активируемая: Demonic Summoning — призывает на 40 сек. воина и лучника, сила и ловкость которых увеличиваются вместе с уровнем Necronomicon. Воин третьего уровня способен раскрывать невидимых юнитов. Можно улучшить.";
                bonusesParams = isEng
                    ? new[] { "Intelligence", "Strength" }
                    : new[] { "к интеллекту", "к силе" };
                descriptionBonusGray = isEng
                    ? new[]
                    {
                        "WARRIOR HEALTH", "WARRIOR DAMAGE", "WARRIOR MANA BREAK", "WARRIOR LAST WILL DMG", "ARCHER HEALTH",
                        "ARCHER DAMAGE", "ARCHER MANA BURN", "ARCHER AURA SPEED"
                    }
                    : new[]
                    {
                        "ЗДОРОВЬЕ ВОИНА", "УРОН ВОИНА", "СЖИГАНИЕ МАНЫ ВОИНОМ", "УРОН ОТ УБИЙСТВА ВОИНА", "ЗДОРОВЬЕ ЛУЧНИКА",
                        "УРОН ЛУЧНИКА", "СЖИГАНИЕ МАНЫ ЛУЧНИКОМ", "СКОРОСТЬ АТАКИ В АУРЕ ЛУЧНИКА"
                    };
                description = isEng
                    ? "Considered the ultimate in necromancy and demonology, a powerful malefic force is locked within its pages."
                    : "Наиболее полный свод знаний о некромантии и демонологии, скрывающий на своих страницах мощную темную магию.";
                // Level 2: 15/ and /24 are wrapped in dark gray, leaving 21 gold; the gray values
                // below follow the same pattern.
                bonusesValues = new[]
                {
                    "<color=#848484>15/</color>21<color=#848484>/24</color>",
                    "<color=#848484>8/</color>12<color=#848484>/16</color>"
                };
                descriptionBonusGrayValues = new[]
                {
                    "<color=#848484>600/</color>700<color=#848484>/800</color>",
                    "<color=#848484>45/</color>60<color=#848484>/75</color>",
                    "<color=#848484>25/</color>50<color=#848484>/75</color>",
                    "<color=#848484>550/</color>675<color=#848484>/800</color>",
                    "<color=#848484>600/</color>700<color=#848484>/800</color>",
                    "<color=#848484>60/</color>90<color=#848484>/120</color>",
                    "<color=#848484>125/</color>175<color=#848484>/225</color>",
                    "<color=#848484>5%/</color>7%<color=#848484>/9%</color>"
                };
                colorItemName = ColorBlue;
                cost = 3950;
                cooldown = 95;
                manacost = 50;
                break;
            case 110:
                castRestrictManaText = isEng
                    ? "Active: Unholy Rage - Increases Lifesteal percentage to 200% for 4.5 seconds." +
                      Environment.NewLine + "Passive: Lifesteal - Heals the attacker for a percentage of attack damage dealt." +
                      Environment.NewLine + "   Satanic is a Unique Attack Modifier, and does not stack with other Unique Attack Modifier."
                    : "Активируемая: Unholy Rage — увеличивает эффект Lifesteal до 200% на 4.5 сек." +
                      Environment.NewLine + "Пассивная: Lifesteal — дает владельцу вампиризм, который с каждой атакой восстанавливает его здоровье на часть нанесенного урона." +
                      Environment.NewLine + "   Satanic — уникальный модификатор атаки, он не будет сочетаться с другими уникальными модификаторами атаки.";
                bonusesParams = isEng
                    ? new[] { "Damage", "Strength", "Armor" }
                    : new[] { "УРОНА", "к силе", "к броне" };
                descriptionBonusGray = isEng
                    ? new[] { "LIFESTEAL", "UNHOLY RAGE LIFESTEAL", "UNHOLY RAGE DURATION" }
                    : new[] { "ВАМПИРИЗМ", "ВАМПИРИЗМ ОТ UNHOLY RAGE", "ДЛИТЕЛЬНОСТЬ" };
                description = isEng
                    ? "Immense power at the cost of your soul."
                    : "Почти безграничная сила в обмен на вашу душу.";
                bonusesValues = new[] { "20", "25", "5" };
                descriptionBonusGrayValues = new[] { "25%", "200%", "4,5" };
                colorItemName = ColorOrange;
                cost = 5900;
                cooldown = 35;
                break;
            // Level 3 drops the word Upgradable from its ability text, unlike 107 and 109.
            case 111:
                castRestrictManaText = isEng
                    ? "Active: Demonic Summoning - Summons a Warrior and an Archer to fight for you for 40 seconds, whose strength and abilities increase as Necronomicon is upgraded. Warrior gains True Sight at level 3."
                    : "Активируемая: Demonic Summoning — призывает на 40 сек. воина и лучника, сила и ловкость которых увеличиваются вместе с уровнем Necronomicon. Воин третьего уровня способен раскрывать невидимых юнитов.";
                bonusesParams = isEng
                    ? new[] { "Intelligence", "Strength" }
                    : new[] { "к интеллекту", "к силе" };
                descriptionBonusGray = isEng
                    ? new[]
                    {
                        "WARRIOR HEALTH", "WARRIOR DAMAGE", "WARRIOR MANA BREAK", "WARRIOR LAST WILL DMG", "ARCHER HEALTH",
                        "ARCHER DAMAGE", "ARCHER MANA BURN", "ARCHER AURA SPEED"
                    }
                    : new[]
                    {
                        "ЗДОРОВЬЕ ВОИНА", "УРОН ВОИНА", "СЖИГАНИЕ МАНЫ ВОИНОМ", "УРОН ОТ УБИЙСТВА ВОИНА", "ЗДОРОВЬЕ ЛУЧНИКА", "УРОН ЛУЧНИКА", "СЖИГАНИЕ МАНЫ ЛУЧНИКОМ", "СКОРОСТЬ АТАКИ В АУРЕ ЛУЧНИКА"
                    };
                description = isEng
                    ? "Considered the ultimate in necromancy and demonology, a powerful malefic force is locked within its pages."
                    : "Наиболее полный свод знаний о некромантии и демонологии, скрывающий на своих страницах мощную темную магию.";
                // Level 3: the first two levels are dimmed, and the last number, 24, stays gold.
                bonusesValues = new[] { "<color=#848484>15/21/</color>24", "<color=#848484>8/12/</color>16" };
                descriptionBonusGrayValues = new[]
                {
                    "<color=#848484>600/700/</color>800", "<color=#848484>45/60/</color>75",
                    "<color=#848484>25/50/</color>75", "<color=#848484>550/675/</color>800",
                    "<color=#848484>600/700/</color>800", "<color=#848484>60/90/</color>120",
                    "<color=#848484>125/175/</color>225", "<color=#848484>5%/7%/</color>9%"
                };
                colorItemName = ColorBlue;
                cost = 5200;
                cooldown = 95;
                manacost = 50;
                break;
            // Id 112: two bonus pairs and two gray pairs, 35% and 160; passive only, so no
            // cooldown or manacost.
            case 112:
                castRestrictManaText = isEng
                    ? "Passive: Mini-Bash - Grants each attack a chance to deal bonus damage and deal a mini-stun." +
                      Environment.NewLine + "Passive: True Strike - Prevents your attacks from missing. True Strike does not work when attacking enemy structures."
                    : "Пассивная: Mini-Bash — дает шанс нанести дополнительный урон и кратковременно оглушить цель при каждой атаке." +
                      Environment.NewLine + "Пассивная: True Strike — исключает шанс промаха при атаке, если только целью не является вражеская постройка.";
                bonusesParams = isEng ? new[] { "Damage", "Attack Speed" } : new[] { "УРОНА", "к скорости атаки" };
                descriptionBonusGray = isEng
                    ? new[] { "MINI-BASH CHANCE", "MINI-BASH DAMAGE" }
                    : new[] { "ШАНС МИНИ-ОГЛУШЕНИЯ", "УРОН МИНИ-ОГЛУШЕНИЯ" };
                description = isEng
                    ? "A powerful staff used by a master warrior."
                    : "Могущественный посох, используемый мастерами.";
                bonusesValues = new[] { "66", "15" };
                descriptionBonusGrayValues = new[] { "35%", "160" };
                colorItemName = ColorPurple;
                cost = 5400;
                break;
            // Id 113 carries five levels inside its values but has a single case; the first level
            // is the gold one and the other four are dimmed.
            case 113:
                castRestrictManaText = isEng
                    ? "Active: Energy Burst - Emits a powerful burst of magical damage upon a targeted enemy unit. Upgradable."
                    : "Активируемая: Energy Burst — выпускает мощный всплеск энергии, наносящий урон выбранному вражескому юниту. Улучшаемая.";
                bonusesParams = isEng
                    ? new[] { "Intelligence", "All Attributes", "Damage" }
                    : new[] { "к интеллекту", "ко всем атрибутам", "УРОНА" };
                descriptionBonusGray = isEng
                    ? new[] { "BURST DAMAGE", "CAST RANGE" }
                    : new[] { "МГНОВЕННЫЙ УРОН", "ДАЛЬНОСТЬ ПРИМЕНЕНИЯ" };
                description = isEng
                    ? "A lesser wand that grows in power the longer it is used, it brings magic to the fingertips of the user."
                    : "Волшебная палочка, которая становится тем сильнее, чем дольше она используется. Позволяет магу срывать с кончиков пальцев волшебный заряд.";
                // Only the first bonus value and both gray values carry level lists; the other
                // bonuses, 3 and 9, are plain numbers.
                bonusesValues = new[] { "13<color=#848484>/16/19/22/25</color>", "3", "9" };
                descriptionBonusGrayValues = new[] { "400<color=#848484>/500/600/700/800</color>", "600<color=#848484>/650/700/750/800</color>" };
                colorItemName = ColorBlue;
                cost = 2720;
                cooldown = 35;
                manacost = 180;
                break;
            // Id 114: Evasion prints as + 35% Evasion, and the gray values 35% and 4 match the
            // Flutter text.
            case 114:
                castRestrictManaText = isEng
                    ? "Active: Flutter - Trade evasion for 35% additional movement speed for 4.0 seconds." +
                      Environment.NewLine + "   Stacks diminishingly with other sources of Evasion."
                    : "Активируемая: Flutter — обменивает шанс уклонения на 35% дополнительной скорости в течение 4.0 секунд." +
                      Environment.NewLine + "   Сочетается по закону убывающей полезности с другими источниками уклонения.";
                bonusesParams = isEng
                    ? new[] { "Agility", "Damage", "Evasion", "Attack Speed" }
                    : new[] { "к ловкости", "УРОНА", "к уклонению", "к скорости атаки" };
                descriptionBonusGray = isEng
                    ? new[] { "FLUTTER BONUS MOVE SPEED", "FLUTTER DURATION" }
                    : new[] { "ДОП. СКОРОСТЬ ПЕРЕДВИЖЕНИЯ ОТ FLUTTER", "ДЛИТЕЛЬНОСТЬ ДЕЙСТВИЯ FLUTTER" };
                description = isEng
                    ? "Only the mightiest and most experienced of warriors can wield the Butterfly, but it provides incredible dexterity in combat."
                    : "Только самые сильные и опытные воины могут владеть Butterfly, ведь он дает невероятную ловкость в бою.";
                bonusesValues = new[] { "30", "30", "35%", "30" };
                descriptionBonusGrayValues = new[] { "35%", "4" };
                colorItemName = ColorPurple;
                cost = 5875;
                cooldown = 35;
                break;
            // Id 115 has ability text and two bonuses but no gray stats; cooldown 20 and manacost
            // 25.
            case 115:
                castRestrictManaText = isEng
                    ? "Active: Force - Pushes any target unit 600 units in the direction it is facing. Double click to instantly cast Force on yourself."
                    : "Активируемая: Force — толкает любой выбранный юнит на расстояние в 600 в направлении его взгляда. При двойном нажатии мгновенно применяется на самого себя.";
                bonusesParams = isEng
                    ? new[] { "Intelligence", "HP Regeneration" }
                    : new[] { "к интеллекту", "к регенерации здоровья" };
                description = isEng
                    ? "Allows you to manipulate others, for good or evil."
                    : "Позволяет вам манипулировать другими ради добра или зла.";
                bonusesValues = new[] { "10", "4" };
                colorItemName = ColorBlue;
                cost = 2250;
                cooldown = 20;
                manacost = 25;
                break;
            // Id 116: six gray pairs, opening with the image count 2. The cooldown stored is 50,
            // the ranged figure from its text.
            case 116:
                castRestrictManaText = isEng
                    ? "Active: Mirror Image - Creates 2 images of your hero that last 20 seconds. Melee heroes have a 35.0 second cooldown on this ability, while for Ranged heroes the cooldown is 50 seconds." +
                      Environment.NewLine +
                      "   Melee images deal 33% damage and take 350% damage, while Ranged images deal 28% and take 400% damage. Yasha-based movement speed bonuses from multiple items do not stack."
                    : "Активируемая: Mirror Image — создает 2 зеркальные копии вашего героя, которые существуют 20 сек. Время перезарядки способности зависит от типа атаки владельца: 35.0 сек. для героев ближнего боя и 50 сек. для героев дальнего боя." +
                      Environment.NewLine +
                      "   Иллюзии героев ближнего боя наносят 33% урона и получают 350% урона, а иллюзии героев дальнего боя наносят 28% урона и получают 400% урона.";
                bonusesParams = isEng
                    ? new[] { "Strength", "Agility", "Intelligence", "Attack Speed", "Movement Speed" }
                    : new[] { "к силе", "к ловкости", "к интеллекту", "к скорости атаки", "к скорости передвижения" };
                descriptionBonusGray = isEng
                    ? new[] { "NUMBER OF IMAGES", "IMAGE DURATION", "MELEE IMAGE DAMAGE", "MELEE IMAGE DAMAGE TAKEN", "RANGED IMAGE DAMAGE", "RANGED IMAGE DAMAGE TAKEN" }
                    : new[] { "ЧИСЛО ИЛЛЮЗИЙ", "ВРЕМЯ ЖИЗНИ ИЛЛЮЗИЙ", "УРОН ИЛЛЮЗИЙ БЛИЖНЕГО БОЯ", "УРОН ПО ИЛЛЮЗИЯМ БЛИЖНЕГО БОЯ", "УРОН ИЛЛЮЗИЙ ДАЛЬНЕГО БОЯ", "УРОН ПО ИЛЛЮЗИЯМ ДАЛЬНЕГО БОЯ" };
                description = isEng
                    ? "An axe made of reflective materials that causes confusion amongst enemy ranks."
                    : "Топор, созданный из отражающих материалов, которые вызывают смятение во вражеских рядах.";
                bonusesValues = new[] { "10", "26", "10", "15", "10%" };
                descriptionBonusGrayValues = new[] { "2", "20", "33%", "350%", "28%", "400%" };
                colorItemName = ColorPurple;
                cost = 4950;
                cooldown = 50;
                manacost = 165;
                break;
            // Id 117: the Health bonus is 350; the gray values 60%, 4 and 40% pair with slow,
            // duration and accuracy.
            case 117:
                castRestrictManaText = isEng
                    ? "Active: Cripple - Slows the target's movement speed and grants units that attack the target 40% accuracy."
                    : "Активируемая: Cripple — снижает скорость передвижения цели и дает существам атакующим жертву 40% точности.";
                bonusesParams = isEng ? new[] { "Intelligence", "Health" } : new[] { "к интеллекту", "к здоровью" };
                descriptionBonusGray = isEng
                    ? new[] { "CRIPPLE MOVE SLOW", "CRIPPLE DURATION", "CRIPPLE ENEMY ACCURACY" }
                    : new[] { "ЗАМЕДЛЕНИЕ", "ДЛИТЕЛЬНОСТЬ", "ТОЧНОСТЬ ПО ЖЕРТВЕ" };
                description = isEng
                    ? "Atos, the Lord of Blight, has his essence stored in this deceptively simple wand."
                    : "В этом простом на первый взгляд жезле заключено естество владыки чумы Атоса.";
                bonusesValues = new[] { "30", "350" };
                descriptionBonusGrayValues = new[] { "60%", "4", "40%" };
                colorItemName = ColorBlue;
                cost = 3100;
                cooldown = 12;
                manacost = 50;
                break;
            // Id 118: seven gray pairs, the four maim values copied from 85 followed by ranged
            // 4.5, melee 3 and cast range 600.
            case 118:
                castRestrictManaText = isEng
                    ? "Active: Disarm - Prevents a target from attacking. Lasts 3.0 seconds on melee targets, and 4.5 seconds on ranged targets." +
                      Environment.NewLine +
                      "Passive: Lesser Maim - Each attack has a chance to slow the enemy's movement and attack speed for 4.0 seconds." +
                      Environment.NewLine + "   Stacks diminishingly with other sources of Evasion."
                    : "Активируемая: Disarm — запрещает цели атаковать. Длится 3.0 сек. при использовании на героях ближнего боя и 4.5 на героях дальнего боя." +
                      Environment.NewLine +
                      "Пассивная: Lesser Maim — каждая атака получает шанс нанести травму, уменьшающую скорость передвижения и атаки врага на 4.0 сек." +
                      Environment.NewLine + "   Сочетается по закону убывающей полезности с другими источниками уклонения.";
                bonusesParams = isEng
                    ? new[] { "Evasion", "Damage", "Strength" }
                    : new[] { "к уклонению", "УРОНА", "к силе" };
                descriptionBonusGray = isEng
                    ? new[] { "MAIM CHANCE", "MAIM MOVEMENT SLOW", "MAIM ATTACK SLOW", "MAIM DURATION", "DISARM RANGED DURATION", "DISARM MELEE DURATION", "DISARM CAST RANGE" }
                    : new[] { "ШАНС НАНЕСТИ ТРАВМУ", "ЗАМЕДЛЕНИЕ ПЕРЕДВИЖЕНИЯ", "ЗАМЕДЛЕНИЕ АТАКИ", "ДЛИТЕЛЬНОСТЬ ТРАВМЫ", "ДЛИТЕЛЬНОСТЬ НА ГЕРОЯХ ДАЛЬНЕГО БОЯ", "ДЛИТЕЛЬНОСТЬ НА ГЕРОЯХ БЛИЖНЕГО БОЯ", "ДАЛЬНОСТЬ ПРИМЕНЕНИЯ" };
                description = isEng
                    ? "This halberd moves with the speed of a smaller weapon, allowing the bearer to win duels that a heavy edge would not."
                    : "Эта алебарда движется со скоростью меньшего оружия, позволяя владельцу одержать победу в тех дуэлях, где более тяжелое орудие не справилось бы.";
                bonusesValues = new[] { "25%", "25", "20" };
                descriptionBonusGrayValues = new[] { "15%", "20%", "20", "4", "4.5", "3", "600" };
                colorItemName = ColorOrange;
                cost = 3850;
                cooldown = 30;
                manacost = 100;
                break;
            // Id 119: Mana Regeneration prints as 150%; CYCLONE DURATION pairs with 2.5 and
            // CYCLONE CAST RANGE with 575.
            case 119:
                castRestrictManaText = isEng
                    ? "Active: Cyclone - Sweeps a target unit up into cyclone, making them invulnerable for 2.5 seconds. Cyclone can be cast on yourself. Enemy units take 50 magical damage upon landing."
                    : "Активируемая: Cyclone — подбрасывает выбранную цель ураганом в небо, делая ее неуязвимой на 2.5 сек. Можно использовать на себя. Если цель — враг, то по приземлении он получит 50 магического урона.";
                bonusesParams = isEng
                    ? new[] { "Intelligence", "Mana Regeneration", "Movement Speed" }
                    : new[] { "к интеллекту", "к регенерации маны", "к скорости передвижения" };
                descriptionBonusGray = isEng ? new[] { "CYCLONE DURATION", "CYCLONE CAST RANGE" } : new[] { "ДЛИТЕЛЬНОСТЬ ДЕЙСТВИЯ", "ДАЛЬНОСТЬ ПРИМЕНЕНИЯ" };
                description = isEng
                    ? "A mysterious scepter passed down through the ages, its disruptive winds can be used for good or evil."
                    : "Мистический скипетр, прошедший сквозь века, позволяет призывать на помощь силу ветра, которая может быть использована как с добрыми, так и плохими намерениями.";
                bonusesValues = new[] { "10", "150%", "40" };
                descriptionBonusGrayValues = new[] { "2.5", "575" };
                colorItemName = ColorBlue;
                cost = 2825;
                cooldown = 23;
                manacost = 175;
                break;
            // Id 120 is passive only; its gray CHAIN DAMAGE 120 and CHAIN TARGETS 4 match the
            // text. 122 uses the same four chain labels at its indexes 4 to 7.
            case 120:
                castRestrictManaText = isEng
                    ? "Passive: Chain Lightning - Grants a chance on attack to release a bolt of electricity that leaps between 4 targets, dealing 120 magical damage to each." +
                      Environment.NewLine +
                      "   Maelstrom is a Unique Attack Modifier that stacks with other Unique Attack Modifiers, but overrides them when Chain Lightning occurs."
                    : "Пассивная: Chain Lightning — дает шанс при атаке создать разряд цепной молнии, которая скакнет по 4 целям и нанесет каждой по 120 магического урона." +
                      Environment.NewLine +
                      "   Maelstrom — уникальный модификатор атаки, который сочетается с другими уникальными модификаторами атаки, но будет перекрывать их в момент срабатывания молнии.";
                bonusesParams = isEng ? new[] { "Damage", "Attack Speed" } : new[] { "УРОНА", "к скорости атаки" };
                descriptionBonusGray = isEng
                    ? new[] { "CHAIN CHANCE", "CHAIN DAMAGE", "CHAIN TARGETS", "CHAIN LEAP RADIUS" }
                    : new[] { "ШАНС РАЗРЯДА", "УРОН ОТ РАЗРЯДА", "ЦЕЛЕЙ ЦЕПНОЙ МОЛНИИ", "РАДИУС СКАЧКОВ МОЛНИИ" };
                description = isEng
                    ? "A hammer forged for the gods themselves, Maelstrom allows its user to harness the power of lightning."
                    : "Молот Maelstrom, будучи кованым самими богами, позволяет своему владельцу подчинить силу молнии.";
                bonusesValues = new[] { "24", "25" };
                descriptionBonusGrayValues = new[] { "25%", "120", "4", "900" };
                colorItemName = ColorOrange;
                cost = 2800;
                break;
            // Id 121 has bonuses and flavor text only; it appears twice among the parts of 123.
            case 121:
                bonusesParams = isEng
                    ? new[] { "Intelligence", "Attack Speed", "Damage", "Mana Regeneration" }
                    : new[] { "к интеллекту", "к скорости атаки", "УРОНА", "к регенерации маны" };
                description = isEng
                    ? "Deceptively hidden as an ordinary quarterstaff, it is actually very powerful, much like the Eldritch who originally possessed it."
                    : "С первого взгляда — обычный посох, однако Oblivion Staff обладает скрытым могуществом, которым его наделил колдун Элдрич.";
                bonusesValues = new[] { "6", "10", "15", "75%" };
                colorItemName = ColorGreen;
                cost = 1650;
                break;
            // Id 122: eight gray pairs, four for the static shield and four for the chain, with
            // cooldown 35 and manacost 50 for the active.
            case 122:
                castRestrictManaText = isEng
                    ? "Active: Static Charge - Places a charged shield on a target unit which has a 20% chance to release a shocking bolt at a nearby attacker and 4 additional enemies." +
                      Environment.NewLine +
                      "Passive: Chain Lightning - Grants a chance on attack to release a bolt of electricity that leaps between 8 targets, dealing 150 magical damage to each." +
                      Environment.NewLine +
                      "   Mjollnir is a Unique Attack Modifier that stacks with other Unique Attack Modifiers, but overrides them when Chain Lightning occurs."
                    : "Активируемая: Static Charge — устанавливает на выбранном юните заряженный щит, который имеет шанс в 20% ударить разрядом атакующего врага и 4 других." +
                      Environment.NewLine +
                      "Пассивная: Chain Lightning — дает шанс при атаке создать разряд цепной молнии, которая скакнет по 8 целям и нанесет каждой по 150 магического урона." +
                      Environment.NewLine +
                      "   Mjollnir — уникальный модификатор атаки, который сочетается с другими уникальными модификаторами атаки, но будет перекрывать их в момент срабатывания молнии.";
                bonusesParams = isEng ? new[] { "Damage", "Attack Speed" } : new[] { "УРОНА", "к скорости атаки" };
                descriptionBonusGray = isEng
                    ? new[]
                    {
                        "STATIC DURATION", "STATIC CHANCE", "STATIC DAMAGE", "STATIC RELEASE RADIUS", "CHAIN CHANCE",
                        "CHAIN DAMAGE", "CHAIN TARGETS", "CHAIN LEAP RADIUS"
                    }
                    : new[]
                    {
                        "ВРЕМЯ ДЕЙСТВИЯ ЩИТА", "ШАНС СРАБАТЫВАНИЯ ЩИТА", "УРОН ОТ ЩИТА", "РАДИУС УДАРА STATIC CHARGE",
                        "ШАНС РАЗРЯДА", "УРОН ОТ РАЗРЯДА", "ЦЕЛЕЙ ЦЕПНОЙ МОЛНИИ", "РАДИУС СКАЧКОВ МОЛНИИ"
                    };
                description = isEng
                    ? "Thor's magical hammer, made for him by the dwarves Brok and Eitri."
                    : "Магический молот Тора, созданный для него гномами по имени Брок и Эйтри.";
                bonusesValues = new[] { "24", "80" };
                descriptionBonusGrayValues = new[] { "15", "20%", "200", "900", "25%", "150", "8", "900" };
                colorItemName = ColorOrange;
                cost = 5700;
                cooldown = 35;
                manacost = 50;
                break;
            // Id 123 shares the four bonus labels of 121 with larger values and adds two gray
            // pairs for its silence.
            case 123:
                castRestrictManaText = isEng
                    ? "Active: Soul Burn - Silences the target unit for 5.0 seconds and amplifies the damage it takes by 30.0%."
                    : "Активируемая: Soul Burn — запрещает выбранной цели колдовать на 5.0 секунд и увеличивает наносимый ей урон на 30.0%.";
                bonusesParams = isEng
                    ? new[] { "Intelligence", "Attack Speed", "Damage", "Mana Regeneration" }
                    : new[] { "к интеллекту", "к скорости атаки", "УРОНА", "к регенерации маны" };
                descriptionBonusGray = isEng
                    ? new[] { "SOUL BURN INCREASED DAMAGE", "SOUL BURN DURATION" }
                    : new[] { "УВЕЛИЧЕНИЕ УРОНА ОТ SOUL BURN", "ДЛИТЕЛЬНОСТЬ SOUL BURN" };
                description = isEng
                    ? "A garnet rod constructed from the essence of a fire demon."
                    : "В этом посохе, инкрустированном гранатами, заточена душа огненного демона.";
                bonusesValues = new[] { "25", "30", "30", "150%" };
                descriptionBonusGrayValues = new[] { "30%", "5" };
                colorItemName = ColorBlue;
                cost = 4075;
                cooldown = 18;
                manacost = 100;
                break;
            // Id 124: four gray pairs, running from the 80% slow to the 40% extra magic damage.
            case 124:
                castRestrictManaText = isEng
                    ? "Active: Ether Blast - Launches a projectile which converts the target to ethereal form, increasing any incoming magic damage they take, while rendering them immune to physical damage and unable to attack. Can be cast on self. If the target is an enemy, it is also slowed, and takes 2.0x your primary attribute + 75 as magical damage." +
                      Environment.NewLine +
                      "Using a Town Portal Scroll or Boots of Travel will not dispel Ethereal Form."
                    : "Активируемая: Ether Blast — выпускает снаряд, который придает вашей цели бесплотную форму. В этой форме цель не может атаковать, получает повышенный магический урон, но полностью защищена от физического урона. При применении на противника тот будет замедлен и получит магический урон в размере 2.0х вашего основного атрибута +75 ед." +
                      Environment.NewLine + "Использование Town Portal Scroll или Boots of Travel не развеивает бесплотную форму.";
                bonusesParams = isEng
                    ? new[] { "Agility", "Strength", "Intelligence" }
                    : new[] { "к ловкости", "к силе", "к интеллекту" };
                descriptionBonusGray = isEng
                    ? new[] { "BLAST ENEMY MOVE SLOW", "BLAST ENEMY DURATION", "BLAST ALLY/SELF DURATION", "INCREASED MAGIC DAMAGE" }
                    : new[] { "ЗАМЕДЛЕНИЕ ПЕРЕДВИЖЕНИЯ", "ДЛИТЕЛЬНОСТЬ НА ВРАГАХ", "ДЛИТЕЛЬНОСТЬ НА СОЮЗНИКЕ/СЕБЕ", "ДОП. МАГИЧЕСКИЙ УРОН" };
                description = isEng
                    ? "A flickering blade of a ghastly nature, it is capable of dealing damage in both magical and physical planes."
                    : "Этот мерцающий меч — грозное оружие, способное наносить урон в любом мире, независимо от его физической или магической природы.";
                bonusesValues = new[] { "40", "10", "10" };
                descriptionBonusGrayValues = new[] { "80%", "3", "4", "40%" };
                colorItemName = ColorPurple;
                cost = 4700;
                cooldown = 30;
                manacost = 100;
                break;
            // Id 125: a single gray label, HEX DURATION with 3.5; Intelligence 35 is the largest
            // of its four bonuses.
            case 125:
                castRestrictManaText = isEng
                    ? "Active: Hex - Turns a target unit into a harmless critter for 3.5 seconds. Instantly destroys illusions."
                    : "Активируемая: Hex — превращает цель в безобидную зверушку на 3.5 сек. Мгновенно уничтожает иллюзии.";
                bonusesParams = isEng
                    ? new[] { "Strength", "Agility", "Intelligence", "Mana Regeneration" }
                    : new[] { "к силе", "к ловкости", "к интеллекту", "к регенерации маны" };
                descriptionBonusGray = isEng ? new[] { "HEX DURATION" } : new[] { "ДЛИТЕЛЬНОСТЬ" };
                description = isEng
                    ? "The most guarded relic among the cult of Vyse, it is the most coveted weapon among magi."
                    : "Наиболее охраняемая реликвия культа Вайз, этот артефакт — самое желанное приобретение для любого мага.";
                bonusesValues = new[] { "10", "10", "35", "150%" };
                descriptionBonusGrayValues = new[] { "3.5" };
                colorItemName = ColorBlue;
                cost = 5650;
                cooldown = 25;
                manacost = 100;
                break;
            // Id 126: one bonus and three gray pairs; a toggle ability, so no cooldown or manacost
            // is set.
            case 126:
                castRestrictManaText = isEng
                    ? "Active: Toggle Burn - When active, scorches nearby enemies for 50 damage per second and blinds them, causing them to miss 17% of their attacks."
                    : "Активируемая: Toggle Burn — когда включено, каждую секунду наносит 50 урона противникам и ослепляет их, вынуждая промахиваться в 17% случаев.";
                bonusesParams = isEng ? new[] { "Damage" } : new[] { "УРОНА" };
                descriptionBonusGray = isEng ? new[] { "BURN DAMAGE PER SECOND", "BURN MISS CHANCE", "BURN RADIUS" } : new[] { "ПЕРИОДИЧЕСКИЙ УРОН", "ШАНС ПРОМАХА", "РАДИУС" };
                description = isEng
                    ? "A divine weapon that causes damage and a bright burning effect that lays waste to nearby enemies."
                    : "Божественный меч, окружающий владельца ярким сиянием, которое обращает в пепел всех окружающих врагов.";
                bonusesValues = new[] { "65" };
                descriptionBonusGrayValues = new[] { "50", "17%", "700" };
                colorItemName = ColorPurple;
                cost = 5225;
                break;
            // Id 127: five gray pairs; AURA ATTACK SLOW pairs with 45 and BLAST RADIUS with 900.
            case 127:
                castRestrictManaText = isEng
                    ? "Active: Arctic Blast - Emits a freezing wave that deals 200 magical damage to enemies and slows their movement by -40% for 4.0 seconds." +
                      Environment.NewLine + "Passive: Freezing Aura - Reduces the attack speed of all enemies in a 900 radius." +
                      Environment.NewLine + "   Multiple instances of Freezing Aura do not stack."
                    : "Активируемая: Arctic Blast — выпускает замораживающую волну, которая наносит 200 урона противникам и снижает их скорость передвижения на -40% на 4.0 сек." +
                      Environment.NewLine + "Пассивная: Freezing Aura — снижает скорость атаки противников в радиусе 900." +
                      Environment.NewLine + "   Эффекты от нескольких Freezing Aura не складываются.";
                bonusesParams = isEng ? new[] { "Intelligence", "Armor" } : new[] { "к интеллекту", "к броне" };
                descriptionBonusGray = isEng
                    ? new[] { "AURA ATTACK SLOW", "BLAST DAMAGE", "BLAST MOVEMENT SLOW", "BLAST SLOW DURATION", "BLAST RADIUS" }
                    : new[] { "ЗАМЕДЛЕНИЕ АТАКИ ОТ АУРЫ", "УРОН ОТ ВЗРЫВА", "ЗАМЕДЛЕНИЕ ОТ ВЗРЫВА", "ДЛИТЕЛЬНОСТЬ ЗАМЕДЛЕНИЯ", "РАДИУС ВЗРЫВА" };
                description = isEng
                    ? "Said to have belonged to a goddess, today it retains much of its former power."
                    : "Артефакт, раньше принадлежавший богине, до сих пор сохранил часть былого могущества.";
                bonusesValues = new[] { "30", "15" };
                descriptionBonusGrayValues = new[] { "45", "200", "40%", "4", "900" };
                colorItemName = ColorPurple;
                cost = 6200;
                cooldown = 30;
                manacost = 100;
                break;
            // Id 128 has rule text in place of an ability, one bonus of 330 and no gray stats. Its
            // English label carries a trailing space, so that line ends with a space before the
            // closing tag.
            case 128:
                castRestrictManaText = isEng
                    ? "Drops on death. Becomes unusable if picked up by an ally of its owner until it is returned to its owner. It is immediately usable by anybody if an enemy of the owner picks it up. A dropped Rapier cannot be picked up by a courier."
                    : "Выпадает при смерти. Если союзник подобрал этот артефакт, то он теряет свои свойства, пока его не вернут бывшему владельцу. Если его подберет враг, это правило отменяется, позволяя кому угодно получить бонусы от подобранной Divine Rapier. Курьер не может подобрать этот артефакт, если он выпал при смерти.";
                bonusesParams = isEng ? new[] { "Damage " } : new[] { "УРОНА" };
                description = isEng
                    ? "So powerful, it cannot have a single owner."
                    : "Настолько могущественное, что у него даже не может быть единственного владельца.";
                bonusesValues = new[] { "330" };
                colorItemName = ColorPurple;
                cost = 6200;
                break;
            // Id 129: VALOR ARMOR REDUCTION and VALOR DURATION both pair with 7 and VALOR CAST
            // RANGE with 1000; cooldown 7.
            case 129:
                castRestrictManaText = isEng
                    ? "Active: Valor - If cast on an ally, increases their armor while reducing the caster's. If cast on an enemy, reduces the armor of both the enemy and the caster. Cannot target magic immune enemies. Lasts 7 seconds."
                    : "Активируемая: Valor — при использовании на союзника увеличивает его броню и снижает вашу. При использовании на противника снижает броню у вас и цели. Нельзя использовать на противников с иммунитетом от магии. Длится 7 секунд";
                bonusesParams = isEng
                    ? new[] { "Armor", "Mana Regeneration" }
                    : new[] { "к броне", "к регенерации маны" };
                descriptionBonusGray = isEng
                    ? new[] { "VALOR ARMOR REDUCTION", "VALOR DURATION", "VALOR CAST RANGE" }
                    : new[] { "СНИЖЕНИЕ БРОНИ", "ДЛИТЕЛЬНОСТЬ", "ДАЛЬНОСТЬ ПРИМЕНЕНИЯ" };
                description = isEng
                    ? "The bearer has no fear of combat."
                    : "Его носитель не боится сражений.";
                bonusesValues = new[] { "7", "50%" };
                descriptionBonusGrayValues = new[] { "7", "7", "1000" };
                colorItemName = ColorBlue;
                cost = 1200;
                cooldown = 7;
                break;
            // Id 130: COLD MELEE DURATION pairs with 5 and COLD RANGED DURATION with 2.5, with
            // English and Russian labels in the same order.
            case 130:
                castRestrictManaText = isEng
                    ? "Passive: Cold Attack - Each attack slows the movement and attack speed of the target. The duration of the slow is based on whether the equipped hero is melee or ranged." +
                      Environment.NewLine +
                      "   Eye of Skadi is a Unique Attack Modifier, and does not stack with other Unique Attack Modifiers. Eye of Skadi can be combined with Lifesteal Attack Modifiers."
                    : "Пассивная: Cold Attack — каждая атака замедляет скорость передвижения и атаки цели. Длительность эффекта зависит от типа атаки владельца." +
                      Environment.NewLine +
                      "   Eye of Skadi — уникальный модификатор атаки, он не будет сочетаться с другими уникальными модификаторами атаки. Eye of Skadi сочетается с модификаторами атаки, дарующими вампиризм.";
                bonusesParams = isEng
                    ? new[] { "All Attributes", "Health", "Mana" }
                    : new[] { "ко всем атрибутам", "к здоровью", "к мане" };
                descriptionBonusGray = isEng
                    ? new[] { "COLD MOVE SLOW", "COLD ATTACK SLOW", "COLD MELEE DURATION", "COLD RANGED DURATION" }
                    : new[]
                    {
                        "ЗАМЕДЛЕНИЕ ПЕРЕДВИЖЕНИЯ", "ЗАМЕДЛЕНИЕ АТАКИ", "ЗАМЕДЛЕНИЕ В БЛИЖНЕМ БОЮ", "ЗАМЕДЛЕНИЕ В ДАЛЬНЕМ БОЮ"
                    };
                description = isEng
                    ? "Extremely rare artifact, guarded by the azure dragons."
                    : "Невероятно редкий артефакт, охраняемый лазурными драконами.";
                bonusesValues = new[] { "25", "250", "250" };
                descriptionBonusGrayValues = new[] { "35%", "45", "5", "2.5" };
                colorItemName = ColorOrange;
                cost = 5675;
                break;
            // Id 131: six gray pairs in which armor and evasion values alternate, 10 and 25%,
            // followed by duration 7 and range 1000.
            case 131:
                castRestrictManaText = isEng
                    ? "Active: Shine - Temporarily removes the armor and evasion from Solar Crest. When cast on an ally it grants them 10 armor and 25% evasion. When cast on an enemy it removes 10 of their armor and blinds them, causing them to miss 25% of their attacks. Cannot target magic immune enemies."
                    : "Активируемая: Shine - временно убирает у владельца дополнительную броню и шанс уклонения, даруемые этим предметом. При использовании на союзнике увеличивает ему броню на 10 и дает шанс уклонения в 25%. При использовании на противнике уменьшает его броню на 10 и ослепляет, заставляя его промахиваться атаками в 25% случаев. Нельзя использовать на противников с иммунитетом от магии.";
                bonusesParams = isEng
                    ? new[] { "Armor", "Mana Regeneration", "Evasion" }
                    : new[] { "к броне", "к регенерации маны", "к уклонению" };
                descriptionBonusGray = isEng
                    ? new[]
                    {
                        "SHINE ALLY BONUS ARMOR", "SHINE ALLY EVASION", "SHINE ENEMY ARMOR LOSS",
                        "SHINE ENEMY MISS CHANCE", "SHINE DURATION", "SHINE CAST RANGE"
                    }
                    : new[]
                    {
                        "ДОП. БРОНЯ СОЮЗНИКАМ", "УКЛОНЕНИЕ СОЮЗНИКАМ", "УМЕНЬШЕНИЕ ВРАЖЕСКОЙ БРОНИ", "ШАНС ПРОМАХА У ВРАГА", "ДЛИТЕЛЬНОСТЬ",
                        "ДАЛЬНОСТЬ ПРИМЕНЕНИЯ"
                    };
                description = isEng ? "A talisman forged to honor the daytime sky." : "Талисман, выкованный в честь дневного неба.";
                bonusesValues = new[] { "10", "75%", "25%" };
                descriptionBonusGrayValues = new[] { "10", "25%", "10", "25%", "7", "1000" };
                colorItemName = ColorBlue;
                cost = 3000;
                cooldown = 7;
                break;
            // Id 132: the cooldown, 13, equals the spellblock interval in its text; there are no
            // gray stats.
            case 132:
                castRestrictManaText = isEng
                    ? "Passive: Spellblock - Blocks most targeted spells once every 13.0 seconds." +
                      Environment.NewLine +
                      "Active: Transfer Spellblock - Temporarily removes Spellblock from the item's owner and transfers it to an allied unit."
                    : "Пассивная: Spellblock — блокирует большинство направленных заклинаний каждые 13.0 сек." +
                      Environment.NewLine +
                      "Активируемая: Transfer Spellblock — временно снимает пассивный эффект с носителя и передает его выбранному союзнику.";
                bonusesParams = isEng
                    ? new[] { "All Attributes", "HP Regeneration", "Mana Regeneration", "Damage" }
                    : new[] { "ко всем атрибутам", "к регенерации здоровья", "к регенерации маны", "УРОНА " };
                description = isEng
                    ? "This magical sphere once protected one of the most famous heroes in history."
                    : "Эта магическая сфера однажды защитила одного из самых знаменитых героев в истории.";
                bonusesValues = new[] { "15", "6", "150%", "15" };
                colorItemName = ColorPurple;
                cost = 5125;
                cooldown = 13;
                break;
            // Id 133 has the largest manacost of all cases, 375, with cooldown 195.
            case 133:
                castRestrictManaText = isEng
                    ? "Active: Reset Cooldowns - Resets the cooldowns of all your items and abilities."
                    : "Активируемая: Reset Cooldowns — сбрасывает время перезарядки всех ваших предметов и способностей.";
                bonusesParams = isEng
                    ? new[] { "HP Regeneration", "Mana Regeneration", "Damage" }
                    : new[] { "к регенерации здоровья", "к регенерации маны", "УРОНА" };
                description = isEng
                    ? "A powerful artifact created for wizards."
                    : "Могущественный артефакт, созданный для магов.";
                bonusesValues = new[] { "10", "250%", "20" };
                colorItemName = ColorBlue;
                cost = 5200;
                cooldown = 195;
                manacost = 375;
                break;
            // Id 134: one gray label whose value lists six steps.
            case 134:
                castRestrictManaText = isEng
                    ? "Active: Avatar - Grants Spell Immunity and 100% Magic Damage Resistance. Duration and cooldown decrease with each use. Some abilities are able to disable through Avatar."
                    : "Активируемая: Avatar — дает невосприимчивость к заклинаниям и полное сопротивление магическому урону. Продолжительность и время перезарядки уменьшаются с каждым использованием. Некоторые способности могут проходить сквозь невосприимчивость к заклинаниям.";
                bonusesParams = isEng ? new[] { "Strength", "Damage" } : new[] { "к силе", "УРОНА" };
                descriptionBonusGray = isEng ? new[] { "AVATAR DURATION" } : new[] { "ДЛИТЕЛЬНОСТЬ" };
                description = isEng
                    ? "A powerful staff imbued with the strength of giants."
                    : "Мощный посох, наделенный силой гигантов.";
                bonusesValues = new[] { "10", "24" };
                // The whole list sits inside the dark-gray span, so no step stays gold; the gold
                // tag from the formatter wraps an already dimmed string.
                descriptionBonusGrayValues = new[] { "<color=#848484>10/9/8/7/6/5</color>" };
                colorItemName = ColorPurple;
                cost = 3975;
                cooldown = 80;
                break;
            // Id 135: the cooldown, 7, matches the longer disable time in its text, and HEALTH
            // RESTORED PER SECOND pairs with 4,75%.
            case 135:
                castRestrictManaText = isEng
                    ? "Passive: Health Regeneration - Restores a percentage of max health per second. If damage is taken from an enemy hero or Roshan, this ability is disabled for 5 seconds for melee heroes, or 7 seconds for ranged heroes."
                    : "Пассивная: Health Regeneration — восстанавливает определенный процент максимального здоровья в секунду. Если владелец получит урон от вражеского героя или Рошана, способность отключается на 5 сек. для героев ближнего боя, или на 7 сек. для героев дальнего боя.";
                bonusesParams = isEng ? new[] { "Strength", "Health" } : new[] { "к силе", "к здоровью" };
                descriptionBonusGray = isEng ? new[] { "HEALTH RESTORED PER SECOND" } : new[] { "ВОССТ. ЗДОРОВЬЯ В СЕКУНДУ" };
                description = isEng
                    ? "Preserved heart of an extinct monster, it bolsters the bearer's fortitude."
                    : "Сохранившееся сердце вымершего монстра, с которым его владелец становится мужественнее.";
                bonusesValues = new[] { "40", "300" };
                descriptionBonusGrayValues = new[] { "4,75%" };
                colorItemName = ColorPurple;
                cost = 5500;
                cooldown = 7;
                break;
            // Id 136 has the longest cooldown of all cases, 300, and four bonuses but no gray
            // stats.
            case 136:
                castRestrictManaText = isEng
                    ? "Active: Pocket Deny - Instantly causes you to die." + Environment.NewLine +
                      "   Passive: Bloodpact - Begins with 8 charges, and gains a charge each time an enemy hero dies within 1675 range. Each charge grants 1 mana regeneration per second, reduces the gold lost from death by 25, and reduces respawn time by 4 seconds. If the bearer dies, 500 + 30 health per charge is restored to all allies within a 1675 radius, while the Bloodstone loses a third of its charges. A bloodmark is then placed where the bearer died, granting vision over a 1800 radius and allowing the bearer to gain nearby experience while dead."
                    : "Активная: Pocket Deny — мгновенно убивает вас." + Environment.NewLine +
                      "   Пассивная: Bloodpact — изначально имеет 8 зарядов и получает 1 дополнительный заряд каждый раз, когда в радиусе 1675 единиц умирает вражеский герой. Каждый заряд дополнительно увеличивает регенерацию маны на 1 единицу в секунду, уменьшает потерю золота при смерти на 25, а также уменьшает время возрождения на 4 секунды. Если владелец Bloodstone умирает, артефакт восстанавливает 500 здоровья + 30 здоровья за каждый заряд всем союзникам в радиусе 16" +
                      "75 единиц, теряя при этом треть зарядов. На месте смерти владельца появится метка крови, а он продолжит получать опыт, предоставляя обзор в радиусе 1800 вокруг этого места.";
                bonusesParams = isEng
                    ? new[] { "Health", "Mana", "HP Regeneration", "Mana Regeneration" }
                    : new[] { "к здоровью", "к мане", "к регенерации здоровья", "к регенерации маны" };
                description = isEng
                    ? "The Bloodstone's bright ruby color is unmistakable on the battlefield, as the owner seems to have infinite vitality and spirit."
                    : "Ярко-рубиновый цвет Bloodstone ни с чем не спутать. Похоже, владелец этого артефакта способен иметь безграничные жизненные и духовные силы.";
                bonusesValues = new[] { "500", "400", "9", "200%" };
                colorItemName = ColorPurple;
                cost = 4900;
                cooldown = 300;
                break;
            // Id 138: three gray pairs, 20, 5 and 5; passive only, so no cooldown or manacost.
            case 138:
                castRestrictManaText = isEng
                    ? "Passive: Assault Aura - Grants attack speed and armor to nearby allied units, and decreases the armor of nearby enemies." +
                      Environment.NewLine + "   Multiple instances of Assault Aura do not stack."
                    : "Пассивная: Assault Aura — увеличивает скорость атаки и броню союзникам, при этом снижая броню вражеским юнитам поблизости." +
                      Environment.NewLine + "   Эффект от нескольких Assault of Aura не складывается.";
                bonusesParams = isEng
                    ? new[] { "Attack Speed", "Armor" }
                    : new[] { "к скорости атаки", "к броне" };
                descriptionBonusGray = isEng
                    ? new[] { "AURA ATTACK SPEED", "AURA ALLY BONUS ARMOR", "AURA ENEMY ARMOR REDUCTION" }
                    : new[] { "АУРА СКОРОСТИ АТАКИ", "ДОП. БРОНЯ СОЮЗНИКАМ В АУРЕ", "СНИЖЕНИЕ БРОНИ ВРАГАМ В АУРЕ" };
                description = isEng
                    ? "Forged in the depths of the nether reaches, this hellish mail provides an army with increased armor and attack speed."
                    : "Выкованная в кузнях преисподней, эта адская броня обеспечивает владельцу и его союзникам дополнительную броню и скорость атаки.";
                bonusesValues = new[] { "35", "10" };
                descriptionBonusGrayValues = new[] { "20", "5", "5" };
                colorItemName = ColorPurple;
                cost = 5250;
                break;
            // Ids 140 and 142 are two levels of one item; here the first value of each bonus is
            // gold and the second dimmed. The recipe of 142 is 56 plus 140.
            case 140:
                castRestrictManaText = isEng
                    ? "Active: Purge - If cast on an enemy, removes buffs from the target and slows it for 4.0 seconds. Instantly kills enemy summoned units and illusions. If cast on an ally, Purge removes most debuffs." +
                      Environment.NewLine +
                      "Passive: Manabreak - Each attack burns 25 mana from the target, and deals the same amount in physical damage. Burns 12 mana per attack from ranged illusions. Does not stack with other manabreak abilities. Upgradable."
                    : "Активируемая: Purge — снимает положительные эффекты и замедляет противника на 4.0 сек., или снимает отрицательные эффекты с союзника. Мгновенно убивает призванных юнитов." +
                      Environment.NewLine +
                      "Пассивная: Manabreak — каждая ваша атака сжигает 25 маны врага и наносит ему такое же количество физического урона. Иллюзии героев дальнего боя сжигают по 12 маны за атаку. Способность не сочетается с другими способностями, сжигающими ману. Можно улучшить.";
                bonusesParams = isEng
                    ? new[] { "Agility", "Intelligence" }
                    : new[] { "к ловкости", "к интеллекту" };
                descriptionBonusGray = isEng
                    ? new[] { "PURGE SLOW DURATION", "PURGE CAST RANGE" }
                    : new[] { "ДЛИТЕЛЬНОСТЬ ЗАМЕДЛЕНИЯ", "ДАЛЬНОСТЬ ПРИМЕНЕНИЯ" };
                description = isEng
                    ? "An enchanted blade that allows the user to cut straight into the enemy's soul."
                    : "Зачарованный меч, позволяющий разрубить врага и добраться прямо до его души.";
                bonusesValues = new[] { "25<color=#848484>/35</color>", "10<color=#848484>/15</color>" };
                descriptionBonusGrayValues = new[] { "4", "600" };
                colorItemName = ColorOrange;
                cost = 3150;
                break;
            // Id 141 has no bonuses and four gray pairs; the durations 7 and 4 are in minutes, as
            // the labels state. Cooldown 1.
            case 141:
                castRestrictManaText = isEng
                    ? "Use: Plants an Observer Ward, an invisible watcher that gives vision of its surrounding area to your team. Lasts 7 minutes." +
                      Environment.NewLine +
                      "Plants a Sentry Ward, an invisible watcher that grants True Sight, the ability to see invisible enemy units and wards, to any existing allied vision within its range. Lasts 4 minutes." +
                      Environment.NewLine + "   Hold Control to give one Ward to an allied hero."
                    : "Использование: Observer Ward устанавливает невидимого стража, который дает обзор близлежащей местности. Действует 7 мин." +
                      Environment.NewLine +
                      "Sentry Ward устанавливает невидимого стража, который имеет способность True Sight, раскрывающую невидимых юнитов в близлежащей местности. Действует 4 мин." +
                      Environment.NewLine + "   Чтобы передать один Ward союзному герою, удерживайте клавишу Ctrl.";
                descriptionBonusGray = isEng
                    ? new[] { "OBSERVER WARD - VISION RANGE", "OBSERVER WARD - DURATION (MINUTES)", "SENTRY WARD - TRUE SIGHT RANGE", "SENTRY WARD - DURATION (MINUTES)" }
                    : new[] { "OBSERVER WARD - ДАЛЬНОСТЬ ОБЗОРА", "OBSERVER WARD - ДЛИТЕЛЬНОСТЬ (В МИНУТАХ)", "SENTRY WARD - ДАЛЬНОСТЬ TRUE SIGHT", "SENTRY WARD - ДЛИТЕЛЬНОСТЬ (В МИНУТАХ)" };
                description = isEng
                    ? "Observer Ward: A form of half-sentient plant, often cultivated by apprentice wizards." +
                      Environment.NewLine + "Sentry Ward: A form of plant originally grown in the garden of a fearful king."
                    : "Observer Ward: вид частично разумного растения, которое часто разводят начинающие волшебники." + Environment.NewLine + "Sentry Ward: вид растения, которое когда-то росло в саду трусливого короля.";
                descriptionBonusGrayValues = new[] { "1600", "7", "850", "4" };
                colorItemName = ColorBlue;
                cost = 275;
                cooldown = 1;
                break;
            // Id 142 repeats 140 except for the cost, the highlighted level and a shorter Russian
            // ability text.
            case 142:
                castRestrictManaText = isEng
                    ? "Active: Purge - If cast on an enemy, removes buffs from the target and slows it for 4.0 seconds. Instantly kills enemy summoned units and illusions. If cast on an ally, Purge removes most debuffs." +
                      Environment.NewLine +
                      "Passive: Manabreak - Each attack burns 25 mana from the target, and deals the same amount in physical damage. Burns 12 mana per attack from ranged illusions. Does not stack with other manabreak abilities. Upgradable."
                    : "Активируемая: Purge — снимает положительные эффекты и замедляет противника на 4.0 сек., или снимает отрицательные эффекты с союзника. Мгновенно убивает призванных юнитов." +
                      Environment.NewLine +
                      "Пассивная: Manabreak — каждая ваша атака сжигает 25 маны врага и наносит ему такое же количество физического урона. Иллюзии героев дальнего боя сжигают по 12 маны за атаку. Способность не сочетается с другими способностями, сжигающими ману.";
                bonusesParams = isEng
                    ? new[] { "Agility", "Intelligence" }
                    : new[] { "к ловкости", "к интеллекту" };
                descriptionBonusGray = isEng
                    ? new[] { "PURGE SLOW DURATION", "PURGE CAST RANGE" }
                    : new[] { "ДЛИТЕЛЬНОСТЬ ЗАМЕДЛЕНИЯ", "ДАЛЬНОСТЬ ПРИМЕНЕНИЯ" };
                description = isEng
                    ? "An enchanted blade that allows the user to cut straight into the enemy's soul."
                    : "Зачарованный меч, позволяющий разрубить врага и добраться прямо до его души.";
                // Level 2: 25/ and 10/ are dimmed, leaving 35 and 15 gold.
                bonusesValues = new[] { "<color=#848484>25/</color>35", "<color=#848484>10/</color>15" };
                descriptionBonusGrayValues = new[] { "4", "600" };
                colorItemName = ColorOrange;
                cost = 3850;
                break;
            // Id 144: the Attack Speed bonus is 120, with gray values 250 and 60.
            case 144:
                castRestrictManaText = isEng
                    ? "Use: Consume the Moon Shard to permanently gain 60 attack speed. Does not stack." +
                      Environment.NewLine + "Passive: Shade Sight - Grants 250 bonus night vision."
                    : "Использование: поглощает Moon Shard и навсегда увеличивает скорость атаки на 60. Повторное использование невозможно." +
                      Environment.NewLine + "Пассивная: Shade Sight - увеличивает радиус обзора ночью на 250.";
                bonusesParams = isEng ? new[] { "Attack Speed" } : new[] { "к скорости атаки" };
                descriptionBonusGray = isEng
                    ? new[] { "SHADE BONUS NIGHT VISION", "CONSUME ATTACK SPEED" }
                    : new[] { "ДОПОЛНИТЕЛЬНЫЙ ОБЗОР НОЧЬЮ", "СКОРОСТЬ АТАКИ ПРИ ПОГЛОЩЕНИИ" };
                description = isEng
                    ? "Said to be a tear from the lunar goddess Selemene."
                    : "Говорят, что это слеза Селимин — богини Луны.";
                bonusesValues = new[] { "120" };
                descriptionBonusGrayValues = new[] { "250", "60" };
                colorItemName = ColorGreen;
                cost = 4000;
                break;
            // Id 146: five bonuses and three gray pairs. 102 is among its recipe parts, and after
            // Intelligence its bonus values repeat those of 102.
            case 146:
                castRestrictManaText = isEng
                    ? "Passive: Cooldown Reduction - Reduces the cooldown time of all spells and items by 25%." +
                      Environment.NewLine +
                      "Passive: Spell Lifesteal - A percentage of damage caused by spells is returned to the caster as health."
                    : "Пассивная: Cooldown Reduction - уменьшает время перезарядки всех способностей и предметов на 25%." +
                      Environment.NewLine +
                      "Пассивная: Spell Lifesteal - дает магический вампиризм, который восстанавливает здоровье в размере доли от нанесенного способностями урона.";
                bonusesParams = isEng
                    ? new[] { "Intelligence", "Health", "Mana", "HP Regeneration", "Mana Regeneration" }
                    : new[] { "к интеллекту", "к здоровью", "к мане", "к регенерации здоровья", "к регенерации маны" };
                descriptionBonusGray = isEng
                    ? new[] { "COOLDOWN REDUCTION", "HERO SPELL LIFESTEAL", "CREEP SPELL LIFESTEAL" }
                    : new[] { "УМЕНЬШЕНИЕ ПЕРЕЗАРЯДКИ", "ВАМПИРИЗМ ОТ ГЕРОЕВ", "ВАМПИРИЗМ ОТ КРИПОВ" };
                description = isEng
                    ? "At the core of spellcraft are spectrums only the very gifted can sense."
                    : "Само сердце колдовства раскрашено цветами, узреть которые способны лишь самые одаренные.";
                bonusesValues = new[] { "25", "450", "400", "4", "100%" };
                descriptionBonusGrayValues = new[] { "25%", "25%", "5%" };
                colorItemName = ColorBlue;
                cost = 5900;
                break;
            // Id 148: four bonuses and two gray pairs, cooldown 17 and manacost 100.
            case 148:
                castRestrictManaText = isEng
                    ? "Active: Echo Shell - Applies a shield to the target unit which re-casts most targeted spells back to their caster. The shielded unit will still take damage from the spell. Dispels negative buffs when applied."
                    : "Активируемая: Echo Shell - создает вокруг цели щит, отражающий большинство направленных заклинаний обратно во врага. Вражеские заклинания всё равно будут наносить урон. При применении рассеивает все негативные эффекты.";
                bonusesParams = isEng ? new[] { "Damage", "Armor", "HP Regeneration", "Mana Regeneration" } : new[] { "УРОНА", "к броне", "к регенерации здоровья", "к регенерации маны" };
                descriptionBonusGray = isEng
                    ? new[] { "ECHO DURATION", "ECHO CAST RANGE" }
                    : new[] { "ДЛИТЕЛЬНОСТЬ", "ДАЛЬНОСТЬ ПРИМЕНЕНИЯ" };
                description = isEng
                    ? "The jewel at its center still reflects a pale image of its creator."
                    : "Бриллиант в центре всё еще несет блеклое отражение своего создателя.";
                bonusesValues = new[] { "10", "10", "5", "125%" };
                descriptionBonusGrayValues = new[] { "6", "900" };
                colorItemName = ColorPurple;
                cost = 4050;
                cooldown = 17;
                manacost = 100;
                break;
            // Id 150: one bonus and one gray pair; HEALTH/MANA PER CHARGE pairs with 15.
            case 150:
                castRestrictManaText = isEng
                    ? "Active: Energy Charge - Instantly restores health and mana based on the number of charges stored. Gains a charge (max 17) whenever a nearby visible enemy uses an ability."
                    : "Активируемая: Energy Charge — восстанавливает здоровье и ману в зависимости от количества имеющихся зарядов (максимум: 17). За каждое использование способности врагом, который видим и находится неподалеку, добавляется один заряд.";
                bonusesParams = isEng ? new[] { "All Attributes" } : new[] { "ко всем атрибутам" };
                descriptionBonusGray = isEng ? new[] { "HEALTH/MANA PER CHARGE" } : new[] { "ЗДОРОВЬЯ/МАНЫ ЗА ЗАРЯД" };
                description = isEng
                    ? "A simple wand used to channel magic energies, it is favored by apprentice wizards and great warlocks alike."
                    : "Простая волшебная палочка, используемая для концентрации магической энергии как начинающими волшебниками, так и великими колдунами.";
                bonusesValues = new[] { "4" };
                descriptionBonusGrayValues = new[] { "15" };
                colorItemName = ColorGreen;
                cost = 465;
                cooldown = 13;
                break;
            // Id 154 sets no description, so description stays null and the flavor part of its
            // main text comes out empty.
            case 154:
                castRestrictManaText = isEng
                    ? "Active: Targets a non-player enemy unit to remove 40% of its current HP." +
                      Environment.NewLine +
                      "Passive: Quell - Increases attack damage against non-hero units, based on whether the equipped hero is ranged or melee. Does not provide bonus damage against Roshan. "
                    : "Активируемая способность: Срезает у выбранного существа не под управлением героя 40% от текущего запаса здоровья. " +
                      Environment.NewLine +
                      "Пассивная: Quell — увеличивает урон от атак по юнитам, не являющимися героями, в зависимости от типа атаки владельца. Не увеличивает урон по Рошану.";
                bonusesParams = isEng ? new[] { "Armor " } : new[] { "к броне" };
                descriptionBonusGray = isEng
                    ? new[] { "QUELL MELEE DAMAGE", "QUELL RANGED DAMAGE" }
                    : new[] { "ДОП. УРОН У ГЕРОЕВ БЛИЖНЕГО БОЯ", "ДОП. УРОН У ГЕРОЕВ ДАЛЬНЕГО БОЯ" };

                bonusesValues = new[] { "2" };
                descriptionBonusGrayValues = new[] { "140%", "115%" };
                colorItemName = ColorGreen;
                cost = 500;
                cooldown = 14;
                break;
            // Ids 155 and 156 set bonuses and ability text but neither description nor gray stats,
            // so those stay at their defaults.
            case 155:
                castRestrictManaText = isEng
                    ? "Passive: Increases spell cast range by 200 and spell damage output by 8%."
                    : "Пассивная: Увеличивается дальность применения заклинаний на 200, магический урон на 8%.";
                bonusesParams = isEng ? new[] { "Mana", "HP Regeneration", "Cast Range", "Spell damage" } : new[] { "к мане", "к регенерации здоровья", "к дальности каста", "к магическому урону" };
                bonusesValues = new[] { "250", "8", "200", "8%" };
                colorItemName = ColorBlue;
                cost = 2300;
                break;
            // Id 156: the four bonus values, 10, 10, 10 and 130, pair with its labels by index;
            // cooldown and manacost stay 0.
            case 156:
                castRestrictManaText = isEng
                    ? "Passive: Increases attack range of ranged heroes by 130 (Ranged Only)."
                    : "Пассивная: Увеличивает дальность атаки героя на 130 (Только дальняя атака).";
                bonusesParams = isEng ? new[] { "Damage", "Attack Speed", "Strength", "Attack Range" } : new[] { "к силе", "к скорости атаки", "урона", "к дальности атаки" };
                bonusesValues = new[] { "10", "10", "10", "130" };
                colorItemName = ColorPurple;
                cost = 1875;
                break;
        }


        // Both accumulators start empty; when a case sets no labels, the loops below leave them
        // empty and the ItemDesc gets empty strings.
        var bonusesParamsAndValues = string.Empty;
        var descriptionBonusGrayParamsAndValues = string.Empty;
        if (bonusesParams.Length > 0)
        {
            // The value arrays are read at the label index, so each case keeps its values array at
            // least as long as its labels; any extra values are ignored.
            for (var j = 0; j < bonusesParams.Length; j++)
            {
                // For id 64 at j = 0 this yields three spaces, a dark-gray +, a space, gold 6, a
                // space and gray Strength, each span closed by ColorEnd. For j > 0 argument 6 is a
                // newline, so lines are separated and nothing trails the last one.
                bonusesParamsAndValues += string.Format(
                    "{6}   {2}+{0} {3}{5}{0} {1}{4}{0}", ColorEnd, ColorGray, ColorGrayDark,
                    ColorGold, bonusesParams[j], bonusesValues[j],
                    j > 0 ? Environment.NewLine : string.Empty);
            }
        }
        if (descriptionBonusGray.Length > 0)
        {
            // Walks the gray labels in order; their values array is indexed the same way as the
            // bonus values above.
            for (var j = 0; j < descriptionBonusGray.Length; j++)
            {
                // Same scheme for gray stats: label and colon in dark gray, then the value in
                // gold. For id 65 the single line is three spaces, ARMOR CAST RADIUS: in dark
                // gray, a space, and 900 in gold.
                descriptionBonusGrayParamsAndValues += string.Format(
                    "{5}   {1}{3}:{0} {2}{4}{0}", ColorEnd,
                    ColorGrayDark, ColorGold, descriptionBonusGray[j], descriptionBonusGrayValues[j],
                    j > 0 ? Environment.NewLine : string.Empty);
            }
        }
        // Indents the ability text by three spaces so it lines up with the bonus and gray lines,
        // which also start with three spaces.
        castRestrictManaText = "   " + castRestrictManaText;
        // DescriptionMainText puts the ability text in gray, then a newline, then the flavor text
        // in italic dark gray; the numbers and the name color are copied straight from the switch.
        SlotManagerScript.AllRecipesItemDesc.Add(new ItemDesc
        {
            ItemId = itemId,
            DescriptionMainText =
                castRestrictManaText != string.Empty || description != string.Empty
                    ? string.Format("{1}{2}{0}{4}<i>{5}{3}{0}</i>", ColorEnd, ColorGray, castRestrictManaText,
                        description, Environment.NewLine,
                        ColorGrayDark)
                    : string.Empty,
            DescriptionBonuses = bonusesParamsAndValues,
            DescriptionBonusesGray = descriptionBonusGrayParamsAndValues,
            Cost = cost,
            ColorName = colorItemName,
            Cooldown = cooldown,
            Manacost = manacost
        });
    }
}
