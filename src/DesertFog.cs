using UnityEngine;

//Generates a random fog in the desert level
public class DesertFog : MonoBehaviour
{
    
    public ParticleSystem fog;
    public float durationFog;    //Duration of the fog

    private bool makeFog;
    private float timeInFog;
    private float timeRandomFog;

    // Use this for initialization
    void Start()
    {
        makeFog = false;
        timeRandomFog = timeInFog = 0f;
    }

    //The fog should be done?
    private void shouldBeFog()
    {
        timeRandomFog += Time.deltaTime;

        //This condition occurs every 10 seconds
        if (timeRandomFog >= 10)
        {
            timeRandomFog = 0;

            //1 to 5 if it is 1 the fog occurs
            if (Random.Range(1, 6) == 1)
            {
                makeFog = true;

                fog.transform.gameObject.SetActive(true);

                fog.Clear();
                fog.Play();
            }
        }
    }

    //Time of fog during scene
    private void inFog()
    {
        timeInFog += Time.deltaTime;

        // The fog object is hidden after durationFog seconds, and the 10-second roll cycle then
        // starts again from zero.
        if (timeInFog >= durationFog)
        {
            fog.transform.gameObject.SetActive(false);
            restartVariables();
        }

    }

    //Restart the variables
    private void restartVariables()
    {
        makeFog = false;
        timeRandomFog = timeInFog = 0f;
    }


    // Update is called once per frame
    void Update()
    {
        if (makeFog)
        {
            inFog();
        }
        else
        {
            shouldBeFog();
        }
    }

}
