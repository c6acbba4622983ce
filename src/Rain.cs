using UnityEngine;

public class Rain : MonoBehaviour {

    //public attributes
    //new color in the day
    public Color clearSky;
    //The actual light of the scene
    public Light light;

    //The second light, the light of the lightning
    public Light lightningLight;

    //The duration of the rain.
    public float timeDurationRain;

    //The Transition time between the clear and the dark sky.
    public float timeDurationToDark;

    //The particle system of the rain.
    public ParticleSystem rain;

    //the choice to determine if it will rain
    private int mustRain;
    //the time necesary to change the color of the sky to dark
    private float timeToDark;
    //the time spent with the sky in dark
    private float timeInDark;
    //the time necesary to change the color of the sky to clear
    private float timeToClear;

    //indicate if the sky will change to dark
    private bool goToDark;
    //indicate if the sky is dark
    private bool dark;
    //indicate if the sky will change to clear
    private bool goToClear;

    //the minimum time to begin to count a lightning appears
    private float minTime;
    //Minimum probability to start a lightning.
    private float threshHold;
    //The last time the scene was being check to do a lightning.
    private float lastTime;
    //Auxiliar time to check the lightnings.
    private float lightningTime;
    //auxiliar time to check to start raining again, only when the sky is clear, and check
    //if the rain has happened before
    private float timeRandomRain;

    //the audio that will be played when a lightning appears
    private AudioSource thunder;

    //Use this for initialization
    void Start () {
        // The sky cycle runs clear -> goToDark -> dark -> goToClear -> clear, with exactly one
        // step active per frame in Update.
        timeToDark = timeInDark = timeToClear = timeRandomRain = 0f;
        goToDark = goToClear = dark = false;

        thunder = lightningLight.transform.gameObject.GetComponent<AudioSource>();

        //threshhold
        minTime = 5f;
        threshHold = 0.5f;
        lightningTime = 0f;
        lastTime = 0f;
    }

    //this function do all the process when the sky change to dark
    private void goDark()
    {
        //we increment the time to know how much time it takes transforming the sky to dark
        timeToDark += Time.deltaTime;

        //and we make the transformation
        light.color = Color.Lerp(light.color, Color.black, timeToDark / timeDurationToDark);

        //when it's completelly dark, we indicate that we will make dark in the next state
        if(light.color == Color.black)
        {
            goToDark = false;
            dark = true;

            //we activate the rain particle
            rain.transform.gameObject.SetActive(true);

            //with this funcion we are avoiding problems with the lights of the rain
            rain.Clear();
            //this function play the particle system, actived before
            rain.Play();

            //we initialize the time
            timeToDark = 0f;
        }
    }
    private void goClear()
    {
        //we increment the time to know how much time it takes transforming the sky to clear
        timeToClear += Time.deltaTime;

        //and we make the transformation
        light.color = Color.Lerp(light.color, clearSky, timeToClear / timeDurationToDark);

        //and when reach the var for color clear, we initialize all the var
        if (light.color == clearSky)
        {
            restartVariables();
        }
    }

    //this function waits until random rain is possible
    private void shouldBeRain()
    {
        //we increment the auxiliar variable that control when it can rain
        timeRandomRain += Time.deltaTime;

        //if it can rain we get a randomnumber between 1 and 5, it can be any of these numbers, getting
        //only 1 rain will happen if the 1 number is the choice
        if (!goToDark && !goToClear && !dark && timeRandomRain >= 10)
        {
            //every time that the game will try to rain we initialize the value
            timeRandomRain = 0f;

            //generate the number
            mustRain = Random.Range(1, 6);

            //if the number is 1, it can rain
            if(mustRain == 1)
            {
                //this mean we will go dark
                goToDark = true;
            }
        }
    }

    //when the sky is in complete dark, we check if it has being enough time to make the sky
    //clear again
    private void inDarkness()
    {
        timeInDark += Time.deltaTime;

        //if has passed enough time we do the following things
        if (timeInDark >= timeDurationRain)
        {

            //we deactivate the particles system and put out a lightning that is still lit
            rain.transform.gameObject.SetActive(false);
            lightningLight.enabled = false;

            dark = false;
            goToClear = true;
        }
    }

    //this function controls and creates the lightning animation
    private void lightning()
    {
        //This checks if the lightning is dissabled
        if (!lightningLight.enabled)
        {
            //This checks if the min amount of time to make a random lightning has passed
            if (Time.time - lastTime > minTime)
            {
                //This checks if the probability for making a lightning has passed
                if (Random.value > threshHold)
                {
                    //This activates the lightning and plays the sound
                    lightningLight.enabled = true;
                    thunder.Play();
                    //Starts making the lightning animation
                    lightningTime = 0f;
                }
                //Updates the last time the scene was checked
                lastTime = Time.time;
            }
        }
        //Else if the lighning is activated then count how much time has passed in lightning
        else
        {
            //Increases the animation time
            lightningTime += Time.deltaTime;
            //Checked if the amation time has ended
            if (lightningTime >= 0.1f)
            {
                //If so the lightning is disable
                lightningLight.enabled = false;
            }
        }
    }

    //this function make all var initalize for the next iteration after doing the clear sky
    private void restartVariables()
    {
        timeToDark = timeInDark = timeToClear = timeRandomRain = 0f;
        goToDark = false;
        goToClear = false;
        dark = false;

        // lastTime is reset to 0 while Time.time keeps growing, so the first lightning check of
        // the next storm can happen immediately.
        minTime = 5f;
        threshHold = 0.5f;
        lightningTime = 0f;
        lastTime = 0f;
    }

    // Update is called once per frame
    void Update () {

        //if it should going to dark, we call the function below
        if (goToDark)
        {
            goDark();
        }

        //if it let's to rain, we check the lightning only
        else if (dark)
        {
            lightning();
            inDarkness();

        }
        //if it should going to clear, we call the function below
        else if (goToClear)
        {
            goClear();
        }
        //otherwise we have the function that control if it should rain
        else
        {
            shouldBeRain();
        }
    }
}
