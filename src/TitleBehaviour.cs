/*
 * Once doAnimation is called, Update moves the title to the origin over timeMovement seconds and
 * holds it there for 2.5 seconds. It then plays the AudioSource and moves the title up to y 2.5.
 * Flags select the phase, and timeTitleMiddle set to -1 marks the wait as done.
 */
using UnityEngine;

public class TitleBehaviour : MonoBehaviour {

    [Tooltip("Time of animation")]
    public float timeMovement;

    private float currentTime;
    private float timeTitleMiddle;

    private bool goToCenter;
    private bool goToUp;
    private bool animate;

    private AudioSource audioSource;

    public void doAnimation()
    {
        audioSource = transform.GetComponent<AudioSource>();
        animate = true;
        timeTitleMiddle = 0f;
        currentTime = 0f;
        goToCenter = true;
        goToUp = false;
    }

    public void notAnimation()
    {
        transform.position = Vector3.up * 2.5f;
    }

    private bool titleNearToEnd()
    {
        return (currentTime / timeMovement >= 1.0f);
    }

    private void moveToCenter()
    {
        // Each frame lerps from the current position with t = currentTime / timeMovement, so the
        // steps grow over time. With timeMovement 1 and 0.5 seconds gone, the title covers half
        // the remaining distance. The snap that follows lands it exactly on the target.
        transform.position = Vector3.Lerp(transform.position, Vector3.zero, currentTime / timeMovement);

        if (titleNearToEnd())
        {
            goToCenter = false;
            transform.position = Vector3.zero;
        }
    }

    private void moveToUp()
    {
        transform.position = Vector3.Lerp(transform.position, Vector3.up * 2.5f, currentTime / timeMovement);

        if (titleNearToEnd())
        {
            // goToUp stays true after arrival, so later frames keep snapping to this spot.
            transform.position = Vector3.up * 2.5f;
        }
    }

    private void waitInCenter()
    {
        if (timeTitleMiddle >= 2.5)
        {
            goToUp = true;
            timeTitleMiddle = -1;
            currentTime = 0;
            audioSource.Play();
        }
        timeTitleMiddle += Time.deltaTime;
    }

    void Update()
    {
        if (animate)
        {
            currentTime += Time.deltaTime;

            if (goToCenter)
            {
                moveToCenter();
            }
            else if (goToUp)
            {
                moveToUp();
            }
            else if (timeTitleMiddle != -1)
            {
                waitInCenter();
            }
        }
    }
}
