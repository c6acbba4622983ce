using UnityEngine;

public class ObjectsMovement : MonoBehaviour {

    //limits the object can reach
    private int LEFT_LIMIT = -50;
    private int RIGHT_LIMIT = 50;

    //set's the speed and the direction
    private bool goesLeft;
    private float speed;

    //indicates if the player is in the gameObject
    private bool playerInObject;
    //indicates where is the object in the hierarchy
    private GameObject carToDetach;

    //at first the direction is set, and the player indicators are also initialized
    void Start () {

        carToDetach = null;
        // A start position exactly at x = 0 moves right; anything positive moves left until
        // setDirection overrides it.
        goesLeft = this.gameObject.transform.position.x > 0;
        playerInObject = false;
	}
	
    //at each update, the object is moved thanks to its speed and direcion
	void Update () {

        //Auxiliar variable where it's saved the object's position
        Vector3 actualPosition = this.gameObject.transform.position;

        //according to the direction, the object will be moved to the left or the right
        if (goesLeft)
        {
            moveObject(actualPosition, (-speed));
        }
        else
        {
            moveObject(actualPosition, speed);
        }
    }

    //moves the object
    void moveObject(Vector3 actualPosition, float currentSpeed)
    {
        //it's possible to do these displacements, thanks to the delta time
        if (currentSpeed < 0)
        {
            // For negative speed, subtracting Vector3.left times speed moves toward -x, e.g. speed
            // -3 over 0.02 s moves x by -0.06.
            transform.position -= Vector3.left * currentSpeed * Time.deltaTime;
        }
        else
        {
            transform.position += Vector3.right * currentSpeed * Time.deltaTime;
        }

        //when we move the position, we check if the position is out of the map
        //if it is, the object will be destroyed, and if there is a player on it, it will be detached
        if (actualPosition.x < LEFT_LIMIT || actualPosition.x > RIGHT_LIMIT)
        {
            if(this.gameObject == carToDetach)
            {
                // Only the last child is detached; it is assumed to be the player who rode on this
                // object.
                int position = carToDetach.transform.childCount - 1;
                if(position >= 0)
                {
                    Transform child = carToDetach.transform.GetChild(position);

                    // Unparenting before Destroy keeps the rider alive when the object is removed,
                    // since children are destroyed with their parent.
                    child.parent = null;
                    playerInObject = false;
                }
            }

            Destroy(this.gameObject);
        }
    }

    //get's the actual direction of the object
    public bool objectGoesLeft()
    {
        return goesLeft;
    }

    //get's the actual speed of the object
    public float getSpeed()
    {
        // Callers get a signed velocity: negative when moving left, which the player uses to
        // predict where a platform will land.
        if (goesLeft)
        {
            return (-speed);
        }
        return speed;
    }

    //set's the speed of the object
    public void setSpeed(float speed)
    {
        this.speed = speed;
    }

    //set's the direction of the object
    public void setDirection(bool direction)
    {
        this.goesLeft = direction;
    }

    //when a player arrives to the gameObject, it will detect him, using a box trigger
    void OnTriggerEnter(Collider other)
    {
        //if it's a player, we store the object that has the player, and let the script knows
        //that there is a player in it
        if (other.tag == "Player")
        {
            carToDetach = this.gameObject;
            playerInObject = true;
        }
    }

    //when the player leave the object, we check if it's a player who left the area thanks
    //to the tag, and also if there is another player on it
    void OnTriggerExit(Collider other)
    {
        //if the object that left it's a player, he isn't on it any more, so we delete
        //the object, because there is no player in it
        if (other.tag == "Player")
        {
            playerInObject = false;
            carToDetach = null;
        }
    }
}
