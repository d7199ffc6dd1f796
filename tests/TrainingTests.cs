/*
 * Tests training mode through the GameTest helpers: each test opens training from the main menu,
 * drives it with scripted clicks, toggles and waits, then checks player, slot, user and stored
 * state.
 */
using System.Linq;
using Xunit;

public class TrainingTests : GameTest
{
    private void StartTraining()
    {
        Start();
        Run("click MainMenu.NewBtnTraining");
        GameInput.Wait(3f);
    }

    [Fact]
    public void TrainingGameFromStartToTheSavedResult()
    {
        StartTraining();
        Assert.True(Player.IsTraining);
        Assert.Equal(Slots.MainItem.Name, Text("NameItemTraining"));
        // With a four-part recipe the expected maximum is 5 + 3 * 4 = 17.
        Assert.Equal(5 + 3 * Slots.CraftRecipeMainItem.GetPartCount, Player.TimerTrainingMax);

        Craft(true);
        Assert.Equal(1, Player.Created);
        GameInput.Wait(1.5f);
        // The failed craft must bring TrainingErrors to exactly 1, so the successful craft before
        // it must count none.
        Craft(false);
        Assert.Equal(1, Player.TrainingErrors);

        string english = Text("DescriptionItemTraining");
        Run("toggle ToggleLanguageBool off");
        Assert.NotEqual(english, Text("DescriptionItemTraining"));
        Assert.Equal(Slots.AllRecipesItemDesc.First(d => d.ItemId == Slots.MainItem.Id).DescriptionMainText, Text("DescriptionItemTraining"));

        Run("click MainMenu.PressOnGoToMenuBtn");
        GameInput.Wait(1f);
        Run("click MainMenu.NewBtnNewGame", "click MainMenu.PressOnYes");
        Assert.False(Slots.IsStarted);
        Assert.Equal(1, User.GamesTraining);
        Assert.Equal(1, User.Created);
        Assert.True(User.TimeTraining > 0);
        // Saved data is matched as JSON text, so renamed keys or added spacing would fail these
        // checks.
        Assert.Contains("\"TrainingErrors\":1", Stored("GameResultTraining"));
        Assert.Contains("\"GamesTraining\":1", Stored("UserData"));
    }

    [Fact]
    public void WhenTheTimerRunsOutTheWrongSlotsAreTakenAway()
    {
        StartTraining();
        // Waiting one second past the maximum lets the timer reach zero.
        GameInput.Wait(Player.TimerTrainingMax + 1f);
        Assert.Equal(0, Player.TimerTrainingCurrent);
        var needed = Slots.CraftRecipeMainItem.ItemParts.Select(p => p.Id).ToList();
        Assert.Contains(Slots._scriptSlots, s => s.IsHide);
        Assert.All(Slots._scriptSlots.Where(s => !s.IsHide), s => Assert.Contains(s.ItemInSlot.Id, needed));
    }
}
