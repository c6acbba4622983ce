using UnityEngine;

//Make the heart breath
public class Breath : MonoBehaviour {

    [Tooltip("The time that the player will spent breathing")]
    public float timeBreath;
    [Tooltip("The maximum scale that the player will have exhaling")]
    public Vector3 maxExhale;
    [Tooltip("The maximum scale that the player will have inhaling")]
    public Vector3 maxInhale;

    /// <summary>
    /// time counts seconds since the current half-breath began and is reset to zero at each switch
    /// between exhaling and inhaling.
    /// </summary>
    private float time;
    private bool inspire, exhale;

    //Returns if the breath has finished
    private bool breathFinished()
    {
        return (time/timeBreath >= 1);
    }

    //Changes the scale of the character
    private void refreshScale(Vector3 endScale)
    {
        time += Time.deltaTime;
        // The lerp starts from the current scale, so it eases in faster than linear, and it
        // reaches endScale exactly once time reaches timeBreath.
        transform.localScale = Vector3.Lerp(transform.localScale, endScale, time / timeBreath);
    }

    //Changes the breath's state
    private void restartVariables()
    {
        inspire = false;
        exhale = false;
        time = 0;
    }

    private void changeState()
    {
        // Flipping both flags swaps exhale and inhale. This holds only while exactly one of them
        // is true, which is the state startBreath creates.
        inspire = !inspire;
        exhale = !exhale;
        time = 0;
    }

    //Stops the breath
    public void stopBreath()
    {
        restartVariables();
    }

    public void startBreath()
    {
        // Every breath starts with the exhale phase, also when it's called while inhaling.
        exhale = true;
        inspire = false;
    }

    private void Awake()
    {
        restartVariables();
    }

    // Update is called once per frame
    void Update () {

		if(exhale)
        {
            refreshScale(maxExhale);

            if(breathFinished())
            {
                transform.localScale = maxExhale;
                changeState();
            }
        }
        else if(inspire)
        {
            refreshScale(maxInhale);

            if (breathFinished())
            {
                transform.localScale = maxInhale;
                changeState();
            }
        }

    }
}
