using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Game
{
    /// <summary>
    /// current is set by every constructor call and replaced by GameSave.load, so only the most
    /// recent Game is the live state.
    /// </summary>
    public static Game current;        //The instance of the class 
    public int coins;                  //The number of coins of the user
    public int record;                 //The personal best of the user
    public int characterPos;           //The last position of the character in the character scroll
    public int scenePos;               //The last position of the scene in the scene scroll
    /// <summary>
    /// Keys 0, 1 and 2 match the scene scroll positions. Within each list, a character's index is
    /// its position in that scene's character scroll.
    /// </summary>
    public Dictionary<int, List<Character>> charactersScene;    //All the characters from all the scenes

    //Create instance and launch methods
    public Game()
    {
        current = this;
        // A new game starts on the first scene's first character, which is the free and already
        // acquired one in each scene.
        characterPos = scenePos = 0;
        charactersScene = new Dictionary<int, List<Character>>();
        christmasCharacters();
        aladdinCharacters();
        chinaCharacters();

    }

    //Creates the characters off the christmas scene
    private void christmasCharacters()
    {
        List<Character> christmasCharacters = new List<Character>();
        christmasCharacters.Add(new Character("Elf", "0", true));
        christmasCharacters.Add(new Character("Penguin", "222", false));
        christmasCharacters.Add(new Character("GingerMan", "422", false));

        this.charactersScene.Add(0, christmasCharacters);
    }

    //Creates the characters off the aladdin scene
    private void aladdinCharacters()
    {
        List<Character> aladdinCharacters = new List<Character>();
        aladdinCharacters.Add(new Character("Abu", "0", true));
        aladdinCharacters.Add(new Character("Aladdin", "222", false));
        aladdinCharacters.Add(new Character("Iago", "422", false));

        this.charactersScene.Add(1, aladdinCharacters);
    }

    //Creates the characters off the china scene
    private void chinaCharacters()
    {
        List<Character> chinaCharacters = new List<Character>();
        chinaCharacters.Add(new Character("Cai Shen", "0", true));
        chinaCharacters.Add(new Character("Doll", "222", false));
        chinaCharacters.Add(new Character("Panda", "422", false));

        this.charactersScene.Add(2, chinaCharacters);
    }
}
