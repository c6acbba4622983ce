using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//The level scenes and the prefabs that Resources serves: rows 4 apart in z, cells 4 apart in x
public static partial class Host
{
    private static readonly string[] levels = { "Christmas", "Aladdin", "China" };
    //The characters of Game, scene by scene, in the order of SoundManager.characters_death
    private static readonly string[] characters = { "Elf", "Penguin", "GingerMan", "Abu", "Aladdin", "Iago", "Cai Shen", "Doll", "Panda" };
    private static GameObject eagle;

    private static void level()
    {
        string scene = SceneManager.GetActiveScene().name;
        soundManager();
        Text distance = text("Distance", "0");
        Text record = text("Record", "0");
        Text coins = text("Coins", "0");
        Image title = make("Title").AddComponent<Image>();
        Image spacebarNotClicked = make("SpaceBar").AddComponent<Image>();
        Image spaceBarClicked = make("SpaceBarClicked").AddComponent<Image>();
        Image coinsIcon = make("CoinsIcon").AddComponent<Image>();
        foreach (Component shownOnPlay in new Component[] { distance, record, coins, spaceBarClicked, coinsIcon })
        {
            shownOnPlay.gameObject.SetActive(false);
        }

        GameObject levelObject = make("Level");
        levelObject.AddComponent<SpawnElement>();
        LevelGeneration levelGeneration = add<LevelGeneration>(levelObject, ("visibleElements", 20), ("prefabElements", 14),
            ("heightFloor", 0f), ("heightWater", -1f), ("heightRoad", -0.25f), ("heightTrain", 0f));

        GameObject controllerObject = make("GameController");
        sound(controllerObject, "level music");
        add<SpawnEagle>(controllerObject, ("eagle", eagle));
        CameraFollow cameraFollow = make("Camera", controllerObject.transform, 0, 10, -10).AddComponent<CameraFollow>();
        GameController controller = null;
        GameObject endWindow = make("EndWindow");
        Text score = text("Score", "", endWindow.transform);
        Text best = text("Best", "", endWindow.transform);
        button("Retry", () => controller.retryGame(), endWindow.transform);
        button("Menu", () => controller.changeToMenu(), endWindow.transform);
        endWindow.SetActive(false);
        controller = add<GameController>(controllerObject, ("levelGeneration", levelGeneration), ("distance", distance), ("record", record),
            ("coins", coins), ("recordEndWindow", best), ("puntuationEndWindow", score), ("endWindow", endWindow),
            ("cameraFollow", cameraFollow), ("title", title), ("spacebarNotClicked", spacebarNotClicked),
            ("spaceBarClicked", spaceBarClicked), ("coinsIcon", coinsIcon));

        GameObject ambient = make("Ambient");
        sound(ambient, scene + " ambient");
        ambient.AddComponent<PlaySoundRandomly>();
        if (scene == "China")
        {
            Color clearSky = new Color(1, 0.95f, 0.8f);
            GameObject lightning = make("Lightning");
            sound(lightning, "thunder");
            GameObject rain = particles("Rain", false);
            rain.SetActive(false);
            add<Rain>(make("Weather"), ("clearSky", clearSky), ("light", add<Light>(make("Sun"), ("color", clearSky))),
                ("lightningLight", add<Light>(lightning, ("enabled", false))), ("timeDurationRain", 15f),
                ("timeDurationToDark", 3f), ("rain", rain.GetComponent<ParticleSystem>()));
        }
        else if (scene == "Aladdin")
        {
            GameObject fog = particles("Fog", false);
            fog.SetActive(false);
            add<DesertFog>(make("Desert"), ("fog", fog.GetComponent<ParticleSystem>()), ("durationFog", 8f));
        }
    }

    private static void prefabs()
    {
        GameObject deathParticles = particles("DeathParticles", true);
        Engine.asset(deathParticles);
        foreach (string name in characters)
        {
            GameObject character = make(name);
            character.tag = "Player";
            box(character, 2, 2, 2);
            sound(character, "hop");
            add<MoveJump>(character, ("timeMovement", 0.2f), ("jumpHeight", 2f), ("distanceMovement", 4f), ("angle", 30));
            add<Rotate>(character, ("timeMovement", 0.1f));
            add<ScaleAnim>(character, ("timeAnim", 0.1f), ("minScale", new Vector3(1, 0.7f, 1)), ("maxScale", Vector3.one));
            add<Breath>(character, ("timeBreath", 1f), ("maxExhale", new Vector3(1, 0.95f, 1)), ("maxInhale", Vector3.one));
            add<PlayerController>(character, ("deathParticles", deathParticles));
            Resources.add("Prefabs/Characters/" + name, character);
        }

        eagle = make("Eagle");
        eagle.AddComponent<EagleMovement>();
        box(eagle, 4, 8, 4);
        Engine.asset(eagle);

        foreach (string level in levels)
        {
            levelPrefabs(level);
        }
    }

    private static void levelPrefabs(string level)
    {
        string path = "Prefabs/" + level + "/";
        GameObject coin = asset("Coin", "Coin", 2, 2, 2);
        sound(coin, "coin");
        GameObject burst = particles("CoinBurst", true);
        Engine.asset(burst);
        add<CoinsAnim>(coin, ("height", 1f), ("particlesExplosion", burst));
        List<GameObject> coins = new List<GameObject> { coin };

        // Platforms reach higher than the water under them, so a landing hop meets them first.
        GameObject ice = asset("Ice", "Platform", 3.6f, 1, 3);
        ice.AddComponent<ObjectsMovement>();
        sound(ice, "ice crack");
        add<IceAnim>(ice, ("timeAnim", 0.5f), ("yMinPosition", -0.2f));
        GameObject nenufar = asset("nenufar", "Platform", 3, 1, 3);
        GameObject water = row("Water", "Water", 1.2f, coins);
        water.AddComponent<ObjectsInWater>();
        add<SpawnIce>(water, ("ices", new List<GameObject> { ice }), ("nenufar", nenufar), ("yPosition", 0f));
        Resources.add(path + "Water", water);

        for (int n = 1; n <= 14; n++)
        {
            GameObject floor = floorRow("Floor" + n, coins);
            // Each floor has its own two trees, none in the middle lane.
            foreach (int x in new[] { -4 * (1 + n % 4), 4 * (1 + (n + 2) % 4) })
            {
                GameObject tree = make("Tree", floor.transform, x);
                tree.tag = "Obstacle";
                add<BoxCollider>(tree, ("center", new Vector3(0, 1, 0)), ("size", new Vector3(3, 2, 3)));
            }
            Resources.add(path + "Floor" + n, floor);
        }
        Resources.add(path + "First1", floorRow("First1", coins));
        Resources.add(path + "First2", floorRow("First2", coins));

        List<GameObject> cars = new List<GameObject> { asset("Car", "MovingObstacle", 3.6f, 1.5f, 3) };
        if (level == "Aladdin")
        {
            cars.Add(asset("JumpingCar", "MovingObstacle", 3.6f, 1.5f, 3));
            cars[1].AddComponent<JumpMovementObstacles>();
        }
        cars.ForEach(car => car.AddComponent<ObjectsMovement>());
        GameObject road = row("Road", "Floor", 1, coins);
        road.AddComponent<ObjectsInRoad>();
        add<SpawnCar>(road, ("cars", cars), ("yPosition", 0.5f), ("leftYAngles", 90f), ("rightYAngles", -90f));
        Resources.add(path + "Road", road);

        GameObject train = asset("Train", "MovingObstacle", 24, 1.5f, 3);
        train.AddComponent<ObjectsMovement>();
        GameObject rail = row("Train", "Floor", 1, coins);
        sound(rail, "train bell");
        rail.AddComponent<ObjectsInTrain>();
        add<SpawnTrain>(rail, ("train", train), ("yPosition", 1f), ("leftYAngles", 90f), ("rightYAngles", -90f));
        if (level == "China")
        {
            add<DragonFire>(rail, ("fire", particles("DragonFire", false, rail.transform).GetComponent<ParticleSystem>()));
        }
        // The warning light is the rail's last child.
        add<Light>(make("WarningLight", rail.transform, 18, 2), ("color", new Color(1, 0, 0)));
        Resources.add(path + "Train", rail);

        Resources.add(path + "Material1", new Material(level + " light ground"));
        Resources.add(path + "Material2", new Material(level + " dark ground"));
    }

    //A row of the level, 4 deep, with coins
    private static GameObject row(string name, string tag, float height, List<GameObject> coins)
    {
        GameObject made = make(name);
        made.tag = tag;
        box(made, 80, height, 4);
        add<SpawnCoin>(made, ("coins", coins), ("yCoinPosition", 1f));
        return made;
    }

    private static GameObject floorRow(string name, List<GameObject> coins)
    {
        GameObject floor = row(name, "Floor", 1, coins);
        floor.AddComponent<Renderer>();
        floor.AddComponent<ObjectsInFloor>();
        return floor;
    }

    //A prefab with a box, served to the scripts that instantiate it
    private static GameObject asset(string name, string tag, float x, float y, float z)
    {
        GameObject made = make(name);
        made.tag = tag;
        box(made, x, y, z);
        Engine.asset(made);
        return made;
    }

    private static BoxCollider box(GameObject target, float x, float y, float z)
    {
        return add<BoxCollider>(target, ("size", new Vector3(x, y, z)));
    }

    private static GameObject particles(string name, bool playOnAwake, Transform parent = null)
    {
        GameObject made = make(name, parent);
        add<ParticleSystem>(made, ("playOnAwake", playOnAwake), ("duration", playOnAwake ? 1f : 0f));
        return made;
    }

    //A top-down map of the rows around the player, a character a 4-unit cell from x = -20 to 20
    private static string map()
    {
        PlayerController[] players = Object.FindObjectsOfType<PlayerController>();
        if (players.Length == 0)
        {
            return "";
        }
        Vector3 player = players[0].transform.position;
        int playerX = Mathf.RoundToInt(player.x / 4) * 4, playerZ = Mathf.RoundToInt(player.z / 4) * 4;
        Collider[] colliders = Object.FindObjectsOfType<Collider>();
        string marks = "@TC=$~.";
        string[] tags = { "Player", "Obstacle", "MovingObstacle", "Platform", "Coin", "Water", "Floor" };
        StringBuilder shown = new StringBuilder();
        for (int z = playerZ + 32; z >= playerZ - 8; z -= 4)
        {
            shown.Append(z.ToString().PadLeft(5) + " |");
            for (int x = -20; x <= 20; x += 4)
            {
                int best = x == playerX && z == playerZ ? 0 : marks.Length;
                foreach (Collider collider in colliders)
                {
                    Bounds bounds = collider.bounds;
                    int mark = System.Array.IndexOf(tags, collider.tag);
                    if (mark > 0 && mark < best && bounds.Contains(new Vector3(x, bounds.center.y, z)))
                    {
                        best = mark;
                    }
                }
                shown.Append(best < marks.Length ? marks[best] : ' ');
            }
            shown.Append("|\n");
        }
        return shown.ToString();
    }
}
