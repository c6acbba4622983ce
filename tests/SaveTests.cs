/*
 * Checks GameSave against a new temporary folder for each test: a saved game loads back, a file
 * holding another type is refused, and an empty folder loads nothing. The tests share static state
 * such as the data path and the current game, so the assembly attribute runs all test classes one
 * at a time.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//Job 10: the save file
public class SaveTests
{
    [Serializable]
    public class Intruder
    {
        public string payload = "run me";
    }

    public SaveTests()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
    }

    [Fact]
    public void progressSavedIsLoadedBack()
    {
        Game game = new Game();
        game.coins = 120;
        game.record = 17;
        game.scenePos = 2;
        game.charactersScene[1][2].adquired = true;
        GameSave.save();
        new Game();

        // Loading replaces the current game with a new object that holds the saved values.
        // Character names come back as well as the owned flags.
        Assert.True(GameSave.load());

        Assert.NotSame(game, Game.current);
        Assert.Equal(120, Game.current.coins);
        Assert.Equal(17, Game.current.record);
        Assert.Equal(2, Game.current.scenePos);
        Assert.True(Game.current.charactersScene[1][2].adquired);
        Assert.False(Game.current.charactersScene[1][1].adquired);
        Assert.Equal("Iago", Game.current.charactersScene[1][2].name);
    }

    [Fact]
    public void fileHoldingAnotherTypeIsRefused()
    {
        new Game();
        GameSave.save();
        // Overwrites the save file, the only file in the folder, with a serialized Intruder.
        using (FileStream file = File.Create(Directory.GetFiles(Application.persistentDataPath)[0]))
        {
            new BinaryFormatter().Serialize(file, new Intruder());
        }

        // GameSave.load throws a SerializationException instead of loading the foreign object.
        Assert.Throws<SerializationException>(() => GameSave.load());
    }

    [Fact]
    public void noFileLoadsNothing()
    {
        // With no save file, load returns false.
        Assert.False(GameSave.load());
    }
}
