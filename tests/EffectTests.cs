/*
 * Tests that the timed level effects behave as expected: rain with lightning, desert fog, dragon
 * fire, bouncing cars, hopping coins, sinking ice, ambient sounds and the benchmark labels. Each
 * test starts a scene through the host and then runs the engine forward, either frame by frame
 * with within or with run("wait ..."). It then checks object state, the screen text returned by
 * run() and the console output that HostTest captures. All limits are in game seconds, because
 * each frame advances by the fixed Time.deltaTime.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

//Jobs 11 and 12: the level effects and the TextMesh Pro benchmark
public class EffectTests : HostTest
{
    //Runs frames until the condition holds, for at most the given game time
    private static bool within(float seconds, Func<bool> condition)
    {
        // With the default step of 0.02 s, a limit of 600 allows up to 30000 frames. The condition
        // is checked before each step, so a condition that is already true returns without running
        // a frame.
        for (float time = 0; time < seconds; time += Time.deltaTime)
        {
            if (condition())
            {
                return true;
            }
            Engine.step();
        }
        // A last check after the final step means that a condition which first holds on the last
        // frame still counts.
        return condition();
    }

    [Fact]
    public void rainDarkensTheSkyFlashesLightningAndClears()
    {
        Host.start("China");
        Rain rain = find<Rain>();

        // Rain begins at a random moment, so the test allows up to 600 s for it to start. While it
        // rains, the light turns black.
        Assert.True(within(600, () => rain.rain.isPlaying));
        Assert.Equal(Color.black, rain.light.color);
        // run() with no commands returns the current screen without advancing time.
        Assert.Contains("particles Rain playing", run());
        // The first flash must come within 15 s of the rain starting, and thunder must sound with
        // it.
        Assert.True(within(15, () => rain.lightningLight.enabled));
        Assert.Contains("sound: thunder", output.ToString());
        // A flash lasts less than 0.2 s, which is at most 10 frames.
        Assert.True(within(0.2f, () => !rain.lightningLight.enabled));

        // Once the sky has cleared, the rain particles no longer appear on the screen.
        Assert.True(within(30, () => rain.light.color == rain.clearSky));
        Assert.DoesNotContain("particles Rain", run());
    }

    [Fact]
    public void aStormEndingDuringAFlashPutsItOut()
    {
        Host.start("China");
        Rain rain = find<Rain>();
        // A flash can only happen once the rain has begun, so reaching it also means the storm is
        // on.
        Assert.True(within(600, () => rain.lightningLight.enabled));

        //the rain time runs out while the flash is lit
        rain.timeDurationRain = 0;

        // The flash must be out by the time the sky has cleared, even though the storm ended while
        // it was lit.
        Assert.True(within(30, () => rain.light.color == rain.clearSky));
        Assert.False(rain.lightningLight.enabled);
    }

    [Fact]
    public void desertFogComesAndGoes()
    {
        Host.start("Aladdin");
        DesertFog desert = find<DesertFog>();

        // The fog shows by activating its object and is gone again within 8.1 s.
        Assert.True(within(600, () => desert.fog.gameObject.activeSelf));
        Assert.Contains("particles Fog playing", run());
        Assert.True(within(8.1f, () => !desert.fog.gameObject.activeSelf));
    }

    [Fact]
    public void dragonBreathesFireWhileTheWarningLightIsOn()
    {
        // Seeds are tried from 1 upward until the China level has built a row with a dragon.
        startLevel("China", () => Object.FindObjectsOfType<DragonFire>().Length > 0);
        DragonFire dragon = find<DragonFire>();
        ObjectsInTrain rail = dragon.GetComponent<ObjectsInTrain>();
        Assert.False(dragon.fire.isPlaying);

        // A further frame runs before each check, so the dragon has had a frame to react to the
        // change in the rail.
        Assert.True(within(20, () => rail.willBeTrain()));
        Engine.step();
        Assert.True(dragon.fire.isPlaying);
        Assert.Contains("light WarningLight on", run());

        Assert.True(within(2, () => !rail.willBeTrain()));
        Engine.step();
        Assert.False(dragon.fire.isPlaying);
    }

    [Fact]
    public void bouncingObstacleStaysBetweenItsHeights()
    {
        Host.start("Aladdin");
        // Takes the first car in the Aladdin road's car list that has the jumping behaviour.
        GameObject jumping = Resources.Load("Prefabs/Aladdin/Road") is GameObject road
            ? road.GetComponent<SpawnCar>().cars.First(car => car.GetComponent<JumpMovementObstacles>() != null) : null;
        Transform car = Object.Instantiate(jumping, new Vector3(0, 1, 200), Quaternion.identity).transform;

        // Both extremes start at the spawn height of 1, so the car must move both below and above
        // it.
        float low = 1, high = 1;
        // The condition always returns false, so within runs the full 3 s (150 frames) and only
        // records the lowest and highest y.
        within(3, () =>
        {
            low = Math.Min(low, car.position.y);
            high = Math.Max(high, car.position.y);
            return false;
        });

        // Expects a bottom near 0.8 and a top near 1.5, each within 0.05.
        Assert.InRange(low, 0.75f, 0.85f);
        Assert.InRange(high, 1.45f, 1.55f);
    }

    [Fact]
    public void ambientSoundsPlayAtRandom()
    {
        Host.start("Christmas");

        run("wait 30");

        Assert.Contains("sound: Christmas ambient", output.ToString());
    }

    [Fact]
    public void coinsHop()
    {
        Host.start("Christmas");
        // Spawns a coin on the first coin row and keeps its transform to follow its height.
        Transform coin = Object.FindObjectsOfType<SpawnCoin>()[0].spawnCoin(100).transform;

        run("wait 3.5");
        // After 3.5 s the coin rests at y 1, then rises above 1.5 within a second and lands back
        // on exactly 1 within another.
        Assert.Equal(1, coin.position.y);
        Assert.True(within(1, () => coin.position.y > 1.5f));
        Assert.True(within(1, () => coin.position.y == 1));
    }

    [Fact]
    public void iceSinksUnderThePlayerAndRises()
    {
        Host.start("Christmas");
        // Space starts play before any hop is made.
        run("press Space");
        GameObject water = (GameObject)Resources.Load("Prefabs/Christmas/Water");
        // The ice is placed at the origin with speed 0, so it stays where the player's first
        // forward hop lands.
        Transform ice = Object.Instantiate(water.GetComponent<SpawnIce>().ices[0], new Vector3(0, 0, 0), Quaternion.identity).transform;
        ice.GetComponent<ObjectsMovement>().setSpeed(0);

        run("press Up", "wait 0.5");
        Assert.True(ice.position.y < -0.1f);
        Assert.Contains("sound: ice crack", output.ToString());

        run("wait 1");
        // One second later the ice is back at y 0, to three decimal places.
        Assert.Equal(0, ice.position.y, 3);
    }

    [Fact]
    public void benchmarkMakesItsLabelsOfEachKind()
    {
        Host.start("Benchmark03");

        // The benchmark scene builds 12 TextMeshPro labels and 12 TextMesh labels reading "@".
        Assert.Equal(12, Object.FindObjectsOfType<TextMeshPro>().Count(label => label.text == "@"));
        TextMesh[] meshes = Object.FindObjectsOfType<TextMesh>();
        Assert.Equal(12, meshes.Count(label => label.text == "@" && label.font.name == "placeholder font"));
        // The first TextMesh's font material must be the one its renderer draws with.
        Assert.Equal(meshes[0].font.material, meshes[0].GetComponent<Renderer>().sharedMaterial);
    }
}
