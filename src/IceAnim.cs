/*
 * Makes an ice block sink and rise again when a living player touches it. OnTriggerEnter plays the
 * sound and starts the sinking phase. Update then lerps the block down to yMinPosition over about
 * timeAnim seconds, resets time and lerps it back up to the height recorded by restartVariables.
 * It calls restartVariables again at the top, which returns the block to idle.
 */
using UnityEngine;

public class IceAnim : MonoBehaviour
{
    [Tooltip("The time that the ice will spent animating")]
    public float timeAnim;   
    private float time;
    private bool increase;
    private bool decrease;
    private GameObject player;
    private AudioSource audioSource;

    private float yMaxPosition;
    public float yMinPosition; 

    private bool animFinished()
    {
        // A phase ends once its elapsed time reaches timeAnim; with timeAnim 0.5 each phase lasts
        // about half a second.
        return time / timeAnim >= 1;
    }

    private void refreshPosition(float positionY)
    {
        time += Time.deltaTime;
        // Lerping from the current position with a growing fraction eases the move, and it lands
        // exactly on the target once the fraction reaches 1.
        transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, positionY, transform.position.z), time / timeAnim);
    }

    private void restartVariables()
    {
        // Records the resting height here, so the rise returns to where the block stood while
        // idle.
        yMaxPosition = transform.position.y;
        increase = false;
        decrease = false;
        player = null;
        time = 0;
    }

    private void Start()
    {
        restartVariables();
        audioSource = transform.GetComponent<AudioSource>();
    }

    private void Update()
    {
        if (decrease)
        {
            refreshPosition(yMinPosition);
            if (animFinished())
            {
                decrease = false;
                increase = true;
                time = 0;
            }
        }
        else if (increase)
        {
            refreshPosition(yMaxPosition);
            if (animFinished())
            {
                restartVariables();
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && other.GetComponent<PlayerController>().isAlive())
        {
            if (audioSource != null)
            {
                audioSource.Play();
            }
            player = other.gameObject;
            decrease = true;
            increase = false;
        }
    }
}
