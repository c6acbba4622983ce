/*
 * Makes a coin hop in a loop and react to the player. Every 4 s it rises at 5 units/s to height
 * above its starting y, then drops at 7 units/s back to that y, and the wait restarts. When a
 * collider tagged Player enters its trigger, it plays its sound, spawns the explosion prefab one
 * unit above itself and deactivates a quarter second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//Shows the rotating animation and the particle system if the player collides with the coin
public class CoinsAnim : MonoBehaviour {
    
    public float height;
    public GameObject particlesExplosion;    //Generation of different particle systems

    private float startAnim;
    private float startY;
    private bool up, down;
    private AudioSource audioSource;

    private void Awake()
    {
        audioSource = transform.GetComponent<AudioSource>();
    }

    //Hides the coin after the delay
    IEnumerator SetNotActive(float delay)
    {
        yield return new WaitForSeconds(delay);
        this.gameObject.SetActive(false);
    }

    // Use this for initialization
    void Start () {
        startY = this.transform.position.y;
        up = true;
        down = false;
        startAnim = 0;
    }
	
	// Update is called once per frame
	void Update () {

        startAnim += Time.deltaTime;

        // Example with height 2: the climb takes 0.4 s and the fall about 0.29 s. startAnim keeps
        // counting during the hop and resets only when the coin lands.
        if (startAnim >= 4)
        {
            if (up == true)
            {
                transform.position = transform.position + Vector3.up * 5 * Time.deltaTime;

                // The last frame's overshoot is clamped, so every hop peaks exactly at startY +
                // height and lands exactly on startY.
                if (transform.position.y >= startY + height)
                {
                    Vector3 pos = transform.position;
                    pos.y = startY + height;
                    transform.position = pos;
                    down = true;
                    up = false;

                }
            }
            else if (down == true)
            {

                transform.position = transform.position + Vector3.down * 7 * Time.deltaTime;

                if (transform.position.y <= startY)
                {
                    Vector3 pos = transform.position;
                    pos.y = startY;
                    transform.position = pos;
                    down = false;
                    up = true;
                    startAnim = 0;
                }
            }
        }
    }

    //Shows the particle system
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            audioSource.Play();
            GameObject particle = Instantiate(particlesExplosion);
            particle.transform.position = new Vector3(this.transform.position.x, this.transform.position.y + 1, this.transform.position.z);
            // The coin stays active for 0.25 s after the hit before it is deactivated.
            StartCoroutine(SetNotActive(0.25f));
        }
    }
}
