/*
 * Drives the main menu. Each button plays a click and loads a scene 0.3 s later, and Play picks
 * the scene from Game.current.scenePos. Start runs the title and menu intro only when the
 * PlayerPrefs key isFirstTime is not 1, then sets that key and creates and saves a Game if loading
 * fails. Because OnApplicationQuit deletes all PlayerPrefs, the intro plays once per launch and is
 * skipped when returning to the menu.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuController : MonoBehaviour
{

    [Tooltip("Script that contains the animation of the title")]
    public TitleBehaviour titleBehaviour;

    [Tooltip("Script that contains the animation of the menu")]
    public MenuFadeIn menuFadeIn;

    [Tooltip("Principal panel")]
    public GameObject mainPanel;

    [Tooltip("Title")]
    public GameObject title;

    private AudioSource audioSource;

    IEnumerator LoadLevelAfterDelay(float delay, string scene)
    {
        // Gives the click clip 0.3 s to play before the scene is replaced.
        yield return new WaitForSeconds(delay);
        Debug.Log(scene);
        SceneManager.LoadScene(scene);
    }

    public void changeToPlay()
    {
        audioSource.PlayOneShot(SoundManager.current.getButtonClip());
        
        // Values other than 0, 1 or 2 match no case, so the button then only plays the click.
        switch (Game.current.scenePos)
        {
            case 0:
                StartCoroutine(LoadLevelAfterDelay(0.3f, "Christmas"));
                break;
            case 1:
                StartCoroutine(LoadLevelAfterDelay(0.3f, "Aladdin"));
                break;
            case 2:
                StartCoroutine(LoadLevelAfterDelay(0.3f, "China"));
                break;
        }  
    }

    public void changeToCharacter()
    {
        audioSource.PlayOneShot(SoundManager.current.getButtonClip());
        StartCoroutine(LoadLevelAfterDelay(0.3f, "CharacterSelection"));                   
    }

    public void changeToHelp()
    {
        audioSource.PlayOneShot(SoundManager.current.getButtonClip());
        StartCoroutine(LoadLevelAfterDelay(0.3f, "Help"));        
    }

    public void changeToCredits()
    {
        audioSource.PlayOneShot(SoundManager.current.getButtonClip());
        StartCoroutine(LoadLevelAfterDelay(0.3f, "Credits"));
    }

    public void closeApplication()
    {
        Application.Quit();
    }

    private void Start()
    {
        audioSource = transform.GetComponent<AudioSource>();
        if (!PlayerPrefs.HasKey("isFirstTime") || PlayerPrefs.GetInt("isFirstTime") != 1)
        {                      
            titleBehaviour.doAnimation();
            menuFadeIn.doAnimation();
            // 4.5 s equals the wait in MenuFadeIn before the menu fades in, so the music starts as
            // the menu appears.
            audioSource.PlayDelayed(4.5f);
            if (!GameSave.load())
            {
                // The constructor sets Game.current, which save writes.
                new Game();
                GameSave.save();
            }
            PlayerPrefs.SetInt("isFirstTime", 1);
        }
        else
        {
            audioSource.Play();
            titleBehaviour.notAnimation();
            menuFadeIn.notAnimation();
        }
    }
    void OnApplicationQuit()
    {
        GameSave.save();
        // This clears every PlayerPrefs key, not only isFirstTime.
        PlayerPrefs.DeleteAll();
    }
}
