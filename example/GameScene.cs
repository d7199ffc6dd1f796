/*
 * Builds the game's scene in code: Load hands Build to Engine.LoadScene, and Build makes the
 * managers on one object, the camera with the menu, and the slot grid, inventory, shop and effect
 * objects. It then runs Fill over the managers and every game script, so each still-empty
 * engine-type field points at a new object named after that field. Fill only touches null fields,
 * so whatever is built by hand must come before it, while values that need Fill's objects come
 * after. Build ends by recording in Buttons the buttons that GameInput.Click checks before it
 * calls a bound method.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scene, made in code as Unity would load it: the objects the scripts find by name,
/// every object an Inspector field points to (named after the field), and the few values only the
/// scene held. A reflection pass fills the plain engine-type fields.
/// </summary>
public static class GameScene
{
    /// <summary>Engine-type arrays, sized as the code indexes them; the others stay empty.</summary>
    private static readonly Dictionary<string, int> ArraySizes = new Dictionary<string, int>
    {
        { "CanvasesForHideMenu", 2 }, { "CanvasesForHideGame", 2 },
        { "GameObjectsForHideMenu", 2 }, { "GameObjectsForHideGame", 2 },
        { "UserPanelImagesLearnSkill1", 4 }, { "UserPanelImagesLearnSkill2", 4 },
        { "UserPanelImagesLearnSkill3", 4 }, { "UserPanelImagesLearnSkill4", 4 },
        { "UserPanelObjSkillLearningMask", 5 }, { "UserPanelSpritesSkill", 4 }, { "UserPanelSpritesSkillGray", 4 },
        { "SpritesVolumeSettings", 4 }, { "BonusImages", 3 }, { "BonusCounts", 3 },
        { "ImagesBarsList", 2 }, { "Parts", 5 }, { "InvSlots", 6 }, { "InvCooldownSlots", 6 },
        { "UIinvCounts", 6 }, { "Slots", 9 }, { "SlotBases", 9 }, { "PsDusts", 5 },
        { "BottleSpritesList", 9 }, { "musicClips", 4 }
    };

    /// <summary>What each shop button sells: item id, bought once, and whether owned parts come off its price.</summary>
    private static readonly (int id, bool once, bool main)[] ShopButtons =
    {
        (24, false, false), (25, false, false), (26, false, false), (27, false, false), (28, false, false), (30, false, false),
        (69, true, false), (70, true, false), (71, true, true), (80, true, false),
        (143, true, false), (11, true, false), (150, true, true), (153, false, false)
    };

    /// <summary>The player effects by index: id, lifetime in seconds, hp and mp regen per 0.05 s tick.</summary>
    private static readonly (int id, float time, float hp, float mp)[] PlayerEffects =
    {
        (25, 20, 0, 0), (27, 25, 0, 0), (24, 50, 0, 0.19f), (26, 16, 0.36f, 0), (28, 8, 2.5f, 0),
        (143, 3, 2.25f, 1.1667f), (149, 20, 0, 0), (147, 20, 0, 0), (151, 20, 0, 0), (152, 30, 5, 5),
        (69, 10, 0.2f, 0), (71, 10, 0.2f, 0), (777, 25, 1.25f, 0.1f), (778, 15, 0, 0)
    };

    /// <summary>What each of the bottle's sprites shows: its charges, then the rune it holds.</summary>
    private static readonly string[] BottleSprites =
    {
        "BOTTLE 0", "BOTTLE 1", "BOTTLE 2", "BOTTLE 3",
        "BOTTLE BOUNTY", "BOTTLE HASTE", "BOTTLE INVISIBILITY", "BOTTLE REGENERATION", "BOTTLE DOUBLE DAMAGE"
    };

    /// <summary>
    /// Each pair becomes TextTranslates[i] in BuildMenu. The Text starts with the English string,
    /// and the TextTranslate holds both strings, English first.
    /// </summary>
    private static readonly (string eng, string rus)[] Labels =
    {
        ("SURVIVAL", "ВЫЖИВАНИЕ"), ("TRAINING", "ТРЕНИРОВКА"), ("SETTINGS", "НАСТРОЙКИ"), ("RESUME", "ПРОДОЛЖИТЬ"), ("EXIT", "ВЫХОД")
    };

    /// <summary>
    /// The buttons that the scene binds to a method and that the code switches on and off; a click
    /// on one that is off or hidden does nothing, as in Unity.
    /// </summary>
    public static readonly Dictionary<string, Button> Buttons = new Dictionary<string, Button>();

    /// <summary>
    /// Filled by Add with each manager under its exact type. Fill points any still-null field of
    /// exactly that type at the manager, so a field typed as a base class is not matched. Build
    /// clears it so a reload does not hand out the last scene's components.
    /// </summary>
    private static readonly Dictionary<Type, Component> Singletons = new Dictionary<Type, Component>();

    /// <summary>Loads the scene: the objects, the values, then Awake as Unity does on load.</summary>
    public static void Load()
    {
        Engine.LoadScene(Build);
    }

    /// <summary>
    /// Order matters here. Objects and fields set by hand come before the two Fill passes, which
    /// leave non-null fields alone. The values set after the passes need objects that Fill creates,
    /// such as the sliders, toggles and bottle sprites.
    /// </summary>
    private static void Build()
    {
        // A new play session starts with fresh statics, as Unity's domain reload gives.
        typeof(SlotManager).GetField("OnRecreateNewSlotsEvent", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        Singletons.Clear();
        Buttons.Clear();

        // App42.Start looks this object up by the name ManagerScripts, so the name must stay.
        // Every manager lives on it, and the AudioSource added first is the one Build later starts
        // with the menu track.
        var managers = new GameObject("ManagerScripts");
        managers.AddComponent<AudioSource>();
        // Add registers each manager for Fill. The five managers not kept in a variable are left
        // out of the first Fill pass.
        var slotManager = Add<SlotManager>(managers);
        var playerManager = Add<PlayerManager>(managers);
        var userDataManager = Add<UserDataManager>(managers);
        var itemData = Add<ItemData>(managers);
        var soundsPlay = Add<SoundsPlay>(managers);
        Add<App42>(managers);
        Add<AppodealManager>(managers);
        Add<ParseManager>(managers);
        Add<Share>(managers);
        Add<InputManager>(managers);
        var audioLevels = Add<SetAudioLevels>(managers);

        var camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<Animator>();
        // MainMenu sits on the camera object. Its three camera fields are set before Fill so they
        // point at this camera instead of new objects.
        var mainMenu = Add<MainMenu>(camera);
        mainMenu.MainCamera = camera.GetComponent<Camera>();
        mainMenu.TransformMainCamera = camera.transform;
        mainMenu.MainCameraAnimator = camera.GetComponent<Animator>();

        // These four builders run before Fill so the arrays and objects they make are kept. None
        // of them reads another's result.
        BuildSlots(slotManager);
        BuildInventory(slotManager, mainMenu);
        BuildMenu(mainMenu);
        BuildPlayerEffects(playerManager);
        // The two message objects get their Buttons before Fill, so the button fields point at
        // components on these objects and can be registered in Buttons below.
        mainMenu.MessageShowBlockImageObj = new GameObject("MessageShowBlockImageObj");
        mainMenu.MessageShowBlockImageButton = mainMenu.MessageShowBlockImageObj.AddComponent<Button>();
        mainMenu.MessageBonusBlockImageObj = new GameObject("MessageBonusBlockImageObj");
        mainMenu.MessageBonusBlockImageButton = mainMenu.MessageBonusBlockImageObj.AddComponent<Button>();
        mainMenu.BtnUserPanel = new GameObject("BtnUserPanel").AddComponent<Button>();

        // The first pass uses no prefix, so objects made for these seven managers' fields carry
        // the bare field name, which is the name GameInput.Find looks up.
        foreach (Component manager in new Component[] { slotManager, playerManager, userDataManager, itemData, soundsPlay, audioLevels, mainMenu })
        {
            Fill(manager, string.Empty);
        }
        // Walks a copy of the list taken before the loop, so objects that Fill creates are not
        // visited. Components already filled get only their remaining null fields, named after the
        // owner's object plus a dot, for example Slots[0].FieldName.
        foreach (GameObject go in Engine.SceneObjects.ToArray())
        {
            foreach (Component component in go.GetComponents<Component>())
            {
                // A null namespace picks the game's own scripts. Engine scripts such as Button or
                // Text live in UnityEngine namespaces and are skipped.
                if (component is MonoBehaviour && component.GetType().Namespace == null) Fill(component, go.name + ".");
            }
        }

        // Values the scene held for the engine-type fields.
        slotManager.CraftRecipes = new List<CraftRecipe>();
        slotManager.__ = new List<int>();
        // Fill made BottleSpritesList with the 9 elements ArraySizes gives, one per name here. The
        // new names let Screen print what the bottle shows.
        for (int i = 0; i < BottleSprites.Length; i++) slotManager.BottleSpritesList[i].name = BottleSprites[i];
        // maxValue is raised first because a Slider clamps value to its range, which starts at 0
        // to 1. Setting the value to 10 before the range would leave it at 1.
        mainMenu.SliderMusicValue.maxValue = 10;
        mainMenu.SliderSoundValue.maxValue = 10;
        mainMenu.SliderMusicValue.value = 10;
        mainMenu.SliderSoundValue.value = 10;
        mainMenu.NewBtnNewGameText.text = "NEW GAME";
        foreach (Toggle toggle in new[] { mainMenu.ToggleLanguageBool, mainMenu.ToggleParticlesBool, mainMenu.ToggleAdsImageBool, mainMenu.ToggleAdsVideoBool })
        {
            toggle.isOn = true;
        }
        // FieldsOf matches the exact field type, so only single ParticleSystem fields are
        // collected, not arrays such as PsDusts. The same array serves both menu fields.
        ParticleSystem[] particles = FieldsOf<ParticleSystem>(slotManager).Concat(FieldsOf<ParticleSystem>(playerManager)).ToArray();
        mainMenu.PsParticles = particles;
        mainMenu.ParticleSystemsForPause = particles;
        // Every AudioSource field of SoundsPlay except its music source becomes a sound source,
        // which keeps effects apart from the music.
        soundsPlay.SoundsSource = FieldsOf<AudioSource>(soundsPlay).Where(s => s != soundsPlay.musicSource).ToArray();
        // The scene's music source plays the menu track from the start.
        AudioSource music = managers.GetComponent<AudioSource>();
        // This is the only AudioSource on ManagerScripts, because Fill puts the sound fields'
        // sources on objects of their own.
        music.clip = soundsPlay.musicMenu;
        music.Play();
        // One Animator per grid slot, from SlotObject, in index order 0 to 8; the main slot is not
        // among them.
        playerManager.AnimatorsForSpeed = slotManager.Slots.Select(s => s.GetComponent<Animator>()).ToArray();
        // These start hidden, and GameInput.Click refuses a registered button whose object is
        // inactive. For example, MainMenu.PressOnResume does nothing until the code shows
        // NewBtnResumeObj.
        foreach (GameObject hidden in new[] { mainMenu.NewBtnResumeObj, mainMenu.MessageShowBonusItemButtonX2Obj, mainMenu.MessageShowBlockImageObj, mainMenu.MessageBonusBlockImageObj })
        {
            hidden.SetActive(false);
        }

        // Keys are ComponentType.Method, the same text the click command takes. Only these ten
        // targets are checked for being on; any other bound method is called without a check.
        Buttons["MainMenu.PressOnUserPanel"] = mainMenu.BtnUserPanel;
        Buttons["MainMenu.PressOnMessageBlockImageButton"] = mainMenu.MessageShowBlockImageButton;
        Buttons["MainMenu.PressOnMessageBlockImageButtonBonus"] = mainMenu.MessageBonusBlockImageButton;
        // The Button goes onto the object Fill made for the field, so turning that object off also
        // turns the click off.
        Buttons["MainMenu.PressOnMessageX2"] = mainMenu.MessageShowBonusItemButtonX2Obj.AddComponent<Button>();
        Buttons["MainMenu.PressSkill4InGame"] = mainMenu.BtnSkill4Obj.AddComponent<Button>();
        Buttons["MainMenu.PressCheeseInGame"] = mainMenu.BtnCheeseObj.AddComponent<Button>();
        Buttons["MainMenu.PressOnResume"] = mainMenu.NewBtnResumeObj.AddComponent<Button>();
        Buttons["MainMenu.PressOnUserDataLoadTryAgain"] = mainMenu.UserDataConnectionBtnTryAgainObj.AddComponent<Button>();
        Buttons["MainMenu.PressOnInputFieldName"] = mainMenu.BtnNameEdit.AddComponent<Button>();
        Buttons["UserDataManager.NewButtonLvlUp"] = mainMenu.UserPanelObjBtnLearnSkill.AddComponent<Button>();
    }

    private static void BuildSlots(SlotManager slotManager)
    {
        // The main slot's base sits at (0, 1.5), above the 3 by 3 grid, and the five Parts start
        // at this same point.
        slotManager.MainSlot_base = new GameObject("MainSlot_base");
        slotManager.MainSlot_base.transform.position = new Vector3(0f, 1.5f);
        slotManager.MainSlot_base.AddComponent<MainSlot_base>();
        slotManager.MainSlot = SlotObject("MainSlot", slotManager.MainSlot_base);
        Slot mainSlot = slotManager.MainSlot.GetComponent<Slot>();
        // Only this Slot gets IsMainSlot; the grid slots get an IndexSlot instead.
        mainSlot.IsMainSlot = true;

        slotManager.Slots = new GameObject[9];
        slotManager.SlotBases = new GameObject[9];
        for (int i = 0; i < 9; i++)
        {
            GameObject slotBase = new GameObject("SlotBases[" + i + "]");
            // Column i % 3 and row i / 3 (integer division) place the grid. For example, i = 4
            // gives (0, -0.5), the centre, and i = 8 gives (1, -1.5).
            slotBase.transform.position = new Vector3(-1f + i % 3, 0.5f - i / 3);
            slotManager.SlotBases[i] = slotBase;
            slotManager.Slots[i] = SlotObject("Slots[" + i + "]", slotBase);
            slotManager.Slots[i].GetComponent<Slot>().IndexSlot = i;
            // The base and its slot point at each other: the base holds the slot and its index,
            // and the slot holds the base through SlotObject.
            Slot_base scriptBase = slotBase.AddComponent<Slot_base>();
            scriptBase.SlotInBase = slotManager.Slots[i];
            scriptBase.IndexSlotBase = i;
        }

        slotManager.Parts = new GameObject[5];
        slotManager.PsDusts = new ParticleSystem[5];
        for (int i = 0; i < 5; i++)
        {
            slotManager.Parts[i] = new GameObject("Parts[" + i + "]");
            slotManager.Parts[i].transform.position = slotManager.MainSlot_base.transform.position;
            slotManager.Parts[i].AddComponent<PartSlot_base>();
            slotManager.PsDusts[i] = new GameObject("PsDusts[" + i + "]").AddComponent<ParticleSystem>();
        }

        slotManager.InvSlots = new GameObject[6];
        slotManager.InvCooldownSlots = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            slotManager.InvSlots[i] = new GameObject("InvSlots[" + i + "]");
            // Six inventory slots sit in a row 0.5 apart at y = -2.5, so i = 0 gives x = -1.25 and
            // i = 5 gives x = 1.25.
            slotManager.InvSlots[i].transform.position = new Vector3(-1.25f + 0.5f * i, -2.5f);
            slotManager.InvSlots[i].AddComponent<SpriteRenderer>();
            slotManager.InvSlots[i].AddComponent<SlotInv_base>().IndexInvSlot = i;
            slotManager.InvCooldownSlots[i] = new GameObject("InvCooldownSlots[" + i + "]");
            slotManager.InvCooldownSlots[i].AddComponent<SlotInv_cooldown>();
        }

        var eventController = new GameObject("EventController").AddComponent<EventController>();
        // The nine grid slots come first in index order and the main slot comes last, at index 9.
        eventController.slots = slotManager.Slots.Select(s => s.GetComponent<Slot>()).Concat(new[] { mainSlot }).ToArray();
    }

    /// <summary>
    /// Places the slot on its base and gives it the SpriteRenderer that Screen reads and the
    /// Animator that Build collects into AnimatorsForSpeed.
    /// </summary>
    private static GameObject SlotObject(string name, GameObject baseSlot)
    {
        var slot = new GameObject(name);
        slot.transform.position = baseSlot.transform.position;
        slot.AddComponent<SpriteRenderer>();
        slot.AddComponent<Animator>();
        slot.AddComponent<Slot>().BaseSlot = baseSlot;
        return slot;
    }

    private static void BuildInventory(SlotManager slotManager, MainMenu mainMenu)
    {
        slotManager.SlotsStashScripts = new ItemDragDrop[6];
        slotManager.SlotsInvScripts = new ItemDragDrop[6];
        for (int i = 0; i < 6; i++)
        {
            // Stash and inventory slots reuse indices 0 to 5, and IsStashSlot tells them apart.
            // The cheese slot also uses index 0, with its own flag.
            slotManager.SlotsStashScripts[i] = DragSlot("SlotsStashScripts[" + i + "]", i);
            slotManager.SlotsStashScripts[i].IsStashSlot = true;
            slotManager.SlotsInvScripts[i] = DragSlot("SlotsInvScripts[" + i + "]", i);
        }
        slotManager.SlotItemCheeses = DragSlot("SlotItemCheeses", 0);
        slotManager.SlotItemCheeses.IsCheesesSlot = true;
        // The menu's arrays hold the same GameObjects as the drag scripts, in the same order.
        mainMenu.UserPanelObjStashItems = slotManager.SlotsStashScripts.Select(s => s.gameObject).ToArray();
        mainMenu.UserPanelObjSlotItems = slotManager.SlotsInvScripts.Select(s => s.gameObject).ToArray();
        new GameObject("ScrollRectHighscore").AddComponent<ScrollRectEx>();
    }

    private static ItemDragDrop DragSlot(string name, int index)
    {
        ItemDragDrop slot = new GameObject(name).AddComponent<ItemDragDrop>();
        slot.SlotIndex = index;
        return slot;
    }

    private static void BuildMenu(MainMenu mainMenu)
    {
        mainMenu.UserPanelPlayerName = new GameObject("UserPanelPlayerName").AddComponent<InputField>();
        // Both fields share one InputField, so text typed into UserPanelPlayerName reaches either.
        mainMenu.UserPanelInputFieldName = mainMenu.UserPanelPlayerName;

        mainMenu.BuyButtonScripts = new BuyButton[ShopButtons.Length];
        for (int i = 0; i < ShopButtons.Length; i++)
        {
            BuyButton button = new GameObject("BuyButtonScripts[" + i + "]").AddComponent<BuyButton>();
            button.ItemBuyId = ShopButtons[i].id;
            button.IsOnce = ShopButtons[i].once;
            button.IsMain = ShopButtons[i].main;
            mainMenu.BuyButtonScripts[i] = button;
        }

        mainMenu.TextTranslates = new TextTranslate[Labels.Length];
        for (int i = 0; i < Labels.Length; i++)
        {
            var label = new GameObject("TextTranslates[" + i + "]");
            label.AddComponent<Text>().text = Labels[i].eng;
            mainMenu.TextTranslates[i] = label.AddComponent<TextTranslate>();
            mainMenu.TextTranslates[i].EngStr = Labels[i].eng;
            mainMenu.TextTranslates[i].RusStr = Labels[i].rus;
        }
    }

    private static void BuildPlayerEffects(PlayerManager playerManager)
    {
        playerManager.GaObPlayerEffects = new GameObject[PlayerEffects.Length];
        for (int i = 0; i < PlayerEffects.Length; i++)
        {
            var effectObject = new GameObject("GaObPlayerEffects[" + i + "]");
            PlayerEffect effect = effectObject.AddComponent<PlayerEffect>();
            effect.idEffect = PlayerEffects[i].id;
            effect.Time = PlayerEffects[i].time;
            effect.AddHpRegen = PlayerEffects[i].hp;
            effect.AddMpRegen = PlayerEffects[i].mp;
            effect.IsSkillCoin = PlayerEffects[i].id == 778;
            // Each effect holds its own GameObject, which is the same object stored at index i in
            // GaObPlayerEffects.
            effect.gaObPlayerEffect = effectObject;
            playerManager.GaObPlayerEffects[i] = effectObject;
        }
    }

    /// <summary>
    /// Registers by the type argument, so a second Add of the same type replaces the first in
    /// Singletons while both stay on the object.
    /// </summary>
    private static T Add<T>(GameObject go) where T : Component, new()
    {
        T component = go.AddComponent<T>();
        Singletons[typeof(T)] = component;
        return component;
    }

    /// <summary>
    /// Reads public instance fields of exactly type T when the result is enumerated. Build calls
    /// ToArray right away, after Fill has set the values.
    /// </summary>
    private static IEnumerable<T> FieldsOf<T>(object owner)
    {
        return owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
            .Where(f => f.FieldType == typeof(T)).Select(f => (T)f.GetValue(owner));
    }

    /// <summary>
    /// True for any UnityEngine.Object type in a namespace starting with UnityEngine,
    /// UnityEngine.UI included. So Button, Text and Slider count, while the game's own scripts do
    /// not.
    /// </summary>
    private static bool IsEngineType(Type type)
    {
        return typeof(UnityEngine.Object).IsAssignableFrom(type) && type.Namespace != null && type.Namespace.StartsWith("UnityEngine");
    }

    /// <summary>
    /// Points each empty public field at a new object named after it (engine types), at the
    /// manager of that type, or at an empty list of serializable items, as Unity's Inspector would.
    /// </summary>
    private static void Fill(Component owner, string prefix)
    {
        foreach (FieldInfo field in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // A field already set, by hand or by an earlier pass, keeps its value, so a second
            // call on the same component only fills what is still null.
            if (field.GetValue(owner) != null) continue;
            Type type = field.FieldType;
            string name = prefix + field.Name;
            // Managers come before new objects, so a field typed as a registered manager gets the
            // manager. Types that match no branch, such as ints, strings or lists of game classes,
            // stay null.
            if (Singletons.TryGetValue(type, out Component manager))
            {
                field.SetValue(owner, manager);
            }
            else if (IsEngineType(type))
            {
                // name carries the owner's prefix: FieldName alone in the first pass, or for
                // example Slots[0].FieldName in the second.
                field.SetValue(owner, Make(type, name));
            }
            else if (type.IsArray && IsEngineType(type.GetElementType()))
            {
                // The size comes from ArraySizes by the field name without prefix. For example,
                // UserPanelImagesLearnSkill1 gets four elements named with [0] to [3], and an
                // unlisted name gives an empty array.
                ArraySizes.TryGetValue(field.Name, out int size);
                Array array = Array.CreateInstance(type.GetElementType(), size);
                for (int i = 0; i < size; i++) array.SetValue(Make(type.GetElementType(), name + "[" + i + "]"), i);
                field.SetValue(owner, array);
            }
            else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) && IsEngineType(type.GetGenericArguments()[0]))
            {
                // A List of an engine type is filled the same way, with ArraySizes' count of new
                // elements.
                var list = (IList)Activator.CreateInstance(type);
                ArraySizes.TryGetValue(field.Name, out int size);
                for (int i = 0; i < size; i++) list.Add(Make(type.GetGenericArguments()[0], name + "[" + i + "]"));
                field.SetValue(owner, list);
            }
        }
    }

    /// <summary>
    /// GameObject and Transform fields get a fresh GameObject or its transform, and other
    /// components are added to a fresh GameObject through the generic AddComponent. Any other
    /// engine object is built with its parameterless constructor and given the name.
    /// </summary>
    private static object Make(Type type, string name)
    {
        if (type == typeof(GameObject)) return new GameObject(name);
        if (typeof(Transform).IsAssignableFrom(type)) return new GameObject(name).transform;
        if (typeof(Component).IsAssignableFrom(type))
        {
            return typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(new GameObject(name), null);
        }
        var asset = (UnityEngine.Object)Activator.CreateInstance(type);
        asset.name = name;
        return asset;
    }
}
