using UnityEngine;
using UnityEngine.UI;

//The menu, character selection, help and credits scenes, wired as the scripts expect
public static partial class Host
{
    private static void mainMenu()
    {
        soundManager();
        GameObject title = make("Title", null, -20);
        TitleBehaviour titleBehaviour = add<TitleBehaviour>(title, ("timeMovement", 2f));
        sound(title, "title");

        // The fade sets its canvas group in Start, before the menu's Start may use it.
        GameObject panel = make("MainPanel");
        add<CanvasGroup>(panel, ("alpha", 0f));
        MenuController menu = null;
        MenuFadeIn menuFadeIn = add<MenuFadeIn>(panel,
            ("play", button("Play", () => menu.changeToPlay(), panel.transform)),
            ("character", button("Character", () => menu.changeToCharacter(), panel.transform)),
            ("help", button("Help", () => menu.changeToHelp(), panel.transform)),
            ("credits", button("Credits", () => menu.changeToCredits(), panel.transform)));
        button("Quit", () => menu.closeApplication(), panel.transform);

        GameObject controller = make("MenuController");
        sound(controller, "menu music");
        menu = add<MenuController>(controller, ("titleBehaviour", titleBehaviour), ("menuFadeIn", menuFadeIn), ("mainPanel", panel), ("title", title));
    }

    private static void characterSelection()
    {
        soundManager();
        RectTransform center = make("Center").AddComponent<RectTransform>();
        GameObject[] scrolls = new GameObject[3];
        for (int s = 0; s < 3; s++)
        {
            scrolls[s] = make("Characters" + s);
            GameObject[] elements = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                elements[i] = make(Game.current.charactersScene[s][i].name, scrolls[s].transform, i * 150);
                elements[i].transform.localScale = Vector3.one * 0.25f;
                add<ScaleAnim>(elements[i], ("timeAnim", 0.25f), ("minScale", Vector3.one * 0.25f), ("maxScale", Vector3.one * 0.5f));
                add<ContinousRotation>(elements[i], ("degrees", 45f));
                add<Renderer>(make("Model", elements[i].transform), ("sharedMaterial", new Material("character")));
            }
            scrolls[s].AddComponent<RectTransform>();
            add<Scroller>(scrolls[s], ("center", center), ("elements", elements), ("scrollRight", true));
            // Only the chosen scene's characters are shown; the controller opens that list.
            scrolls[s].SetActive(false);
        }
        ScrollRect list = make("CharacterList").AddComponent<ScrollRect>();

        GameObject scenesScroll = make("Scenes");
        GameObject[] sceneElements = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            sceneElements[i] = make(levels[i], scenesScroll.transform, i * 150);
        }
        scenesScroll.AddComponent<RectTransform>();
        Scroller scenes = add<Scroller>(scenesScroll, ("center", center), ("elements", sceneElements), ("scrollRight", true));

        CharacterSelectionController controller = null;
        Text characterName = text("Name", "");
        Button saveUnlock = button("SaveUnlock", () => controller.saveButtonPressed());
        Text label = text("SaveUnlock", "Save", saveUnlock.transform);
        Text coins = text("Coins", "0");
        GameObject popup = make("Popup");
        text("Message", "Not enough coins", popup.transform);
        button("Close", () => controller.closePopupWindow(), popup.transform);
        popup.SetActive(false);
        GameObject confetti = make("Confetti");
        sound(confetti, "confetti");

        GameObject selection = make("CharacterSelectionController");
        sound(selection, "selection music");
        controller = add<CharacterSelectionController>(selection, ("charactersScroll", scrolls), ("listCharacters", list),
            ("scenesScroll", scenes), ("characterName", characterName), ("saveUnlock", label), ("coins", coins),
            ("popupWindow", popup), ("confetti", confetti.AddComponent<ParticleSystem>()));
    }

    private static void help()
    {
        soundManager();
        string[] names = { "Controls", "Objectives", "TypeOfGrounds", "StaticElements", "DynamicElements", "Points", "Scenes" };
        string[] fields = { "controlsPanel", "objectivePanel", "typeOfGroundPanel", "staticElementsPanel", "dynamicElementsPanel", "pointsPanel", "scenesPanel" };
        GameObject controller = make("HelpController");
        sound(controller, "help music");
        HelpController helpController = controller.AddComponent<HelpController>();
        for (int i = 0; i < names.Length; i++)
        {
            GameObject panel = make(names[i] + "Panel");
            text(names[i] + "Text", names[i] + " panel", panel.transform);
            panel.SetActive(i == 0);
            set(helpController, fields[i], panel);
        }
        button("Controls", helpController.changeToControls);
        button("Objectives", helpController.changeToObjectives);
        button("TypeOfGrounds", helpController.changeToTypeOfGrounds);
        button("StaticElements", helpController.changeToStaticElements);
        button("DynamicElements", helpController.changeToDynamicElements);
        button("Points", helpController.changeToPoints);
        button("Scenes", helpController.changeToScenes);
        button("Menu", helpController.changeToMenu);
    }

    //The TextMesh Pro benchmark: one of each spawn type
    private static void benchmark()
    {
        for (int spawnType = 0; spawnType < 2; spawnType++)
        {
            add<TMPro.Examples.Benchmark03>(make("Benchmark03"), ("SpawnType", spawnType), ("TheFont", new Font("placeholder font")));
        }
    }

    private static void credits()
    {
        make("CreditsController").AddComponent<CreditsController>();
        text("Credits", "Credits");
    }
}
