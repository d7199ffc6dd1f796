/*
 * Tests survival rounds: a full round from start to saved result, score loss for wrong parts,
 * recipe checks, item cooldowns and timed effects, scoring rules, the Aegis revive, and what the
 * end of a round saves. Some tests drive the UI with Run and GameInput.Wait, while others set
 * Slots and Player fields directly and call their methods. Each Start reloads stored state, so a
 * second Start shows what was saved.
 */
using System.Linq;
using Xunit;

public class SurvivalTests : GameTest
{
    private void StartSurvival()
    {
        // Today's bonus is taken, so no random item (such as a stack of mangos) lengthens the round.
        StoreUser("this", "Tester");
        StoreTodaysBonus();
        Start();
        Run("click MainMenu.NewBtnNewGame", "click MainMenu.NewBtnSurvival");
        GameInput.Wait(2.5f);
    }

    [Fact]
    public void SurvivalGameFromStartToTheSavedResult()
    {
        StartSurvival();
        // A started round has a main item that matches the recipe's result, and every slot holds
        // an item.
        Assert.True(Slots.IsStarted);
        Assert.NotNull(Slots.MainItem);
        Assert.Equal(Slots.MainItem.Id, Slots.CraftRecipeMainItem.ItemResult.Id);
        Assert.All(Slots._scriptSlots, s => Assert.NotNull(s.ItemInSlot));

        Item first = Slots.MainItem;
        // One correct craft is counted once, adds score and shows the flying score text.
        Craft(true);
        Assert.Equal(1, Player.Created);
        Assert.True(Player.CurrentScore > 0);
        Assert.NotNull(Text("FlyAddScoreText"));
        int score = Player.CurrentScore;
        int money = Player.CurrentMoney;

        // 1500 seconds of game time run the round to its end; OK saves the score to the user and
        // to a GameResultSurvival document, and the restart reloads the totals.
        GameInput.Wait(1500f);
        Assert.True(Player.IsGameResultPanelShow);
        Assert.Equal(score.ToString(), Text("PanelGameResultCurrentScoreText"));

        Run("click MainMenu.PressOnGameResultOk");
        Assert.False(Slots.IsStarted);
        Assert.Equal(score, User.ScoreTotal);
        Assert.Contains("\"Score\":" + score, Stored("GameResultSurvival"));

        Start();
        Assert.Equal(score, User.ScoreTotal);
        Assert.Equal(1, User.GamesSurvival);
        Assert.Equal(1, User.Created);
    }

    [Fact]
    public void WrongPartsBreakTheStreakAndDrainTheScore()
    {
        StartSurvival();
        Craft(true);
        int score = Player.CurrentScore;
        // A wrong craft sets the streak to -1 and starts draining the score, which is lower after
        // 3 seconds.
        Craft(false);
        Assert.Equal(-1, Player.Streak);
        Assert.True(Player.IsDoRemoveScore);
        GameInput.Wait(3f);
        Assert.True(Player.CurrentScore < score);
    }
}

public class SurvivalRulesTests : GameTest
{
    private void SetParts(int recipeId, params int[] ids)
    {
        // Picks the item's plain, non-deep recipe and fills the part slots in the given order.
        Slots.CraftRecipeMainItem = Slots.CraftRecipes.First(r => r.ItemId == recipeId && !r.IsDeepRecipe);
        for (int i = 0; i < ids.Length; i++) Slots.Parts[i].GetComponent<PartSlot_base>().ItemIdInPart = ids[i];
    }

    [Fact]
    public void RecipeCheckCountsRepeatedPartsAndLetsThePtRecipeTakeEitherStick()
    {
        Start();
        // Recipe 72 needs two 18s and one 16, so counts matter, not just ids; recipe 74 accepts 4
        // or 6 alongside 16 and 17 in any order, but not 3.
        SetParts(72, 18, 16, 18);
        Assert.True(Slots.CheckCraftPartsCorrectIsGood());
        SetParts(72, 16, 18, 16);
        Assert.False(Slots.CheckCraftPartsCorrectIsGood());
        SetParts(74, 16, 17, 4);
        Assert.True(Slots.CheckCraftPartsCorrectIsGood());
        SetParts(74, 6, 16, 17);
        Assert.True(Slots.CheckCraftPartsCorrectIsGood());
        SetParts(74, 16, 17, 3);
        Assert.False(Slots.CheckCraftPartsCorrectIsGood());
    }

    [Fact]
    public void AnItemOnCooldownIsDeniedAndReadyAgainAfterIt()
    {
        StoreUser("this", "Tester", ("InvSlotId1", 25), ("InvSlotCount1", 4));
        Start();
        Run("click MainMenu.NewBtnSurvival");
        GameInput.Wait(2.5f);
        // A tap uses one of the 4 items and starts the cooldown; a tap during the cooldown uses
        // nothing; after 36 seconds the item is ready again and a tap uses another.
        int count = Slots.GetIdOrCountItemInvFromGame(false, 0);
        Run("tap InvSlots[0]");
        Assert.Equal(count - 1, Slots.GetIdOrCountItemInvFromGame(false, 0));
        Assert.False(Slots.GetCooldownById(25));
        Assert.True(Script<SlotInv_cooldown>().IsInvokedAnimation);

        Run("tap InvSlots[0]");
        Assert.Equal(count - 1, Slots.GetIdOrCountItemInvFromGame(false, 0));

        GameInput.Wait(36f);
        Assert.True(Slots.GetCooldownById(25));
        Run("tap InvSlots[0]");
        Assert.Equal(count - 2, Slots.GetIdOrCountItemInvFromGame(false, 0));
    }

    [Fact]
    public void ATimedEffectEndsAfterItsTime()
    {
        StoreUser("this", "Tester", ("InvSlotId1", 26), ("InvSlotCount1", 1));
        Start();
        Run("click MainMenu.NewBtnSurvival");
        GameInput.Wait(2.5f);
        // The effect of item 26 lasts between 15.5 and 16.5 seconds, and its object is deactivated
        // when it ends.
        Run("tap InvSlots[0]");
        PlayerEffect tango = GameInput.Find("GaObPlayerEffects[3]").GetComponent<PlayerEffect>();
        GameInput.Wait(15.5f);
        Assert.True(tango.IsEffectActive);
        GameInput.Wait(1f);
        Assert.False(tango.IsEffectActive);
        Assert.False(tango.gameObject.activeSelf);
    }

    [Fact]
    public void ScoreIsDoubledByDoubleDamageAndNotGivenInTraining()
    {
        Start();
        // With factor 1, difficulty 2 and no streak, one addition is worth 605; effect 151 doubles
        // it, making the total 605 + 1210 = 605 * 3; in training nothing is added.
        Player.BonusFactor = 1f;
        Player.DifficultyLevel = 2f;
        Player.Streak = 0;
        Player.DoAddToScore();
        Assert.Equal(605, Player.CurrentScore);

        Player.AddPlayerEffect(151);
        Player.DoAddToScore();
        Assert.Equal(605 * 3, Player.CurrentScore);

        Player.IsTraining = true;
        Player.DoAddToScore();
        Assert.Equal(605 * 3, Player.CurrentScore);
    }

    [Fact]
    public void AegisRevivesOnceThenTheGameEnds()
    {
        Start();
        Run("click MainMenu.NewBtnSurvival");
        GameInput.Wait(2.5f);
        // Holding 137 at death revives the player within 5 seconds without pausing; a second death
        // ends the round.
        Script<SlotInv_base>().AddItemToInv(137);
        Player.CurrentScore = 100;
        Player.HP = 0;
        GameInput.Wait(5f);
        Assert.True(Player.HP > 0);
        Assert.False(Player.IsGamePaused);

        Player.HP = 0;
        GameInput.Wait(6f);
        Assert.True(Player.IsGameResultPanelShow);
    }
}

/// <summary>What the end of a round saves of the game's inventory slots, and what the next round starts with.</summary>
public class RoundEndTests : GameTest
{
    private void StartSurvivalWith(params (string key, object value)[] items)
    {
        StoreUser("this", "Tester", items);
        StoreTodaysBonus();
        Start();
        StartTheNextRound();
    }

    /// <summary>The player ends the round from the menu with a result and presses OK.</summary>
    private void EndTheRound()
    {
        Craft(true);
        Run("click MainMenu.PressOnGoToMenuBtn");
        GameInput.Wait(1f);
        Run("click MainMenu.NewBtnNewGame", "click MainMenu.PressOnYes", "click MainMenu.PressOnGameResultOk");
    }

    private void StartTheNextRound()
    {
        Run("click MainMenu.NewBtnSurvival");
        GameInput.Wait(2.5f);
    }

    [Fact]
    public void AnItemUsedUpInTheGameIsSavedAsAnEmptySlot()
    {
        // Using the single 26 empties slot 1, which is saved as 0 and 0; using one of three 28s
        // leaves 2.
        StartSurvivalWith(("InvSlotId1", 26), ("InvSlotCount1", 1), ("InvSlotId2", 28), ("InvSlotCount2", 3));
        Run("tap InvSlots[0]", "tap InvSlots[1]");
        EndTheRound();
        Assert.Equal((0, 0, 28, 2), (User.InvSlotId1, User.InvSlotCount1, User.InvSlotId2, User.InvSlotCount2));
        Assert.Contains("\"InvSlotId1\":0,", Stored("UserData"));
    }

    [Fact]
    public void AStickIsSavedWithoutItsCharges()
    {
        StartSurvivalWith(("InvSlotId1", 11));
        // Crafting gives the 11 a charge count of 1, but the end of the round saves it with count
        // 0.
        Craft(true);
        Assert.Equal(1, Script<SlotInv_base>().CountItem);
        EndTheRound();
        Assert.Equal((11, 0), (User.InvSlotId1, User.InvSlotCount1));
    }

    [Fact]
    public void AnAegisHeldAtTheEndIsNotSaved()
    {
        StartSurvivalWith();
        // An item 137 added during the round is gone from slot 1 once the round ends.
        Script<SlotInv_base>().AddItemToInv(137);
        EndTheRound();
        Assert.Equal(0, User.InvSlotId1);
    }

    [Fact]
    public void TheBootsSpeedEndsWithTheirGame()
    {
        // Item 70 in the inventory gives speed 1.5; after the round it is moved to the stash, and
        // the next round runs at speed 1.
        StartSurvivalWith(("InvSlotId1", 70));
        Assert.Equal(1.5f, Player.PlayerSpeed);
        EndTheRound();
        GameInput.Wait(2f);
        Run("click MainMenu.PressOnUserPanel", "drag SlotsInvScripts[0] SlotsStashScripts[0]", "click MainMenu.PressOnUserPanelOk");
        Assert.Equal((0, 70), (User.InvSlotId1, User.StashSlotId1));
        StartTheNextRound();
        Assert.Equal(1f, Player.PlayerSpeed);
    }

    [Fact]
    public void CooldownsOfCheeseAndFaerieFireEndWithTheirGame()
    {
        StartSurvivalWith(("InvSlotId1", 153), ("InvSlotCount1", 2), ("Cheeses", 2));
        // Cheese and item 153 are each used once in the first round; the next round allows both
        // again, bringing the cheeses and the 153 count to 0.
        Run("click MainMenu.PressCheeseInGame", "tap InvSlots[0]");
        EndTheRound();
        StartTheNextRound();
        Run("click MainMenu.PressCheeseInGame", "tap InvSlots[0]");
        Assert.Equal(0, User.Cheeses);
        Assert.Equal(0, Slots.GetIdOrCountItemInvFromGame(false, 0));
    }

    [Fact]
    public void TheAegisTimerEndsWithItsGame()
    {
        StartSurvivalWith();
        // In the next round there is no revive: death pauses the game at once and the Aegis revive
        // flag stays off.
        Script<SlotInv_base>().AddItemToInv(137);
        EndTheRound();
        StartTheNextRound();
        Player.HP = 0;
        GameInput.Wait(0.1f);
        Assert.False(Slots.IsDoReincAegis);
        Assert.True(Player.IsGamePaused);
    }

    [Fact]
    public void AStackOfMangosCountsFromTheStart()
    {
        StartSurvivalWith(("InvSlotId1", 30), ("InvSlotCount1", 5));
        // Five mangos give 1 + 0.75 + 0.75^2 + 0.75^3 + 0.75^4 = 3.0508, a twentieth of it per tick.
        Assert.Equal(3.0508f / 20, Player.RegenMangoInInv, 4);
    }
}
