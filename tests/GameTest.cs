using System;
using System.IO;
using System.Linq;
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

    /// <summary>The stored documents of a collection, as the App42 server keeps them.</summary>
    protected string Stored(string collection)
    {
        string file = Path.Combine(ServerDir, "storage", "GAME_DB", collection + ".json");
        return File.Exists(file) ? File.ReadAllText(file) : string.Empty;
    }

    /// <summary>Taps the dealt slots that make the recipe, or wrong ones, and lets them fly.</summary>
    protected void Craft(bool right)
    {
        CraftRecipe recipe = Slots.CraftRecipeMainItem;
        var needed = recipe.ItemParts.Select(x => x.Id).ToList();
        int tapped = 0;
        for (int i = 0; i < 9 && tapped < recipe.GetPartCount; i++)
        {
            Item item = Slots.SlotItem[i];
            bool isPart = needed.Contains(item.Id) || (recipe.IsPt && (item.Id == 4 || item.Id == 6));
            bool canGoToPart = item.Type == ItemType.Simple || item.Type == ItemType.Craft || item.Type == ItemType.Recipe;
            if (isPart == right && canGoToPart)
            {
                needed.Remove(item.Id);
                Run("tap SlotBases[" + i + "]");
                tapped++;
            }
        }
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
