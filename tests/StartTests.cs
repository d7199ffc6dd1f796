/*
 * Tests the first contact with the server folder: a new device gets its user document and a
 * welcome gift, and a later start loads the same data back; an unusable folder shows a connection
 * error until Try again reaches a usable one.
 */
using System;
using System.IO;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void NewDeviceGetsItsDocumentAndWelcomeGiftAndASecondStartLoadsItBack()
    {
        // No user is stored beforehand, so this first start creates the document that holds the
        // device id.
        Start();
        Assert.True(User.IsOnline);
        Assert.Contains("Welcome!", Text("MessageBonusText"));
        Assert.Contains("SURVIVAL", Run("screen"));
        int money = User.Money;
        int cheeses = User.Cheeses;
        int stashed = Slots.SlotsStashScripts[0].ItemInSlotCount + Slots.SlotsInvScripts[0].ItemInSlotCount;
        Assert.True(money > 0 || cheeses > 0 || stashed > 0);
        Assert.Contains(User.DeviceId, Stored("UserData"));

        // The welcome message appears only on the first start, while the gift's amounts persist.
        Start();
        Assert.Equal(money, User.Money);
        Assert.Equal(stashed, Slots.SlotsStashScripts[0].ItemInSlotCount + Slots.SlotsInvScripts[0].ItemInSlotCount);
        Assert.Null(Text("MessageBonusText"));
    }

    [Fact]
    public void UnusableServerFolderShowsTheConnectionErrorAndTryAgainTriesAgain()
    {
        UseUnusableServerFolder();
        Start();
        Assert.Equal("Server connection error!", Text("UserDataConnectionStatusText"));
        Assert.False(User.IsOnline);

        // APP42_DIR names the server folder; pointing it back to ServerDir lets Try again connect.
        Environment.SetEnvironmentVariable("APP42_DIR", ServerDir);
        Run("click MainMenu.PressOnUserDataLoadTryAgain");
        Assert.True(User.IsOnline);
    }
}
