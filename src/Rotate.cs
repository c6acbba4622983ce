using UnityEngine;

//This class controls the rotation of the chara
public class Rotate : MonoBehaviour {

    //The time duration that the player will spent rotating
    [Tooltip("The time duration that the player will spent rotating")]
    public float timeMovement;
    //The spent in the rotation
    private float time;

    //If the player is standing or rotating
    private bool rotation;
    //The angle of direction
    private Vector3 endRotation;

    //Determine the angle of in which the object should rotate and change euler angles when given a direction
    private void directionToRotation(string direction)
    {
        //Check the direction the player has to face
        switch (direction)
        {
            case "Up":
                endRotation.y = 0;
                break;
            case "Down":
                endRotation.y = 180;
                break;
            case "Left":
                // Left faces 270 degrees and Right 90 about y, with Up at 0; other strings keep
                // the previous target.
                endRotation.y = 270;
                break;
            case "Right":
                endRotation.y = 90;
                break;
        }
    }

    //Checks is you are rotated enough
    bool rotationFinished()
    {
        // A timeMovement of 0 makes the ratio infinite or NaN; NaN never reaches 1, so the
        // rotation would not finish.
        return time / timeMovement >= 1;
    }

    //At the end of the rotation initilalize booleans and time to 0
    private void restartVariables()
    {
        rotation = false;
        time = 0;
    }

    //This function gives the new angle of rotation every frame
    private void refreshRotation()
    {
        //Increase the time per frame
        time += Time.deltaTime;

        //Rotates the player on the y axis to make the movemnt
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(endRotation), time / timeMovement);
    }

    public void startRotation(string direction)
    {
        //Set rotation to true because you are rotating
        rotation = true;

        //Calculate the euler angles witch will be the angle in which the object will rotate
        directionToRotation(direction);
    }

    // Use this for initialization
    void Start ()
    {
        restartVariables();
    }

    // Update is called once per frame
    void Update () {

        //If the player is rotating, give him the next rotation until the rotation is finished
        if (rotation)
        {
            refreshRotation();

            //If the rotation is finished restart the private variables
            if (rotationFinished())
            {
                //Sets the player in the correct angle
                transform.rotation = Quaternion.Euler(endRotation);
                //Restart the function
                restartVariables();
            }
        }
    }
}
