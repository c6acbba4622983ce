using UnityEngine;

public class PlaySoundRandomly : MonoBehaviour {

    //Sound.
    private AudioSource audioSource;
    //Time interval between sounds.
    private float timeBetweenSounds;
    //Current time.
    private float currentTime;

	// Use this for initialization
	void Start () {

        //Get the audioSource of the object.
        audioSource = GetComponent<AudioSource>();

        //Set up time between sounds.
        timeBetweenSounds = 3.0f;
        currentTime = 0.0f;
	}
	
	// Update is called once per frame
	void Update () {

        currentTime += Time.deltaTime;

        //Every interval play the sounds.
        if (currentTime >= timeBetweenSounds && !audioSource.isPlaying)
        {
            currentTime = 0.0f;

            //Get a random number between 1 and 5
            int num = Random.Range(1, 6);

            // Range(1, 6) gives 1..5, and only 2 or 4 play, so a due sound has a two in five
            // chance; the timer resets either way.
            if (num % 2 == 0)
            {
                //Start playing the sound.
                audioSource.Play();
            }
        }
	}
}
