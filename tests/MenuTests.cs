/*
 * Drives the main menu with the Action button alone. The time it is held decides which item is
 * lit, and a release acts only on the active menu. Each path is then checked to its end: a loaded
 * level with its difficulty saved, scene 0, or quitting.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void AReleasePicksTheLitItemOfTheActiveMenuOnly()
    {
        Game.Start("MENU NEW");
        Input.SetButton("Action", true);
        Engine.Run(1.5f);
        Assert.Equal(2, PlayMenu.CurrentSelection);
        Assert.True(Game.Printed("Opzioni colour RGBA(1.00, 0.80, 0.00, 1.00)"));
        Assert.Equal(0, LevelMenu.CurrentSelection);
        Assert.Equal(0, DifficultyMenu.CurrentSelection);
        Engine.Run(2);
        Input.SetButton("Action", false);
        Engine.Step();
        Assert.Equal(4, CurrentMenu.number);
        Game.Hold("Action", 1.5f);
        Assert.Equal(5, CurrentMenu.number);
        Assert.Equal(2, SelectedLevel.Level);
        Game.Hold("Action", 2.5f);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal("Furioso", PlayerPrefs.GetString("Difficulty"));

        // Each Game.Start resets the engine and opens a new prefs file, so all three runs begin
        // from the same menu state.
        Game.Start("MENU NEW");
        Game.Hold("Action", 0.5f);
        Game.Hold("Action", 2.5f);
        Assert.Equal(0, Application.loadedLevel);

        Game.Start("MENU NEW");
        Game.Hold("Action", 2.5f);
        Assert.True(Engine.quit);
    }
}
