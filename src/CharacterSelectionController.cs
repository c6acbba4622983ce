/*
 * Drives the character selection screen: a scroll of scenes and, for the chosen scene, a scroll of
 * its characters, both read from Game.current.charactersScene, where the list for scene i must sit
 * at key i to match charactersScroll[i]. Start restores the saved scene and character and marks
 * unacquired characters as locked. Update then either tracks or lerps each scroll, depending on
 * drag flags set by UI events. The one button serves for both buying and confirming: its text
 * holds the price or "Save", and saveButtonPressed branches on that text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Serializable entry for one selectable character; price is text that the selection screen parses
/// as an integer when buying, so it must hold digits only.
/// </summary>
[System.Serializable]
public class Character
{
    public string name;
    public string price;
    public bool adquired;

    public Character(string n, string p, bool a)
    {
        name = n;
        price = p;
        adquired = a;
    }

}

//Controlls the character selection
public class CharacterSelectionController : MonoBehaviour {

    [Tooltip("Scrolls that contains the different characters")]
    public GameObject[] charactersScroll;    //Scrolls that contains the different characters

    [Tooltip("The scroll rect that contains the characters")]
    public ScrollRect listCharacters;        //The scroll rect that contains the characters

    [Tooltip("Script that controlls the scroll of the scenes")]
    public Scroller scenesScroll;            //Script that controlls the scroll of the scenes

    [Tooltip("Text that contains the name of the character")]
    public Text characterName;               //Text that contains the name of the character

    [Tooltip("Text from button that will change between save and unlock")]
    public Text saveUnlock;                  //Text from button that will change between save and unlock

    [Tooltip("Text that contains the coins of the player")]
    public Text coins;                       //Text that contains the coins of the player

    [Tooltip("Pop up window")]
    public GameObject popupWindow;           //Pop up window

    [Tooltip("Confetti particles")]
    public ParticleSystem confetti;          //Confetti particles

    private AudioSource audioSource;
    /// <summary>
    /// Focused object of the current character scroll, kept so it can be shrunk when focus moves;
    /// null after a scene change until the next character drag.
    /// </summary>
    private GameObject selectedCharacter;    //Currently selected character
    private int selectedScenePosition;
    private Scroller actualCharacterScroll;
    /// <summary>
    /// Seconds the confetti has been playing; reset on each unlock and once it reaches 2.5 s in
    /// Update.
    /// </summary>
    private float conffetiTimer;

    /// <summary>
    /// Set and cleared by the drag start/stop handlers; while true the scroll detects its focused
    /// element, while false it lerps to an element.
    /// </summary>
    private bool draggingCharacters, draggingScenes;

    //Load the level
    IEnumerator LoadLevelAfterDelay(float delay, string scene)
    {
        yield return new WaitForSeconds(delay);
        Debug.Log(scene);
        SceneManager.LoadScene(scene);
    }

    //Refreshes the text of the button depending if the character is or not adquired
    void changeButtonSaveUnlockState()
    {
        // A scene key missing from the dictionary throws here; an empty list leaves the button and
        // name text unchanged.
        List<Character> scene = Game.current.charactersScene[selectedScenePosition];
        int characterPos = actualCharacterScroll.actualElementPosition();

        if (scene.Count > 0)
        {
            if (scene[characterPos].adquired == false)
            {
                // The button shows the price, which unlockCharacter parses back, e.g. "222" costs
                // 222 coins.
                saveUnlock.text = scene[characterPos].price;
            }
            else
            {
                saveUnlock.text = "Save";
            }

            characterName.text = scene[characterPos].name;
        }
    }

    //Activates the scroll of the selected scene and deactivates the other
    void activateCharacterPanel(int posSelectedScene, int posActualCharacter)
    {
        // Overwrites the current scene index, so the old scroll must be hidden before this call,
        // as refreshScenesScrolls does.
        selectedScenePosition = posSelectedScene;
        charactersScroll[selectedScenePosition].SetActive(true);
        listCharacters.content = charactersScroll[selectedScenePosition].transform as RectTransform;

        actualCharacterScroll = charactersScroll[selectedScenePosition].GetComponent<Scroller>();
        actualCharacterScroll.setPosition(posActualCharacter);
        actualCharacterScroll.setElementSizeFocused();
    }

    //Refreshes the current scene scroll view
    void refreshScenesScrolls()
    {

        if (draggingScenes)
        {
            scenesScroll.detectElementFocused();

            // On a scene change, the old list is hidden and its focused element shrunk. The new
            // scene opens at its first character, and selectedCharacter is cleared for the next
            // drag.
            if (scenesScroll.hasMoved())
            {
                audioSource.PlayOneShot(SoundManager.current.getPopClip());
                charactersScroll[selectedScenePosition].SetActive(false);
                actualCharacterScroll.setElementSizeNotFocused();
                activateCharacterPanel(scenesScroll.actualElementPosition(), 0);
                changeButtonSaveUnlockState();
                selectedCharacter = null;
            }
        }
        else
        {
            scenesScroll.lerpToElement();
        }
    }

    //Returns the character in the center of the view
    void refreshCharactersScrolls()
    {

        if (draggingCharacters)
        {
            GameObject currentSelectedCharacter = actualCharacterScroll.detectElementFocused();

            // First drag frame after a reset: the focused element becomes the previous selection,
            // so the shrink below has a target.
            if (selectedCharacter == null)
            {
                selectedCharacter = currentSelectedCharacter;
            }

            // Focus moved: the new character grows and the old one shrinks, then the name and
            // button refresh for the new position.
            if (actualCharacterScroll.hasMoved())
            {
                audioSource.PlayOneShot(SoundManager.current.getPopClip());
                currentSelectedCharacter.GetComponent<ScaleAnim>().startIncrease();
                selectedCharacter.GetComponent<ScaleAnim>().startDecrease();
                selectedCharacter = currentSelectedCharacter;
                changeButtonSaveUnlockState();
            }
        }
        else
        {
            actualCharacterScroll.lerpToElement();
        }
    }
    

    public void startDragCharacters()
    {
        draggingCharacters = true;
    }

    public void stopDragCharacters()
    {
        draggingCharacters = false;
    }

    public void startDragScenes()
    {
        draggingScenes = true;
    }

    public void stopDragScenes()
    {
        draggingScenes = false;
    }

    public void closePopupWindow()
    {
        audioSource.PlayOneShot(SoundManager.current.getButtonClip());
        popupWindow.SetActive(false);
    }

    //Called when the player tryes to unlock a new character and if unlocks it
    private void unlockCharacter()
    {
        // Only reached when the button text is not "Save", so the text is the price; non-numeric
        // text makes Convert.ToInt32 throw.
        int cost = System.Convert.ToInt32(saveUnlock.text);

        // Example: with 300 coins and a cost of 222, 78 coins are left, the character is marked
        // acquired and unlocked in the scroll, and the button turns to "Save". With 100 coins only
        // the pop-up opens.
        if (Game.current.coins >= cost)
        {
            confetti.GetComponent<AudioSource>().Play();
            conffetiTimer = 0;
            confetti.Clear();
            confetti.Play();

            Game.current.coins -= cost;
            coins.text = Game.current.coins.ToString();
            List<Character> scene = Game.current.charactersScene[selectedScenePosition];
            scene[actualCharacterScroll.actualElementPosition()].adquired = true;
            actualCharacterScroll.setUnlocked();
            changeButtonSaveUnlockState();
        }
        else
        {
            popupWindow.SetActive(true);
        }
    }

    public void saveButtonPressed()
    {
        audioSource.PlayOneShot(SoundManager.current.getButtonClip());
        // "Save" means the focused character is owned. Its scene and position go into
        // Game.current, which the game scene reads to spawn it, and the menu loads after 0.3 s.
        if (saveUnlock.text == "Save")
        {
            Game.current.scenePos = selectedScenePosition;
            Game.current.characterPos = actualCharacterScroll.actualElementPosition();

            StartCoroutine(LoadLevelAfterDelay(0.3f, "Mainmenu"));
        }
        else
        {
            unlockCharacter();
        }
    }

    private void addBlockedElements()
    {
        // Index i pairs scroll i with dictionary key i; each unacquired position is handed to that
        // scroll as locked.
        for(int i = 0; i < charactersScroll.Length; i++)
        {
            List<int> blockPositions = new List<int>();
            Scroller characters = charactersScroll[i].GetComponent<Scroller>();
            List<Character> scene = Game.current.charactersScene[i];

            for (int j = 0; j < scene.Count; j++)
            {
                if (scene[j].adquired == false)
                {
                    blockPositions.Add(j);
                }
            }

            characters.setLockeds(blockPositions);
        }

    }

    // Use this for initialization
    void Start () {
        // The scroll and panel must be set before changeButtonSaveUnlockState, which reads
        // actualCharacterScroll and selectedScenePosition.
        conffetiTimer = 0;
        audioSource = transform.GetComponent<AudioSource>();
        coins.text = Game.current.coins.ToString();
        scenesScroll.setPosition(Game.current.scenePos);
        activateCharacterPanel(Game.current.scenePos, Game.current.characterPos);
        changeButtonSaveUnlockState();
        addBlockedElements();
        
    }
	
	// Update is called once per frame
	void Update () {
        // Stops and clears the confetti 2.5 s after it started playing.
        if(confetti.isPlaying)
        {
            conffetiTimer += Time.deltaTime;
            if(conffetiTimer >= 2.5f)
            {
                conffetiTimer = 0;
                confetti.Clear();
                confetti.Stop();
            }
        }

        refreshCharactersScrolls();
        refreshScenesScrolls();

    }

    private void OnApplicationQuit()
    {
        // Writes Game.current to the save file, then deletes every PlayerPrefs key.
        GameSave.save();
        PlayerPrefs.DeleteAll();
    }
}
