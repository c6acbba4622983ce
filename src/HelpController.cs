using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

//Controller help scene (show the rules of the game)
public class HelpController : MonoBehaviour {

    [Tooltip("Panel that contains the controls")]
    public GameObject controlsPanel;                     //Panel that contains the controls

    [Tooltip("Panel that contains the objectives")]
    public GameObject objectivePanel;                    //Panel that contains the objectives

    [Tooltip("Panel that contains the types of grounds")]
    public GameObject typeOfGroundPanel;                 //Panel that contains the types of grounds

    [Tooltip("Panel that contains the static elements")]
    public GameObject staticElementsPanel;               //Panel that contains the static elements

    [Tooltip("Panel that contains the dynamic elements")]
    public GameObject dynamicElementsPanel;              //Panel that contains the dynamic elements

    [Tooltip("Panel that contains the points")]
    public GameObject pointsPanel;                       //Panel that contains the points

    [Tooltip("Panel that contains the scenes")]
    public GameObject scenesPanel;                       //Panel that contains the scenes

    /// <summary>
    /// actualPanel starts as the controls panel, so the other panels are expected to start inactive
    /// in the scene.
    /// </summary>
    private GameObject actualPanel;
    private AudioSource audioSource;

    //Load the level
    IEnumerator LoadLevelAfterDelay(float delay, string scene)
    {
        yield return new WaitForSeconds(delay);
        SceneManager.LoadScene(scene);
    }

    //Changes the current panel
    public void changeToControls()
    {
        audioSource.PlayOneShot(SoundManager.current.getButtonClip());
        // Each switch hides the current panel before showing the chosen one, so exactly one panel
        // is visible at a time.
        actualPanel.SetActive(false);
        actualPanel = controlsPanel;
        actualPanel.SetActive(true);
    }

    //Changes the current panel
    public void changeToObjectives()
    {
        audioSource.PlayOneShot(SoundManager.current.getButtonClip());
        actualPanel.SetActive(false);
        actualPanel = objectivePanel;
        actualPanel.SetActive(true);
    }

    //Changes the current panel
    public void changeToTypeOfGrounds()
    {
        audioSource.PlayOneShot(SoundManager.current.getButtonClip());
        actualPanel.SetActive(false);
        actualPanel = typeOfGroundPanel;
        actualPanel.SetActive(true);
    }

    //Changes the current panel
    public void changeToStaticElements()
    {
        audioSource.PlayOneShot(SoundManager.current.getButtonClip());
        actualPanel.SetActive(false);
        actualPanel = staticElementsPanel;
        actualPanel.SetActive(true);
    }

    //Changes the current panel
    public void changeToDynamicElements()
    {
        audioSource.PlayOneShot(SoundManager.current.getButtonClip());
        actualPanel.SetActive(false);
        actualPanel = dynamicElementsPanel;
        actualPanel.SetActive(true);
    }

    //Changes the current panel
    public void changeToPoints()
    {
        audioSource.PlayOneShot(SoundManager.current.getButtonClip());
        actualPanel.SetActive(false);
        actualPanel = pointsPanel;
        actualPanel.SetActive(true);
    }

    //Changes the current panel
    public void changeToScenes()
    {
        audioSource.PlayOneShot(SoundManager.current.getButtonClip());
        actualPanel.SetActive(false);
        actualPanel = scenesPanel;
        actualPanel.SetActive(true);
    }

    public void changeToMenu()
    {
        audioSource.PlayOneShot(SoundManager.current.getButtonClip());
        StartCoroutine(LoadLevelAfterDelay(0.3f, "MainMenu"));
    }

    // Use this for initialization
    void Start () {
        audioSource = transform.GetComponent<AudioSource>();
        // Switching before Start runs would hit a null actualPanel.
        this.actualPanel = controlsPanel;
    }

    private void OnApplicationQuit()
    {
        GameSave.save();
        // Quitting from the help screen saves progress to disk like every other scene, then clears
        // PlayerPrefs.
        PlayerPrefs.DeleteAll();
    }
}
