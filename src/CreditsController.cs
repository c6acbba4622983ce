using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

//Controls the credits
public class CreditsController : MonoBehaviour
{
    private float currenTime;

    //Load the level
    IEnumerator LoadLevelAfterDelay(float delay, string scene)
    {
        yield return new WaitForSeconds(delay);
        SceneManager.LoadScene(scene);
    }

    // Use this for initialization
    void Start()
    {
        currenTime = 0;
    }

    // Update is called once per frame
    void Update()
    {
        //It actualice the timer
        currenTime += Time.deltaTime;

        //After approximately 42 seconds it goes back to the main menu
        if (currenTime >= 42)
        {
            StartCoroutine(LoadLevelAfterDelay(0.3f, "MainMenu"));
            //the timer starts again, so the menu is loaded only once
            currenTime = 0;
        }

    }

    private void OnApplicationQuit()
    {
        GameSave.save();
        PlayerPrefs.DeleteAll();
    }
}
