/*
 * Plays levels through host commands: starting with Space, hopping, scoring, taking coins and
 * being blocked or killed by trees, cars, water, rapids and the eagle. It also covers Retry, Menu
 * and Play. Rows lie 4 units apart along z, and each is found by the SpawnCoin on it and named
 * after the prefab it was cloned from. To keep a result from depending on random spawns, tests
 * clear tagged objects, place their own, or use startLevel to pick a seed whose rows suit them.
 * Each hop is given 0.3 s or more before the next command.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

//Jobs 8 and 9: playing a level
public class LevelTests : HostTest
{
    //The name of the row at z
    private static string row(int z)
    {
        // Throws a NullReferenceException when no row is at z.
        return spawner(z).name;
    }

    private static SpawnCoin spawner(int z)
    {
        // Matches the float z exactly and returns null when no row is there.
        return Object.FindObjectsOfType<SpawnCoin>().FirstOrDefault(row => row.transform.position.z == z);
    }

    /// <summary>
    /// Destroys the whole GameObject behind each collider that has the tag.
    /// </summary>
    private static void clear(string tag)
    {
        foreach (Collider collider in Object.FindObjectsOfType<Collider>().Where(collider => collider.tag == tag))
        {
            Object.Destroy(collider.gameObject);
        }
    }

    private static Transform player()
    {
        return find<PlayerController>().transform;
    }

    [Fact]
    public void spaceStartsAndForwardHopsCountMakeRowsAndRecycleThem()
    {
        // Rows 4 to 20 must not be water, so all six hops land on solid ground.
        startLevel("Christmas", () => new[] { 4, 8, 12, 16, 20 }.All(z => row(z) != "Water(Clone)"));
        Assert.DoesNotContain("text Distance", run());
        Assert.Contains("text Distance: 0", run("press Space"));
        // No row exists at z 60 before the player moves.
        Assert.Null(spawner(60));

        string screen = "";
        for (int hop = 1; hop <= 6; hop++)
        {
            // Moving obstacles are cleared before every hop, so no car can end the run.
            clear("MovingObstacle");
            screen = run("press Up", "wait 0.3");
            // The player starts at z -4 and each hop adds 4: hop 1 lands on 0 and hop 6 on 20.
            Assert.Equal(-4 + hop * 4, player().position.z);
        }

        Assert.Contains("text Distance: 6", screen);
        Assert.Contains("text Record: Max 6", screen);
        Assert.Equal(6, Game.current.record);
        // After six hops, a row exists at z 60 and none at -20, so rows are added ahead of the
        // player and removed behind.
        Assert.NotNull(spawner(60));
        Assert.Null(spawner(-20));
    }

    [Fact]
    public void aForwardHopUndoingABackStepDoesNotScore()
    {
        Host.start("Christmas");
        run("press Space", "press Down", "wait 0.3");

        string screen = run("press Up", "wait 0.3");

        // The back step goes to -8 and the forward hop only returns to -4, so the distance does
        // not grow until the player passes the furthest point reached.
        Assert.Equal(-4, player().position.z);
        Assert.Contains("text Distance: 0", screen);
        Assert.Contains("text Distance: 1", run("press Up", "wait 0.3"));
    }

    [Fact]
    public void sideHopsStopAtTheEdge()
    {
        Host.start("Christmas");
        run("press Space");
        for (int hop = 1; hop <= 4; hop++)
        {
            run("press Left", "wait 0.3");
        }
        // Four left hops of 4 units take x from 0 to -16, and a fifth is refused without killing
        // the player.
        Assert.Equal(-16, player().position.x);

        run("press Left", "wait 0.3");

        Assert.Equal(-16, player().position.x);
        Assert.True(find<PlayerController>().isAlive());
    }

    [Fact]
    public void aCoinTakenAddsTen()
    {
        Host.start("Christmas");
        run("press Space");
        // Puts a coin on row z 0, where the first forward hop lands.
        spawner(0).spawnCoinBetween(0, 1, 0);

        string screen = run("press Up", "wait 0.5");

        Assert.Contains("text Coins: 10", screen);
        Assert.Equal(10, Game.current.coins);
        Assert.Contains("sound: coin", output.ToString());
        Assert.Contains("particles CoinBurst(Clone) playing", screen);
    }

    [Fact]
    public void aTreeBlocksTheHop()
    {
        Host.start("Christmas");
        run("press Space");
        GameObject tree = new GameObject("Tree");
        tree.tag = "Obstacle";
        tree.transform.position = new Vector3(0, 0, 0);
        // The collider is 3 wide and centred 1 unit up at z 0, so it sits in the path of the first
        // hop.
        tree.AddComponent<BoxCollider>().size = new Vector3(3, 2, 3);
        tree.GetComponent<BoxCollider>().center = new Vector3(0, 1, 0);

        string screen = run("press Up", "wait 0.5");

        Assert.Equal(-4, player().position.z);
        Assert.Contains("text Distance: 0", screen);
        // The screen line for row 0 begins "    0 |" and must show a T for the tree.
        Assert.Contains("T", screen.Split('\n').First(line => line.StartsWith("    0 |")));
    }

    [Fact]
    public void aCarKillsAndTheEndWindowShowsScoreAndRecord()
    {
        // Row 4 must be a road. The record is set to 9 so that the end window shows the kept best
        // score instead of the score of 2.
        startLevel("Christmas", () => row(4) == "Road(Clone)");
        Game.current.record = 9;
        run("press Space", "press Up", "wait 0.3");
        clear("MovingObstacle");
        run("press Up", "wait 0.3");
        // On the road row the player stands at height 0.75.
        Assert.Equal(0.75f, player().position.y);

        // A car spawned on the player's row must reach the player within 6 s.
        spawner(4).GetComponent<SpawnCar>().spawnCar(true, 9, 4);
        string screen = run("wait 6");

        Assert.False(find<PlayerController>().isAlive());
        Assert.Contains("sound: collision", output.ToString());
        Assert.Contains("sound: Elf death", output.ToString());
        Assert.Contains("text Score: 2", screen);
        Assert.Contains("text Best: 9", screen);
        Assert.Contains("button Retry: can be pressed", screen);
    }

    [Fact]
    public void waterKillsWithoutAPlatform()
    {
        startLevel("Christmas", () => row(4) == "Water(Clone)");
        run("press Space", "press Up", "wait 0.3");
        // Clearing the platforms leaves no ice to land on at row 4.
        clear("Platform");

        string screen = run("press Up", "wait 0.5");

        Assert.False(find<PlayerController>().isAlive());
        // The dead player sinks below 0.5, and the end window appears 1.5 s later.
        Assert.True(player().position.y < 0.5f);
        Assert.Contains("particles DeathParticles(Clone) playing", screen);
        Assert.Contains("text Score: 2", run("wait 1.5"));
    }

    [Fact]
    public void aPlatformCarriesThePlayerUntilTheRapids()
    {
        startLevel("Christmas", () => row(4) == "Water(Clone)");
        run("press Space", "press Up", "wait 0.3");
        clear("Platform");
        // One ice from the row's own list is placed under the landing point and moves at speed 4.
        GameObject ice = Object.Instantiate(spawner(4).GetComponent<SpawnIce>().ices[0], new Vector3(0, 0, 4), Quaternion.identity);
        ice.GetComponent<ObjectsMovement>().setSpeed(4);

        run("press Up", "wait 1");
        Assert.True(find<PlayerController>().isAlive());
        Assert.Equal(4, player().position.z);
        // After a second on the ice, the player is still alive on row 4 and has been carried past
        // x 2.
        Assert.True(player().position.x > 2);
        Assert.DoesNotContain("sound: rapids", output.ToString());

        string screen = run("wait 5");
        Assert.False(find<PlayerController>().isAlive());
        Assert.Contains("sound: rapids", output.ToString());
        // Five more seconds carry the player past x 18, into the rapids.
        Assert.True(player().position.x > 18);
        Assert.Contains("button Retry", screen);
    }

    [Fact]
    public void standingStillBringsTheEagle()
    {
        Host.start("Christmas");
        run("press Space", "wait 8.5");
        // The eagle comes between 8.5 s and 9.5 s of standing still, and it carries the player
        // back past z -14.
        Assert.Empty(Object.FindObjectsOfType<EagleMovement>());

        run("wait 1");
        Assert.NotEmpty(Object.FindObjectsOfType<EagleMovement>());
        Assert.False(find<PlayerController>().isAlive());
        Assert.Contains("button Retry", run("wait 2"));
        Assert.True(player().position.z < -14);
    }

    [Fact]
    public void threeStepsBackBringTheEagle()
    {
        Host.start("Christmas");
        run("press Space", "press Down", "wait 0.3", "press Down", "wait 0.3");
        // Two steps back are allowed, and the third brings the eagle.
        Assert.True(find<PlayerController>().isAlive());

        run("press Down", "wait 2");

        Assert.False(find<PlayerController>().isAlive());
        Assert.True(player().position.z < -26);
    }

    [Fact]
    public void retryRestartsAndMenuReturns()
    {
        Host.start("Aladdin");
        // Twelve idle seconds end the run. The wait after each click lets the next scene load
        // before its header is checked.
        run("press Space", "wait 12");

        Assert.StartsWith("== Aladdin ==", run("click Retry", "wait 1"));
        Assert.Contains("image SpaceBar", run());
        run("press Space", "wait 12");
        Assert.StartsWith("== MainMenu ==", run("click Menu", "wait 1"));
    }

    [Fact]
    public void playOpensTheSavedSceneWithTheSavedCharacter()
    {
        Host.start("MainMenu");
        // The menu buttons only respond after 6 s.
        run("wait 6");
        Game.current.scenePos = 2;
        Game.current.characterPos = 1;

        Assert.StartsWith("== China ==", run("click Play", "wait 1"));
        // Scene position 2 opens China, and character position 1 in that scene is the Doll.
        Assert.Equal("Doll", player().name);
    }
}
