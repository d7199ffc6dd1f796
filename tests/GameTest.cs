using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads example/'s scene on a fresh device and server folder and plays it through the player's
/// input; a test fails when any frame threw.
/// </summary>
public abstract class GameTest : IDisposable
{
    private readonly string _root = Path.Combine(Path.GetTempPath(), "craftgame-tests", Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("GAME_DEVICE_DIR", Path.Combine(_root, "device"));
        Environment.SetEnvironmentVariable("APP42_DIR", Path.Combine(_root, "app42"));
    }

    protected string ServerDir
    {
        get { return Path.Combine(_root, "app42"); }
    }

    /// <summary>Points APP42_DIR into a file, a folder that can't be made: the game is offline.</summary>
    protected void UseUnusableServerFolder()
    {
        Directory.CreateDirectory(_root);
        File.WriteAllText(Path.Combine(_root, "file"), string.Empty);
        Environment.SetEnvironmentVariable("APP42_DIR", Path.Combine(_root, "file", "app42"));
    }

    /// <summary>Starts the game as the start command does: the scene, then its first second.</summary>
    protected void Start()
    {
        GameScene.Load();
        GameInput.Wait(1f);
    }

    protected string Run(params string[] commands)
    {
        var output = new StringWriter();
        foreach (string command in commands) GameInput.Execute(command, output);
        return output.ToString();
    }

    protected string Text(string name)
    {
        return GameInput.Find(name).GetComponent<UnityEngine.UI.Text>().text;
    }

    protected static T Script<T>() where T : Component
    {
        return Engine.SceneObjects.Select(go => go.GetComponent<T>()).First(c => c != null);
    }

    protected static SlotManager Slots
    {
        get { return Script<SlotManager>(); }
    }

    protected static PlayerManager Player
    {
        get { return Script<PlayerManager>(); }
    }

    protected static UserDataManager User
    {
        get { return Script<UserDataManager>(); }
    }

    protected static MainMenu Menu
    {
        get { return Script<MainMenu>(); }
    }

    private static readonly string[] UserKeys =
    {
        "ScoreTotal", "BestScore", "Money", "Created", "MaxInARow", "GamesSurvival", "GamesTraining", "TimeSurvival",
        "TimeTraining", "AdsVideoShowed", "AdsImageShowed", "AdsImageClicked", "AdsVideoFinished",
        "InvSlotId1", "InvSlotId2", "InvSlotId3", "InvSlotId4", "InvSlotId5", "InvSlotId6",
        "InvSlotCount1", "InvSlotCount2", "InvSlotCount3", "InvSlotCount4", "InvSlotCount5", "InvSlotCount6",
        "StashSlotId1", "StashSlotId2", "StashSlotId3", "StashSlotId4", "StashSlotId5", "StashSlotId6",
        "StashSlotCount1", "StashSlotCount2", "StashSlotCount3", "StashSlotCount4", "StashSlotCount5", "StashSlotCount6",
        "Skill0", "Skill1", "Skill2", "Skill3", "Skill4", "RandomBonusItem", "Networth", "GetCheeses", "Cheeses"
    };

    /// <summary>
    /// Puts a player's document into the server's store before the start, as the game writes it;
    /// with "this" as the device, it is the document of this device.
    /// </summary>
    protected void StoreUser(string deviceId, string name, params (string key, object value)[] values)
    {
        if (deviceId == "this")
        {
            deviceId = "device-under-test";
            Directory.CreateDirectory(Path.Combine(_root, "device"));
            File.WriteAllText(Path.Combine(_root, "device", "device_id.txt"), deviceId);
        }
        var fields = new List<string> { "\"DeviceId\":\"" + deviceId + "\"", "\"PlayerName\":\"" + name + "\"",
            "\"AdsVideo\":" + Value(values, "AdsVideo", "false"), "\"AdsImage\":" + Value(values, "AdsImage", "false") };
        fields.AddRange(UserKeys.Select(k => "\"" + k + "\":" + Value(values, k, "0")));
        StoreDocument("UserData", "{" + string.Join(",", fields) + "}", DateTime.UtcNow);
    }

    private static string Value((string key, object value)[] values, string key, string otherwise)
    {
        foreach (var v in values) if (v.key == key) return v.value.ToString();
        return otherwise;
    }

    /// <summary>Marks today's daily bonus of this device as taken, so no random item is given.</summary>
    protected void StoreTodaysBonus()
    {
        StoreDocument("DayBonus", "{\"DeviceId\":\"device-under-test\",\"CountDayBonus\":1}", DateTime.UtcNow);
    }

    /// <summary>Adds a document to a collection of the server's store, updated at the given time.</summary>
    protected void StoreDocument(string collection, string json, DateTime updatedAt)
    {
        string dir = Path.Combine(ServerDir, "storage", "GAME_DB");
        Directory.CreateDirectory(dir);
        string file = Path.Combine(dir, collection + ".json");
        var docs = File.Exists(file) ? JsonSerializer.Deserialize<List<Dictionary<string, string>>>(File.ReadAllText(file)) : new List<Dictionary<string, string>>();
        string time = updatedAt.ToString("yyyy-MM-ddTHH:mm:ss.fff") + "Z";
        docs.Add(new Dictionary<string, string> { { "DocId", Guid.NewGuid().ToString("N") }, { "CreatedAt", time }, { "UpdatedAt", time }, { "Json", json } });
        File.WriteAllText(file, JsonSerializer.Serialize(docs));
    }

    /// <summary>The stored documents of a collection, as the App42 server keeps them.</summary>
    protected string Stored(string collection)
    {
        string file = Path.Combine(ServerDir, "storage", "GAME_DB", collection + ".json");
        if (!File.Exists(file)) return string.Empty;
        using (JsonDocument docs = JsonDocument.Parse(File.ReadAllText(file)))
        {
            return string.Join("\n", docs.RootElement.EnumerateArray().Select(d => d.GetProperty("Json").GetString()));
        }
    }

    /// <summary>Taps the dealt slots that make the recipe, or with one wrong part, and lets them fly.</summary>
    protected void Craft(bool right)
    {
        CraftRecipe recipe = Slots.CraftRecipeMainItem;
        var needed = recipe.ItemParts.Select(x => x.Id).ToList();
        var taps = new List<int>();
        for (int i = 0; i < 9; i++)
        {
            Item item = Slots.SlotItem[i];
            bool isPart = needed.Contains(item.Id) || (recipe.IsPt && (item.Id == 4 || item.Id == 6));
            bool canGoToPart = item.Type == ItemType.Simple || item.Type == ItemType.Craft || item.Type == ItemType.Recipe;
            if (!right && !isPart && canGoToPart)
            {
                taps.Insert(0, i);
                right = true;
            }
            else if (isPart)
            {
                needed.Remove(item.Id);
                taps.Add(i);
            }
        }
        foreach (int i in taps.Take(recipe.GetPartCount)) Run("tap SlotBases[" + i + "]");
        GameInput.Wait(2f);
    }

    public void Dispose()
    {
        int errors = Engine.Errors;
        Engine.Reset();
        try
        {
            Directory.Delete(_root, true);
        }
        catch (IOException)
        {
        }
        Assert.Equal(0, errors);
    }
}
