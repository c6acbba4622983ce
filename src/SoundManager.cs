using UnityEngine;

public class SoundManager : MonoBehaviour {

    //Current instance of the soundManager
    public static SoundManager current;

    //Clips that will be played in the game
    public AudioClip buttonPressed;


    public AudioClip pop;

    public AudioClip rapids;

    public AudioClip collision;

    public AudioClip[] characters_death;

    private void Start()
    {
        // The static instance is set in Start, so callers running before this object's Start see
        // null.
        current = this;
    }

    //This function gets the audio clip
    public AudioClip getCollisionClip()
    {
        return collision;
    }

    public AudioClip getButtonClip()
    {
        return buttonPressed;
    }

    public AudioClip getPopClip()
    {
        return pop;
    }

    public AudioClip getRapidsDeathClip()
    {
        return rapids;
    }

    public AudioClip getCharacterDeathClip()
    {
        //get the current scene
        int k = Game.current.scenePos * 3;

        //Return the current character from the actual scene
        return characters_death[k + Game.current.characterPos];
    }
}
