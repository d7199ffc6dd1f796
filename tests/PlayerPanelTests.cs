/*
 * Tests the player panel's shop, stash and inventory: buying, selling, moving stacks between
 * slots, and what the panel saves. StartWith stores a user with the given fields, marks today's
 * bonus as taken, starts the game and opens the panel with its shop, so every test begins with the
 * shop open. Contents renders a row of slots as id-x-count pairs, so a whole row can be compared
 * at once. Tests that call Start again check what closing the panel wrote to the stored UserData.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using Xunit;

public class PlayerPanelTests : GameTest
{
    private void StartWith(params (string key, object value)[] values)
    {
        StoreUser("this", "Tester", values);
        StoreTodaysBonus();
        Start();
        Run("click MainMenu.PressOnUserPanel", "click MainMenu.PressOnPanelBuyButtonOpen");
    }

    /// <summary>
    /// Items stored without a count, such as 143, appear as id x0.
    /// </summary>
    private static string Contents(ItemDragDrop[] slots)
    {
        return string.Join(" ", slots.Select(s => s.ItemInSlotId + "x" + s.ItemInSlotCount));
    }

    [Fact]
    public void BuyingStacksOntoTheItemOrTakesTheFirstFreeStashSlotAndIsSavedOnClose()
    {
        // Button 2 adds 4 to the stack of 26 for 125; button 0 puts a 24 in the first free slot,
        // which is the third, because 143 with count 0 still fills the second.
        StartWith(("Money", 1000), ("StashSlotId1", 26), ("StashSlotCount1", 8), ("StashSlotId2", 143));
        Run("click MainMenu.PressOnBuyItemInShop 2", "click MainMenu.PressOnBuyItemInShop 0");
        Assert.Equal(1000 - 125 - 50, User.Money);
        Assert.Equal("26x12 143x0 24x1 0x0 0x0 0x0", Contents(Slots.SlotsStashScripts));

        // Closing with OK writes the stash, the money 1000 − 125 − 50 = 825, and AdsVideo as a
        // JSON false.
        Run("click MainMenu.PressOnUserPanelOk");
        Assert.False(Menu.IsOpenedUserPanel);
        Assert.Contains("\"StashSlotId3\":24,", Stored("UserData"));
        Assert.Contains("\"Money\":825,", Stored("UserData"));
        Assert.Equal(JsonValueKind.False, JsonDocument.Parse(Stored("UserData")).RootElement.GetProperty("AdsVideo").ValueKind);
    }

    [Fact]
    public void BuyingIsRefusedForTooLittleMoneyAnOwnedItemAndNoFreePlace()
    {
        // Button 8 costs more than 2100, and button 9's item is already held; in both cases the
        // money is untouched.
        StartWith(("Money", 2100), ("StashSlotId1", 80));
        Run("click MainMenu.PressOnBuyItemInShop 8");
        Assert.Equal("Not enough money", Text("MessageShowText"));
        GameInput.Wait(3f);
        Run("click MainMenu.PressOnBuyItemInShop 9");
        Assert.Equal("The item already in inventory", Text("MessageShowText"));
        Assert.Equal(2100, User.Money);

        // Filling all six stash and six inventory slots leaves no place even for the cheap item of
        // button 0.
        for (int i = 0; i < 6; i++)
        {
            Slots.SlotsStashScripts[i].ItemInSlotId = 69;
            Slots.SlotsInvScripts[i].ItemInSlotId = 69;
        }
        GameInput.Wait(3f);
        Run("click MainMenu.PressOnBuyItemInShop 0");
        Assert.Equal("There is no place in inventory", Text("MessageShowText"));
        Assert.Equal(2100, User.Money);
    }

    [Fact]
    public void ButtonStatesAndTheCompositePriceLessAnOwnedPart()
    {
        // With 400 money and item 11 held, button 11 is marked owned; button 10 (660) is blocked
        // by money and its price turns red; button 0 stays open; button 12 shows 285, its price
        // less the owned 11.
        StartWith(("Money", 400), ("InvSlotId1", 11));
        BuyButton[] buttons = Menu.BuyButtonScripts;
        Assert.True(buttons[11].IsExist);
        Assert.True(buttons[10].IsBlockedByMoney);
        Assert.Equal(new Color(0.8f, 0.2f, 0.2f), buttons[10].CostText.color);
        Assert.False(buttons[0].IsBlocked);
        Assert.Equal("285", buttons[12].CostText.text);
        Assert.False(buttons[12].IsBlocked);

        // Buying the composite charges 285 and replaces the 11 in the first inventory slot with
        // 150.
        Run("click MainMenu.PressOnBuyItemInShop 12");
        Assert.Equal(400 - 285, User.Money);
        Assert.Equal(150, Slots.SlotsInvScripts[0].ItemInSlotId);
        Assert.True(buttons[12].IsExist);
    }

    [Fact]
    public void DraggingAStackOpensTheCountPanelThatMovesOrPutsBackTheItems()
    {
        StartWith(("StashSlotId1", 26), ("StashSlotCount1", 12));
        // Dragging a stack of 12 opens the count panel; choosing 5 and pressing OK splits it into
        // 7 and 5.
        Run("drag SlotsStashScripts[0] SlotsInvScripts[2]");
        Assert.True(Slots.IsStartSelectCountInPanel);
        Run("slide PanelSelectCountItemDragSlider 5", "click MainMenu.PressOnOkPanelSelectCountItemDrag");
        Assert.False(Slots.IsStartSelectCountInPanel);
        Assert.Equal("26x7", Contents(Slots.SlotsStashScripts).Split(' ')[0]);
        Assert.Equal("26x5", Contents(Slots.SlotsInvScripts).Split(' ')[2]);

        // Cancelling with No leaves both slots as they were, whatever the slider showed.
        Run("drag SlotsStashScripts[0] SlotsInvScripts[2]", "slide PanelSelectCountItemDragSlider 2", "click MainMenu.PressOnNoPanelSelectCountItemDrag");
        Assert.Equal("26x7", Contents(Slots.SlotsStashScripts).Split(' ')[0]);
        Assert.Equal("26x5", Contents(Slots.SlotsInvScripts).Split(' ')[2]);
    }

    [Fact]
    public void SellingPaysTheDividedPriceForTheChosenCountOrTheWholeItem()
    {
        StartWith(("Money", 0), ("StashSlotId1", 26), ("StashSlotCount1", 8), ("StashSlotId2", 143));
        // Selling pays 125 / 8 = 15 per unit with integer division, so 3 units pay 45 and 5
        // remain.
        Run("drag SlotsStashScripts[0] UserPanelObjBtnSellGlow", "slide PanelSelectCountItemDragSlider 3", "click MainMenu.PressOnOkPanelSelectCountItemDrag");
        Assert.Equal(3 * (125 / 8), User.Money);
        Assert.Equal(5, Slots.SlotsStashScripts[0].ItemInSlotCount);

        // An item without a count sells whole for half of 660, and its slot is emptied to id 0.
        Run("drag SlotsStashScripts[1] UserPanelObjBtnSellGlow");
        Assert.Equal(3 * (125 / 8) + 660 / 2, User.Money);
        Assert.Equal(0, Slots.SlotsStashScripts[1].ItemInSlotId);
    }

    [Fact]
    public void SellingTheLastCheeseLowersTheCheesesThatAreSaved()
    {
        StartWith(("Money", 0), ("Cheeses", 1));
        // Selling the only cheese pays 500 and leaves the cheese slot at 29x0; after the restart
        // the saved cheeses are 0.
        Run("drag SlotItemCheeses UserPanelObjBtnSellGlow", "click MainMenu.PressOnUserPanelOk");
        Assert.Equal(500, User.Money);
        Assert.Equal("29x0", Slots.SlotItemCheeses.ItemInSlotId + "x" + Slots.SlotItemCheeses.ItemInSlotCount);

        Start();
        Assert.Equal(0, User.Cheeses);
        Assert.Equal(500, User.Money);
    }

    [Fact]
    public void DroppingAStackOnTheSameItemStartsTheCountPanelAtTheHeldCount()
    {
        StartWith(("StashSlotId1", 26), ("StashSlotCount1", 10), ("InvSlotId1", 26), ("InvSlotCount1", 3));
        // Pressing OK without moving the slider keeps all 10 + 3 = 13 units across the two slots,
        // after saving and restarting.
        Run("drag SlotsStashScripts[0] SlotsInvScripts[0]", "click MainMenu.PressOnOkPanelSelectCountItemDrag", "click MainMenu.PressOnUserPanelOk");
        Start();
        Assert.Equal(13, Slots.SlotsStashScripts[0].ItemInSlotCount + Slots.SlotsInvScripts[0].ItemInSlotCount);
    }

    [Fact]
    public void SellingAStackAfterAPurchaseOffersOnlyTheSlotsOwnCount()
    {
        StartWith(("Money", 1000), ("StashSlotId1", 26), ("StashSlotCount1", 10), ("StashSlotId2", 24), ("StashSlotCount2", 5));
        // After button 2 adds 4 to the stack of 26, selling the stack of 24 offers at most its own
        // 5; OK at the slider's start and a restart then show 26x14 and 24x5.
        Run("click MainMenu.PressOnBuyItemInShop 2", "drag SlotsStashScripts[1] UserPanelObjBtnSellGlow");
        Assert.Equal(5, Menu.PanelSelectCountItemDragSlider.maxValue);
        Run("click MainMenu.PressOnOkPanelSelectCountItemDrag", "click MainMenu.PressOnUserPanelOk");
        Start();
        Assert.Equal("26x14 24x5", Contents(Slots.SlotsStashScripts).Substring(0, 10));
    }

    [Fact]
    public void GreavesShowAndChargeTheirPriceLessAnOwnedMekansm()
    {
        StartWith(("Money", 4000), ("StashSlotId1", 69));
        // With item 69 held, button 8 shows 3000; buying charges 3000 of 4000 and turns stash slot
        // 0 into 71.
        Assert.Equal("3000", Menu.BuyButtonScripts[8].CostText.text);
        Run("click MainMenu.PressOnBuyItemInShop 8");
        Assert.Equal(1000, User.Money);
        Assert.Equal(71, Slots.SlotsStashScripts[0].ItemInSlotId);
    }

    [Fact]
    public void BottleIsNoPartOfTheWandAndCanBeBoughtBesideIt()
    {
        StartWith(("Money", 1000), ("StashSlotId1", 143), ("InvSlotId1", 11));
        Assert.Equal("285", Menu.BuyButtonScripts[12].CostText.text);
        // Buying 12 (285) replaces the 11, not the 143; selling the 143 pays 330, and button 10
        // buys it back for 660, leaving 143 in stash slot 0 and 150 in inventory slot 0.
        Run("click MainMenu.PressOnBuyItemInShop 12", "drag SlotsStashScripts[0] UserPanelObjBtnSellGlow");
        Assert.Equal(1000 - 285 + 660 / 2, User.Money);
        Run("click MainMenu.PressOnBuyItemInShop 10");
        Assert.Equal(1000 - 285 + 660 / 2 - 660, User.Money);
        Assert.Equal("143x0 150x0", Contents(Slots.SlotsStashScripts).Split(' ')[0] + " " + Contents(Slots.SlotsInvScripts).Split(' ')[0]);
    }

    [Fact]
    public void GreavesTakeMekansmsPlaceWhenEveryPlaceIsTakenAndAreSaved()
    {
        // Every slot is filled, with 69 in stash slot 1 and 24 everywhere else, because the loop
        // skips stash slot 1; the greaves still fit by taking the place of 69 and cost 3000 of
        // 6000.
        var values = new List<(string, object)> { ("Money", 6000), ("StashSlotId1", 69) };
        for (int i = 1; i <= 6; i++)
        {
            if (i > 1) values.Add(("StashSlotId" + i, 24));
            values.Add(("InvSlotId" + i, 24));
        }
        StartWith(values.ToArray());
        Run("click MainMenu.PressOnBuyItemInShop 8", "click MainMenu.PressOnUserPanelOk");
        Start();
        Assert.Equal(3000, User.Money);
        Assert.Equal(71, Slots.SlotsStashScripts[0].ItemInSlotId);
    }
}
