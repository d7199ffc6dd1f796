/*
 * Exercises the online features against a local server folder: highscore tables, the chat queue,
 * ad and daily bonuses, and play without a connection. Each test seeds stored user documents with
 * StoreUser, usually marks today's bonus as taken, calls Start, then drives the menu with Run
 * commands and advances game time with GameInput.Wait. Assertions read displayed text through Text
 * and Lines, and game state through User, Menu, Slots and Player. A later Start within a test
 * reloads what the earlier run saved.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

public class OnlineTests : GameTest
{
    /// <summary>
    /// Splits a displayed multi-line text into rows, one row per table entry, using
    /// Environment.NewLine as the separator.
    /// </summary>
    private string[] Lines(string name)
    {
        return Text(name).Split(Environment.NewLine);
    }

    [Fact]
    public void HighscoreTableShowsTheTop50AndThePlayersOwnRowBelowIt()
    {
        // Scores run 1000, 1100, … 6400 (i = 54), so 54 players beat the player's 1050 and the
        // player places 55th; the top player's name is a single space, which the table shows as
        // _noname_.
        for (int i = 0; i < 55; i++) StoreUser("other" + i, i == 54 ? " " : "Player" + i, ("ScoreTotal", 1000 + i * 100), ("Networth", 10 + i));
        // Networth 9000 beats every other player's 10 to 64, so this player leads the second
        // table.
        StoreUser("this", "Me", ("ScoreTotal", 1050), ("Networth", 9000));
        StoreTodaysBonus();
        Start();

        Run("click MainMenu.PressOnBtnTop 1");
        // 50 top rows plus the player's own highlighted row, because 55th falls outside the top
        // 50.
        Assert.Equal(51, Lines("HighscoreNames").Length);
        Assert.Equal("_noname_", Lines("HighscoreNames")[0]);
        Assert.Equal("6400", Lines("HighscoreScores")[0]);
        Assert.Equal("<color=#008AFFFF>55)</color>", Lines("HighscorePlaces")[50]);
        Assert.Equal("<color=#008AFFFF>Me</color>", Lines("HighscoreNames")[50]);

        // On the second table the player is in the top 50, so the own row appears once at the top
        // and no extra row is added.
        Run("click MainMenu.PressOnBtnTop 2");
        Assert.Equal("<color=#008AFFFF>Me</color>", Lines("HighscoreNames")[0]);
        Assert.Equal(50, Lines("HighscoreNames").Length);

        // A new leader stored after the table was fetched stays hidden on the next click; only
        // after 301 seconds of game time does the table reload and show it.
        StoreUser("late", "Late", ("ScoreTotal", 99999));
        Run("click MainMenu.PressOnBtnTop 1");
        Assert.Equal("_noname_", Lines("HighscoreNames")[0]);
        GameInput.Wait(301f);
        Run("click MainMenu.PressOnBtnTop 1");
        Assert.Equal("Late", Lines("HighscoreNames")[0]);
    }

    [Fact]
    public void ChatMessageIsSentPendingAndReadBackWithAnotherPlayersAndTheAdmins()
    {
        StoreUser("this", "Me");
        StoreTodaysBonus();
        Start();
        // Messages put straight on the Chat queue act as other players' lines; their fields are
        // separated by '#', and the player's own '#' is later shown as a space.
        var queue = new com.shephertz.app42.paas.sdk.csharp.message.QueueService();
        queue.SendMessage("Chat", "other#Bob#hi there#0", 60000, new AssemblyCSharp.QueueResponse());
        queue.SendMessage("Chat", "admin#Root#welcome#1", 60000, new AssemblyCSharp.QueueResponse());

        // Right after sending, the own line is shown as pending, with the >>>>>> prefix, before
        // any read back.
        Run("toggle ToggleChat on", "type MessageInputField Hello #all", "click MainMenu.SendMessageToChat");
        Assert.Contains(">>>>>></size> Me: Hello  all", Text("ChatLinesText"));
        // After 3 seconds the queue is read: both queued messages appear, the admin line under the
        // name Admin, and the own line loses its pending mark.
        GameInput.Wait(3f);
        string chat = Text("ChatLinesText");
        Assert.Contains("Bob: hi there", chat);
        Assert.Contains("Admin</color>: welcome", chat);
        Assert.Contains("<color=#008AFFFF>Me</color>: Hello  all", chat);
        Assert.DoesNotContain(">>>>>>", chat);

        // The C# literal is a\b; sending it clears the input but adds nothing to the chat.
        Run("type MessageInputField a\\b", "click MainMenu.SendMessageToChat");
        Assert.Equal(string.Empty, Menu.MessageInputField.text);
        Assert.Equal(chat, Text("ChatLinesText"));

        // The chat toggle's state survives a restart.
        Start();
        Assert.True(Menu.ToggleChat.isOn);
    }

    [Fact]
    public void ChatWithoutAPlayerNameOrWithANameOfSpacesAsksForOne()
    {
        StoreUser("this", "Me");
        StoreTodaysBonus();
        Start();
        // The name entered is three spaces, which is treated like no name at all.
        Run("click MainMenu.PressOnUserPanel", "type UserPanelPlayerName   ", "click MainMenu.PressOnUserPanelOk");
        Run("toggle ToggleChat on", "type MessageInputField Hello", "click MainMenu.SendMessageToChat");
        Assert.Equal("Enter your name!", Text("MessageShowText"));
        // Neither the queue file in the server folder nor the chat text may hold the refused
        // message.
        string queue = Path.Combine(ServerDir, "queue", "Chat.json");
        Assert.DoesNotContain("Hello", File.Exists(queue) ? File.ReadAllText(queue) : string.Empty);
        Assert.DoesNotContain("Hello", Text("ChatLinesText") ?? string.Empty);
    }

    [Fact]
    public void AdBonusIsGivenAfterTheVideoAndItsTimerDeniesAnotherUntilItEnds()
    {
        StoreUser("this", "Me", ("Money", 100));
        StoreTodaysBonus();
        Start();
        // The video bonus arrives after 3 seconds of waiting; it is either money or an item, so
        // money rises above 100 or the slots hold something.
        Run("click MainMenu.PressOnUserPanel", "click MainMenu.PressOnGetBonusItemForAds");
        GameInput.Wait(3f);
        Assert.Equal(1, User.RandomBonusItem);
        Assert.Contains("bonus for watching a video ads", Text("MessageBonusText"));
        int stash = Slots.SlotsInvScripts.Concat(Slots.SlotsStashScripts).Sum(s => s.ItemInSlotCount);
        Assert.True(User.Money > 100 || stash > 0);
        Assert.True(Menu.TimerBonusItemCurrent > 0);

        // A second request while the timer runs grants nothing: the bonus count stays at 1.
        Run("click MainMenu.PressOnGetBonusItemForAds");
        GameInput.Wait(3f);
        Assert.Equal(1, User.RandomBonusItem);

        // By 8 seconds after the first bonus its timer has run out; the second bonus then sets a
        // maximum of 5 + count / 2 with integer division, which is 6 for count 2.
        GameInput.Wait(5f);
        Assert.Equal(0, Menu.TimerBonusItemCurrent);
        Run("click MainMenu.PressOnMessageBlockImageButtonBonus", "click MainMenu.PressOnGetBonusItemForAds");
        GameInput.Wait(3f);
        Assert.Equal(2, User.RandomBonusItem);
        Assert.Equal(5 + 2 / 2, Menu.TimerBonusItemMax);
    }

    [Fact]
    public void AnAdBonusOfAnItemIsSometimesMoneyInstead()
    {
        StoreUser("this", "Me");
        StoreTodaysBonus();
        Start();
        // Money under 500 comes only from an item entry turned into money (the cheese entry's money is
        // 500 or more); each try is an ad bonus of a player who has taken none before.
        bool money = false;
        // Resetting the bonus count on every try keeps each try a first ad bonus; the limit of 300
        // tries bounds the loop.
        for (int i = 0; i < 300 && !money; i++)
        {
            User.RandomBonusItem = 0;
            Slots.GetRandomItemBonus(false, false);
            money = Slots.RandomItemBonusCurrentId == -1 && Slots.RandomItemBonusCurrentCount < 500;
        }
        Assert.True(money);
    }

    [Fact]
    public void DailyBonusIsGivenOnceADayAndDoubledByTheVideo()
    {
        StoreUser("this", "Me");
        // A DayBonus document dated yesterday with 2 bonuses taken makes this start hand out the
        // third one.
        StoreDocument("DayBonus", "{\"DeviceId\":\"device-under-test\",\"CountDayBonus\":2}", DateTime.UtcNow.AddDays(-1));
        Start();
        Assert.Contains("daily bonus", Text("MessageBonusText"));
        Assert.Equal(3, User.DayBonusCount);
        int count = Slots.RandomItemBonusCurrentCount;
        bool gold = Slots.RandomItemBonusCurrentId == -1;
        int money = User.Money;
        int items = Slots.SlotsInvScripts.Concat(Slots.SlotsStashScripts).Sum(s => s.ItemInSlotCount);
        // The user starts with no money and empty slots, so the bonus amount equals either the
        // money (id -1) or the item count.
        Assert.Equal(count, gold ? money : items);

        // The x2 video adds the same amount again, while the stored day count stays at 3.
        Run("click MainMenu.PressOnMessageX2");
        GameInput.Wait(3f);
        int doubled = gold ? User.Money : Slots.SlotsInvScripts.Concat(Slots.SlotsStashScripts).Sum(s => s.ItemInSlotCount);
        Assert.Equal(2 * count, doubled);
        Assert.Contains("\"CountDayBonus\":3", Stored("DayBonus"));

        // A second start on the same day shows no bonus message and loads the doubled amount,
        // which shows the doubling was saved.
        Start();
        Assert.Null(Text("MessageBonusText"));
        int saved = gold ? User.Money : Slots.SlotsInvScripts.Concat(Slots.SlotsStashScripts).Sum(s => s.ItemInSlotCount);
        Assert.Equal(2 * count, saved);
    }

    [Fact]
    public void OfflineGameKeepsOnlyTheScoreLocallyAndRefusesThePanelChatAndHighscores()
    {
        // With the server folder unusable, the user panel is refused, the chat toggle falls back
        // to off with a message, and no highscore list is fetched.
        UseUnusableServerFolder();
        Start();
        Assert.Contains("is off", Run("click MainMenu.PressOnUserPanel"));
        Run("toggle ToggleChat on");
        Assert.False(Menu.ToggleChat.isOn);
        Assert.Equal("No server connection", Text("MessageShowText"));
        Run("click MainMenu.PressOnBtnTop 1");
        Assert.Null(Menu.ListTopScores);

        // The survival round runs offline; after its result is shown in the no-connection group,
        // the round score is kept only in PlayerPrefs under LocalScoreTotal.
        Run("click MainMenu.NewBtnSurvival");
        GameInput.Wait(2.5f);
        Assert.True(Player.IsGameOffline);
        Craft(true);
        int score = Player.CurrentScore;
        GameInput.Wait(1500f);
        Assert.True(GameInput.Find("PanelGameResultNoConnectGroup").activeSelf);
        Run("click MainMenu.PressOnGameResultOk");
        Assert.Equal(score, UnityEngine.PlayerPrefs.GetInt("LocalScoreTotal"));

        // The next offline round takes its score total from that local value and sets the
        // difficulty from User.GetDifficulty.
        Run("click MainMenu.NewBtnSurvival");
        GameInput.Wait(2.5f);
        Assert.Equal(score, User.ScoreTotal);
        Assert.Equal(User.GetDifficulty(), (int)Player.DifficultyLevel);
    }

    [Fact]
    public void OfflineGameGivesTheMaxHpOfTheLocalLevel()
    {
        UseUnusableServerFolder();
        Start();
        // The local score is set after Start but before the round begins, so the round's max HP
        // label is derived from it.
        UnityEngine.PlayerPrefs.SetInt("LocalScoreTotal", 60000);
        Run("click MainMenu.NewBtnSurvival");
        GameInput.Wait(2.5f);
        Assert.Equal(" / 571", Text("TextHPmax"));
    }
}
