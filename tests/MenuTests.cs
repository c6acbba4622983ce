/*
 * Drives the menu scenes through the host: the title animation and button fade-in, the buttons
 * that open other scenes, quitting, character selection with unlocking and saving, the help panels
 * and the credits timer. The menu buttons respond only once they have faded in, after about 6 s,
 * so most tests wait that long before clicking. A scene change takes effect at the end of a frame,
 * so each test waits after a click before checking the new scene's "== Name ==" header.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

//Jobs 1 to 7: the menu, the character selection, help and credits
public class MenuTests : HostTest
{
    [Fact]
    public void firstLaunchAnimatesTitleAndFadesButtonsIn()
    {
        Host.start("MainMenu");
        Transform title = find<TitleBehaviour>().transform;
        // The title starts off screen to the left and reaches the origin by 3 s.
        Assert.True(title.position.x < -19);

        Assert.Contains("button Play: can't be pressed", run("wait 3"));
        Assert.Equal(0, title.position.x);
        Assert.Equal(0, title.position.y);
        // At 5 s the last buttons are still disabled, and by 6 s all of them respond while the
        // title has moved up.
        Assert.Contains("button Credits: can't be pressed", run("wait 2"));

        string screen = run("wait 1");
        Assert.Contains("button Play: can be pressed", screen);
        Assert.Contains("button Character: can be pressed", screen);
        Assert.True(title.position.y > 0);
        Assert.Contains("sound: title", output.ToString());
        // The first launch writes a save file that can be loaded.
        Assert.True(GameSave.load());
    }

    [Theory]
    [InlineData("Character", "CharacterSelection")]
    [InlineData("Help", "Help")]
    [InlineData("Credits", "Credits")]
    public void menuButtonsOpenTheirScreens(string button, string scene)
    {
        Host.start("MainMenu");
        run("wait 6", "click " + button);

        Assert.StartsWith("== " + scene + " ==", run("wait 1"));
    }

    [Fact]
    public void quitSavesTheGame()
    {
        Host.start("MainMenu");
        run("wait 6");
        Game.current.coins = 30;

        run("click Quit");

        Assert.True(Application.hasQuit);
        // Clearing the current game makes the next start read the coins back from the save written
        // on quit.
        Game.current = null;
        Host.start("MainMenu");
        Assert.Equal(30, Game.current.coins);
    }

    [Fact]
    public void draggingFocusesAnotherCharacterOrScene()
    {
        Host.start("CharacterSelection");

        // A drag of -150 moves the focus on by one character and plays a pop. Penguin shows its
        // unlock price of 222.
        string screen = run("drag characters -150");
        Assert.Contains("sound: pop", output.ToString());
        Assert.Contains("text Name: Penguin", screen);
        Assert.Contains("text SaveUnlock: 222", screen);

        // Dragging the scenes focuses the next scene, whose first character, Abu, is already
        // owned, so the button reads Save.
        screen = run("drag scenes -150");
        Assert.Contains("text Name: Abu", screen);
        Assert.Contains("text SaveUnlock: Save", screen);
    }

    [Fact]
    public void enoughCoinsUnlockTheCharacter()
    {
        Host.start("CharacterSelection");
        Game.current.coins = 500;

        // Two drags focus GingerMan, and unlocking spends 422 of the 500 coins, leaving 78.
        string screen = run("drag characters -150", "drag characters -150", "click SaveUnlock");

        Assert.Contains("text Name: GingerMan", screen);
        Assert.Contains("text Coins: 78", screen);
        Assert.Contains("text SaveUnlock: Save", screen);
        Assert.True(Game.current.charactersScene[0][2].adquired);
        Assert.True(find<ParticleSystem>().isPlaying);
        Assert.Contains("sound: confetti", output.ToString());
        run("wait 3");
        // The confetti particles stop within 3 s.
        Assert.False(find<ParticleSystem>().isPlaying);
    }

    [Fact]
    public void tooFewCoinsOpenThePopupAndCloseShutsIt()
    {
        Host.start("CharacterSelection");

        // With 0 coins, the Penguin's price of 222 can't be paid, so a popup opens and nothing is
        // spent.
        string screen = run("drag characters -150", "click SaveUnlock");
        Assert.Contains("text Message: Not enough coins", screen);
        Assert.Contains("text Coins: 0", screen);
        Assert.False(Game.current.charactersScene[0][1].adquired);

        Assert.DoesNotContain("Message", run("click Close"));
    }

    [Fact]
    public void saveKeepsTheChoiceAndReturnsToTheMenu()
    {
        Host.start("CharacterSelection");
        // Marks character 1 of scene 1 as owned so that Save is offered for it.
        Game.current.charactersScene[1][1].adquired = true;

        run("drag scenes -150", "drag characters -150", "click SaveUnlock");

        Assert.StartsWith("== MainMenu ==", run("wait 1"));
        Assert.Equal(1, Game.current.scenePos);
        Assert.Equal(1, Game.current.characterPos);
    }

    [Fact]
    public void eachHelpButtonShowsItsPanelAlone()
    {
        Host.start("Help");
        // The Controls panel shows on entry.
        Assert.Contains("text ControlsText", run());
        foreach (string panel in new[] { "Objectives", "TypeOfGrounds", "StaticElements", "DynamicElements", "Points", "Scenes", "Controls" })
        {
            string screen = run("click " + panel);
            // Each click leaves exactly one Text in the scene, its own panel.
            Assert.Single(UnityEngine.Object.FindObjectsOfType<Text>());
            Assert.Contains("text " + panel + "Text", screen);
        }

        run("click Menu");
        Assert.StartsWith("== MainMenu ==", run("wait 1"));
    }

    [Fact]
    public void creditsReturnToTheMenuAfter42Seconds()
    {
        Host.start("Credits");

        // The credits return to the menu between 41.5 s and 42.5 s.
        Assert.StartsWith("== Credits ==", run("wait 41.5"));
        Assert.StartsWith("== MainMenu ==", run("wait 1"));
    }
}
