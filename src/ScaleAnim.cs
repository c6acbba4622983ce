using UnityEngine;

public class ScaleAnim : MonoBehaviour {

    //The time that the player will spent bending
    [Tooltip("The time that the player will spent bending")]
    public float timeAnim;
    //The spent in the animation
    private float time;

    //Boolean indicating if the player is bending to stand or standing to bend
    private bool decrease;
    private bool increase;

    //The minimum scale that the object can have.
    [Tooltip("The minimum scale that the object can have")]
    public Vector3 minScale;
    //The maximum scale that the object can have.
    [Tooltip("The maximum scale that the object can have")]
    public Vector3 maxScale;

    //Checks about if the animation is finished
    private bool animFinished()
    {
        // timeAnim must be above 0; with 0 the ratio is infinite or NaN and a NaN never ends the
        // animation.
        return time / timeAnim >= 1;
    }

    //This function gives the new scale for the smoth movement
    private void refreshScale(Vector3 endScale)
    {
        //Increase the time per frame
        time += Time.deltaTime;

        //Lerps the player's scale to the actual scale to do the movemnt
        transform.localScale = Vector3.Lerp(transform.localScale, endScale, time / timeAnim);
    }

    //At the end of the animation initilalize booleans and time to 0
    private void restartVariables()
    {
        decrease = false;
        increase = false;
        time = 0;
    }

    //If the animation is playing
    public bool isActive()
    {
        // PlayerController only starts a bend while this is false, so a bend never cuts off a
        // running scale animation.
        return decrease || increase;
    }

    //To play the decreasing scale animation
    public void startDecrease()
    {
        // Starting one direction cancels the other and restarts the timer, so the newest request
        // always wins.
        decrease = true;
        increase = false;
        time = 0;

    }

    //To play the increasing scale animation
    public void startIncrease()
    {
        increase = true;
        decrease = false;
        time = 0;
    }

    //To stop the scale animation
    public void stopAnim()
    {
        restartVariables();
    }

    // Use this for initialization
    void Start () {

        restartVariables();
    }
	
	// Update is called once per frame.
	void Update () {

        //If the animation is to decrease scale
        //         <- _     For example -> <- _
        if (decrease)
        {
            //Create a smoth movement
            refreshScale(minScale);

            //If the player finished stopped, convert to standby animation
            if (animFinished())
            {
                //Sets the player in the correct scale
                transform.localScale = minScale;
                //Restart the function
                restartVariables();
            }
        }

        //If the animation is to increase scale
        // -->  _                     _ -->
        else if (increase)
        {
            //Create a smoth movement
            refreshScale(maxScale);

            //If the player finished stopped, convert to standby animation
            if (animFinished())
            {
                //Sets the player in the correct scale
                transform.localScale = maxScale;
                //Restart the function
                restartVariables();
            }
        }
    }
}
