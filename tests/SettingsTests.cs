/*
 * Tests settings and exiting: switching the language, keeping settings across starts, the share
 * button's call into Android, and quitting during a round. Tests drive the menu with Run and check
 * displayed texts, component state and the stored UserData.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class SettingsTests : GameTest
{
    [Fact]
    public void LanguageSwitchTranslatesTheLabelsTheButtonTheQuestionAndTheStatus()
    {
        Start();
        // Starting and then leaving a round makes the new-game button show its abort text and sets
        // the abort question.
        Run("click MainMenu.NewBtnSurvival");
        GameInput.Wait(2f);
        Run("click MainMenu.PressOnGoToMenuBtn");
        GameInput.Wait(1f);
        Run("click MainMenu.NewBtnNewGame", "toggle ToggleLanguageBool off");
        Assert.Equal("ВЫЖИВАНИЕ", Text("TextTranslates[0]"));
        Assert.Equal("ЗАВЕРШИТЬ ИГРУ", Text("NewBtnNewGameText"));
        Assert.Equal("ПРЕРВАТЬ ИГРУ?", Text("NewTextQuestionTxt"));
        Assert.Equal("Соединение с сервером...", Text("UserDataConnectionStatusText"));

        Run("toggle ToggleLanguageBool on");
        Assert.Equal("SURVIVAL", Text("TextTranslates[0]"));
        Assert.Equal("ABORT GAME?", Text("NewTextQuestionTxt"));
    }

    [Fact]
    public void SettingsAreSavedAndLoadedAtTheNextStart()
    {
        Start();
        // Music slider 0 and sound slider 4 set the music volume to 0 and, as the restart
        // confirms, the click sound to 0.4.
        Run("click MainMenu.NewBtnSettings", "toggle ToggleLanguageBool off", "toggle ToggleParticlesBool off", "slide SliderMusicValue 0", "slide SliderSoundValue 4");
        Assert.False(Slots.PsSmoke.enableEmission);
        Assert.Equal(0f, Script<SoundsPlay>().musicSource.volume);
        Assert.Equal(Menu.SpritesVolumeSettings[3], Menu.ImagesSettingsMusic.sprite);

        // The second Start reloads every changed setting from storage.
        Start();
        Assert.False(Menu.SettingsLanguageEng);
        Assert.Equal("ВЫЖИВАНИЕ", Text("TextTranslates[0]"));
        Assert.False(Slots.PsSmoke.enableEmission);
        Assert.Equal(0f, Script<SoundsPlay>().musicSource.volume);
        Assert.Equal(0.4f, Script<SoundsPlay>().AudioBtnClick.volume, 3);
    }

    [Fact]
    public void ShareButtonSendsTheScreenshotToTheJavaClass()
    {
        Start();
        // The share call is written to the console, so the output is captured, and the previous
        // writer is restored in finally so later tests keep it.
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Run("click MainMenu.PressOnBtnShare");
        }
        finally
        {
            Console.SetOut(console);
        }
        string call = output.ToString();
        Assert.StartsWith("AndroidJavaClass " + Application.bundleIdentifier + ".shareImage([Title, Message, ", call);
        // The third comma-separated argument holds the screenshot in Base64; its first four bytes
        // are the start of the PNG signature.
        byte[] png = Convert.FromBase64String(call.Trim().Split(", ")[2].TrimEnd(')').TrimEnd(']'));
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, png[..4]);
    }

    [Fact]
    public void ExitDuringAGameWithEarningsAddsItsTotalsOnceAndQuits()
    {
        Start();
        // The score total starts at zero for this new device, so after exiting it equals the
        // round's score, and a game count of 1 shows the totals were added once.
        Run("click MainMenu.NewBtnNewGame", "click MainMenu.NewBtnSurvival");
        GameInput.Wait(2.5f);
        Craft(true);
        Run("key Escape");
        GameInput.Wait(1f);
        Run("click MainMenu.PressOnExit", "click MainMenu.PressOnYes");
        Assert.True(Engine.QuitRequested);
        Assert.Equal(Player.CurrentScore, User.ScoreTotal);
        Assert.Contains("\"ScoreTotal\":" + Player.CurrentScore + ",", Stored("UserData"));
        Assert.Contains("\"GamesSurvival\":1,", Stored("UserData"));
    }
}
