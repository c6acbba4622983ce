using UnityEngine;

public class PlayerController : MonoBehaviour {

    //jumps indicator
    private MoveJump movejump;
    //player rotation animation indicator
    private Rotate rotate;
    //player bending animation indicator
    private ScaleAnim scaleAnim;
    //player breath animation indicator
    private Breath breath;

    //Number of coins collected by the player.
    private int coinsCollected;
    //the current score of the player
    private int score;
    //indicates if the player is on the ground
    private bool inGround;
    //indicates if the player is in a platform
    private bool inPlatform;
    //indicates if the player is alive
    private bool alive;
    //the current height of the player
    private float yPos;

    //player audio controller
    private AudioSource audioSource;

    //Death particles.
    public GameObject deathParticles;

    //this function detect if the player will collide with an obstacle, using a raycast in
    //the actual direction of the player
    bool playerWillCollide (Vector3 direction)
    {
        //var where is saved the position that is checked by the raycast
        RaycastHit hit;
        //the ray will start at the center of the character, selecting the correct height
        Vector3 center = this.transform.position;
        // Rays start at height 1 so they hit obstacle bodies rather than the ground plane.
        center.y = 1;

        //in case we have detect something, we check if this ray has collide with an
        //obstacle, and so it will return true, else will return false
        if (Physics.Raycast(center, direction, out hit, 4))
        {
            return hit.collider.gameObject.tag == "Obstacle";
        }

        //this means it didn't find anything or it didn't collide with an obstacle
        return false;
    }

    //this function get's the correct direction depending of the key pressed,so it will know
    //where it has to move
    Vector3 getDirection(string key)
    {
        if (key == "Up")
        {
            return Vector3.forward;
        }
        else if (key == "Down")
        {
            return Vector3.back;
        }
        else if (key == "Left")
        {
            return Vector3.left;
        }
        else if (key == "Right")
        {
            return Vector3.right;
        }
        // An unknown key gives a zero direction; a raycast with a zero direction hits nothing, so
        // it never blocks.
        return Vector3.zero;
    }

    //this function look's for platforms, it will get the the platform if it has collide,
    //so we can know info about it
    GameObject lookForPlatforms(Vector3 center)
    {
        //var that save the platform if there is one
        Collider[] platform = Physics.OverlapSphere(center, 2f);

        //if we have detected more than one object, we only look for the platform
        for(int i = 0; i < platform.Length; i++)
        {
            if(platform[i].tag == "Platform")
            {
                return platform[i].gameObject;
            }
        }
        return null;
    }

    //this function calculate the middle position between the actual position and the end,
    //using just the X axis, and it do it in the forward or back direction
    Vector3 calculateMiddlePositionUp(Vector3 posPlatform)
    {
        Vector3 middlePos;
        //if the platform is in the left we do a substraction, because right is decremental
        if (posPlatform.x < this.transform.position.x)
        {
            // The midpoint is halfway along x, e.g. from x 4 to a platform at 10 gives 7; y is
            // raised by 2 and z advanced by 2 for the arc.
            middlePos.x = this.transform.position.x - Mathf.Abs((posPlatform.x - this.transform.position.x) / 2);
        }
        else
        {
            middlePos.x = this.transform.position.x + Mathf.Abs((posPlatform.x - this.transform.position.x) / 2);
        }

        //The normal height in the middle, plus the one that we add for the Y axis look
        middlePos.y = this.transform.position.y + 2;
        //we move forward in the Z axis achieving a parabolic movement
        middlePos.z = this.transform.position.z + 2;
        
        return middlePos;
    }

    //this function determine if we can move in the forward direction to a platform,
    //if it can, it will move it in that platform
    bool platformUp()
    {
        //var where we will store the end position
        Vector3 endPos = Vector3.zero;
        //var where we save the info about the object that we find
        GameObject platform;
        //the center will be forwards in the Z axis and half Y axis
        Vector3 center = this.transform.position;
        center.y = 0.5f;
        // The probe is one hop (4 units) ahead at height 0.5, where platforms sit on the water.
        center.z += 4;
        //call the function that look's for platforms in the center position
        platform = lookForPlatforms(center);

        //this means that it's a moving platform
        if(platform != null && platform.name != "nenufar(Clone)")
        {
            //Auxiliar variable that stores the X position
            float posX;
            //we predict where the platform will be using its position and speed
            posX = platform.transform.position.x + platform.GetComponent<ObjectsMovement>().getSpeed()*0.25f;
            //save the right X position to move in that platform
            endPos.x = posX;
            //maintain the height and the Z position
            endPos.y = 0.85f;
            // Moving platforms land at height 0.85 on the player's lane; the lily pad instead
            // lands on its own x and z at height 0.75.
            endPos.z = this.transform.position.z + 4;

            //calculate the position if the platform is moving
            Vector3 interPos = calculateMiddlePositionUp(endPos);
            //move the player from his position until the end position, passing by the
            //intermediate position, doing a parabol movement
            movejump.startMoveJumpPlatforms(endPos,interPos);
            //return true to know that the player has moved
            return true;
        }
        //it's a static platform
        else if(platform != null && platform.name == "nenufar(Clone)")
        {
            endPos.x = platform.transform.position.x;
            endPos.y = 0.75f;
            endPos.z = platform.transform.position.z;

            Vector3 interPos = calculateMiddlePositionUp(endPos);
            movejump.startMoveJumpPlatforms(endPos, interPos);
            return true;
        }
        return false;
    }

    //this function calculate the middle position between the actual position and the end,
    //using just the X axis, and it do it in the forward or back direction
    Vector3 calculateMiddlePositionDown(Vector3 posPlatform)
    {
        Vector3 middlePos;
        //if the platform is in the left we do a substraction, because right is decremental
        if (posPlatform.x < this.transform.position.x)
        {
            middlePos.x = this.transform.position.x - Mathf.Abs((posPlatform.x - this.transform.position.x) / 2);
        }
        else
        {
            middlePos.x = this.transform.position.x + Mathf.Abs((posPlatform.x - this.transform.position.x) / 2);
        }

        //The normal height in the middle, plus the one that we add for the Y axis look
        middlePos.y = this.transform.position.y + 2;
        //we move back in the Z axis achieving a parabolic movement
        middlePos.z = this.transform.position.z - 2;

        return middlePos;
    }

    //this function determine if we can move in the back direction to a platform,
    //if it can, it will move it in that platform
    bool platformDown()
    {
        //var where we will store the end position
        Vector3 endPos = Vector3.zero;
        //var where we save the info about the object that we find
        GameObject platform;
        //the center will be backwards in the Z axis and half Y axis
        Vector3 center = this.transform.position;
        center.y = 0.5f;
        center.z -= 4;
        //call the function that look's for platforms in the center position
        platform = lookForPlatforms(center);

        //this means that it's a moving platform
        if (platform != null && platform.name != "nenufar(Clone)")
        {
            //Auxiliar variable that stores the X position
            float posX;
            //we predict where the platform will be using its position and speed
            posX = platform.transform.position.x + platform.GetComponent<ObjectsMovement>().getSpeed() * 0.25f;
            //save the right X position to move in that platform
            endPos.x = posX;
            //maintain the height and the Z position
            endPos.y = 0.85f;
            // The backward case mirrors platformUp with z offsets of -4 for the landing and -2 for
            // the arc midpoint.
            endPos.z = this.transform.position.z - 4;

            //calculate the position if the platform is moving
            Vector3 interPos = calculateMiddlePositionDown(endPos);
            //move the player from his position until the end position, passing by the
            //intermediate position, doing a parabol movement
            movejump.startMoveJumpPlatforms(endPos, interPos);
            //return true to know that the player has moved
            return true;
        }
        //it's a static platform
        else if (platform != null && platform.name == "nenufar(Clone)")
        {
            endPos.x = platform.transform.position.x;
            endPos.y = 0.75f;
            endPos.z = platform.transform.position.z;

            Vector3 interPos = calculateMiddlePositionDown(endPos);
            movejump.startMoveJumpPlatforms(endPos, interPos);
            return true;
        }
        return false;
    }

    //this function calculate the middle position between the actual position and the end,
    //using just the X axis, and it do it in the left or right direction
    Vector3 calculateMiddlePositionSide(Vector3 posPlatform)
    {
        Vector3 middlePos;
        //if the platform is in the left we do a substraction, because right is decremental
        if (posPlatform.x <= this.transform.position.x)
        {
            middlePos.x = this.transform.position.x - Mathf.Abs((posPlatform.x - this.transform.position.x) / 2);
        }
        else
        {
            middlePos.x = this.transform.position.x + Mathf.Abs((posPlatform.x - this.transform.position.x) / 2);
        }

        //The normal height in the middle, plus the one that we add for the Y axis look
        middlePos.y = this.transform.position.y + 2;
        //we keep the Z position
        middlePos.z = this.transform.position.z;

        return middlePos;
    }

    //this function determine if we can move in the left direction to a platform,
    //if it can, it will move it in that platform
    bool platformLeft()
    {
        //var where we will store the end position
        Vector3 endPos = Vector3.zero;
        //var where we save the info about the object that we find
        GameObject platform;
        //the center will be to the left in the X axis and half Y axis
        Vector3 center = this.transform.position;
        center.y = 0.5f;
        // The probe sits one hop to the left; sideways hops keep the player's z.
        center.x -= 4;
        //call the function that look's for platforms in the center position
        platform = lookForPlatforms(center);

        //this means that it's a moving platform
        if (platform != null && platform.name != "nenufar(Clone)")
        {
            //Auxiliar variable that stores the X position
            float posX;
            //we predict where the platform will be using its position and speed
            posX = platform.transform.position.x + platform.GetComponent<ObjectsMovement>().getSpeed() * 0.25f;
            //save the right X position to move in that platform
            endPos.x = posX;
            //maintain the height and the Z position
            endPos.y = 0.85f;
            endPos.z = this.transform.position.z;

            //calculate the position if the platform is moving
            Vector3 interPos = calculateMiddlePositionSide(endPos);
            //move the player from his position until the end position, passing by the
            //intermediate position, doing a parabol movement
            movejump.startMoveJumpPlatforms(endPos, interPos);
            //return true to know that the player has moved
            return true;
        }
        //it's a static platform
        else if (platform != null && platform.name == "nenufar(Clone)")
        {
            endPos.x = platform.transform.position.x;
            endPos.y = 0.75f;
            endPos.z = platform.transform.position.z;

            Vector3 interPos = calculateMiddlePositionSide(endPos);
            movejump.startMoveJumpPlatforms(endPos, interPos);
            return true;
        }
        return false;
    }

    //this function determine if we can move in the right direction to a platform,
    //if it can, it will move it in that platform
    bool platformRight()
    {
        //var where we will store the end position
        Vector3 endPos = Vector3.zero;
        //var where we save the info about the object that we find
        GameObject platform;
        //the center will be to the right in the X axis and half Y axis
        Vector3 center = this.transform.position;
        center.y = 0.5f;
        center.x += 4;
        //call the function that look's for platforms in the center position
        platform = lookForPlatforms(center);

        //this means that it's a moving platform
        if (platform != null && platform.name != "nenufar(Clone)")
        {
            //Auxiliar variable that stores the X position
            float posX;
            //we predict where the platform will be using its position and speed
            posX = platform.transform.position.x + platform.GetComponent<ObjectsMovement>().getSpeed() * 0.25f;
            //save the right X position to move in that platform
            endPos.x = posX;
            //maintain the height and the Z position
            endPos.y = 0.85f;
            endPos.z = this.transform.position.z;

            //calculate the position if the platform is moving
            Vector3 interPos = calculateMiddlePositionSide(endPos);
            //move the player from his position until the end position, passing by the
            //intermediate position, doing a parabol movement
            movejump.startMoveJumpPlatforms(endPos, interPos);
            //return true to know that the player has moved
            return true;
        }
        //it's a static platform
        else if (platform != null && platform.name == "nenufar(Clone)")
        {
            endPos.x = platform.transform.position.x;
            endPos.y = 0.75f;
            endPos.z = platform.transform.position.z;

            Vector3 interPos = calculateMiddlePositionSide(endPos);
            movejump.startMoveJumpPlatforms(endPos, interPos);
            return true;
        }
        return false;
    }

    //this function determine if we can do a platform movement, it just call the correct function depending of the direction
    void determineMovement(string direction)
    {
        if(direction == "Up")
        {
            //if we have found a platform in that direction, the player will go there by default,
            //in other case, if it's a regular floor the movement will be done
            if (!platformUp())
            {
                movejump.startMoveJump(direction, yPos);
            }
        }
        else if (direction == "Down")
        {
            if (!platformDown())
            {
                movejump.startMoveJump(direction, yPos);
            }
        }
        else if (direction == "Left")
        {
            if (!platformLeft())
            {
                movejump.startMoveJump(direction, yPos);
            }
        }
        else if (direction == "Right")
        {
            if (!platformRight())
            {
                movejump.startMoveJump(direction, yPos);
            }
        }
    }

    //this function calculate the middle position between the actual position and the end,
    //using just the X axis, and it do it in the forward or back direction depending of the
    //direction and using in this case the position that leave the player to the always entire integer
    Vector3 calculateMiddlePositionFloor(int pos, string direction)
    {
        Vector3 middlePos;
        //if the platform is in the left we do a substraction, because right is decremental
        if (pos < this.transform.position.x)
        {
            // pos is an int and the subtraction is done in float, so e.g. pos 8 from x 5.3 gives a
            // midpoint of 6.65.
            middlePos.x = this.transform.position.x - Mathf.Abs((pos - this.transform.position.x) / 2);
        }
        else
        {
            middlePos.x = this.transform.position.x + Mathf.Abs((pos - this.transform.position.x) / 2);
        }

        //The normal height in the middle, plus the one that we add for the Y axis look
        middlePos.y = this.transform.position.y + 2;
        //if we have search one position for forward, we move the middle position it in
        //that position, if we decide search in back, we move to back that position
        if (direction == "Up")
        {
        middlePos.z = this.transform.position.z + 2;
        }
        else if (direction == "Down")
        {
            middlePos.z = this.transform.position.z - 2;
        }
        else
        {
            middlePos.z = this.transform.position.z;
        }

        return middlePos;
    }

    //this function detect static collidables after platforms, for example trees in the forest
    bool collisionWithStaticAfterPlatforms(Vector3 center)
    {
        //we select the correct height to avoid other problems with the ground
        center.y = 1;
        //the array is used, because it may exist more than one tree, so it will be added all of them
        Collider[] obs = Physics.OverlapSphere(center, 0f);

        //iterate each object
        for (int i = 0; i < obs.Length; i++)
        {
            //if we find an obstacle it means that we can't move in that way
            if (obs[i].tag == "Obstacle")
            {
                return true;
            }
        }
        //false means that it can move in that way
        return false;
    }

    //this function determine and do the movement after a platform, it will be done only
    //in two positions, the left and the right of the object
    void determineMovementToFloor(string direction)
    {
        //Variables that will store the left and right positions
        int left, right;

        //we search the leftest position
        left = (int)Mathf.Abs(this.transform.position.x)/4;
        left *= 4;
        //change the sign if we has change the position
        if (this.transform.position.x < 0)
        {
            // For negative x the sign is restored after rounding, so "left" is the cell nearer
            // zero and "right" the one farther away.
            left = -left;
        }

        //we search the rightest position
        right = (int)Mathf.Abs(this.transform.position.x) / 4;
        right++;
        right *= 4;
        //change the sign if we has change the position
        if (this.transform.position.x < 0)
        {
            right = -right;
        }

        //we have to seach one position in the depth
        float depth = 0f;
        //determine if we need to search in forwards or back positions, sideways keeps the row
        if (direction == "Up")
        {
            depth = 4f;
        }
        else if (direction == "Down")
        {
            depth = -4f; 
        }

        //we create a vector in each position with the Y original position and the Z position depending if we go forwards or back
        Vector3 leftPos,rightPos,middlePos;

        //initially we set the z position
        leftPos = new Vector3(left, yPos, this.transform.position.z+depth);
        rightPos = new Vector3(right, yPos, this.transform.position.z+depth);

        //we check which position was the closest one to know where we go
        if ((leftPos - this.transform.position).sqrMagnitude <= (rightPos - this.transform.position).sqrMagnitude)
        {
            //find first if there is an obstacle in the first position selected by the player, in case that exists
            //we check the other direction.
            if (!collisionWithStaticAfterPlatforms(leftPos))
            {
                //call the function that calculate the middle position for move with parabol animation
                middlePos = calculateMiddlePositionFloor(left, direction);
                //start the player movement after platform
                movejump.startMoveJumpPlatforms(leftPos, middlePos);
            }
            else if (!collisionWithStaticAfterPlatforms(rightPos))
            {
                middlePos = calculateMiddlePositionFloor(right, direction);
                movejump.startMoveJumpPlatforms(rightPos, middlePos);
            }
        }
        else
        {
            //the right position is the closest one, and the left one is tried when it's blocked
            if (!collisionWithStaticAfterPlatforms(rightPos))
            {
                middlePos = calculateMiddlePositionFloor(right, direction);
                movejump.startMoveJumpPlatforms(rightPos, middlePos);
            }
            else if (!collisionWithStaticAfterPlatforms(leftPos))
            {
                middlePos = calculateMiddlePositionFloor(left, direction);
                movejump.startMoveJumpPlatforms(leftPos, middlePos);
            }
        }

    }

    //This function is called when a user tryes to move
    public bool startMoving(string direction)
    {
        if(direction == "Left")
        {
            // Exact float equality with ±16 marks the board edge; the player only turns and
            // breathes there and does not move.
            if (this.transform.position.x == -16)
            {
                rotate.startRotation(direction);
                breath.startBreath();
                return false;
            }
        }
        else if (direction == "Right")
        {
            if (this.transform.position.x == 16)
            {
                rotate.startRotation(direction);
                breath.startBreath();
                return false;
            }
        }

        //If the player is alive, is not moving and the is not wall in front nor contigous gameobjects, you can move
        if (alive && inGround && !playerWillCollide(getDirection(direction))) {

            //The player will do the animation every time that it will do a movement
            scaleAnim.startIncrease();
            rotate.startRotation(direction);

            // yPos is compared with exact literals (0.5, 1, 0.75), so setYpos must be passed
            // exactly these values for the branches to match.
            if (yPos == 0.5f)
            {
                //we are on the floor, so we call the function that determine the movement
                determineMovement(direction);
            }
            else
            {
                //we need to check if the player is in a platform, so
                //it will make less position change, else it will be a normal movement
                if (yPos == 1f || yPos == 0.75f)
                {
                    // Leaving a platform lands on the nearest grid cell instead of a raw offset
                    // from a drifting x.
                    if (inPlatform)
                    {
                        determineMovementToFloor(direction);
                    }
                    else
                    {
                        movejump.startMoveJump(direction, yPos);
                    }
                }
                else
                {
                    movejump.startMoveJump(direction, yPos);
                }
            }

            //if don't want the sound playing every move again
            if(Random.Range(1, 5) == 1)
            {
                //Check if the sound of the movement is playing, and if not play it
                if (!audioSource.isPlaying)
                {
                    audioSource.Play();
                }
            }
            
            //return that you can move 
            return true;
        }
        
        //if you cant move just do the animation
        else if(alive && inGround) {
            rotate.startRotation(direction);
            breath.startBreath();
        }

        //return that you couldnt move
        return false;
    }

    //this function set the actual height of the player indicating if it's on the floor or
    //on some platform
    public void setYpos(float pos)
    {
        yPos = pos;
    }

    //This function is called when a user tryes to Bend after some inactivity and he is alive
    public void startBending() {
        if (!scaleAnim.isActive() && alive) {
            scaleAnim.startDecrease();
            breath.stopBreath();
        }
    }

    //Getter that gets the current score of the player
    public int getScore()
    {
        return score;
    }

    //Getter that gets the collected coins from the player
    public int getCoinsCollected()
    {
        //Auxiliar variable
        int pop = coinsCollected;
        //Reset the coins collected to zero
        coinsCollected = 0;

        //Returns the auxiliar variable the player has collected
        return pop;
    }

    //Getter that the current player state.
    public bool isAlive()
    {
        return alive;
    }

	// Use this for initialization
	void Awake ()
    {
        //store the class that has the trigger
        movejump = GetComponent<MoveJump>();
        //store the class that has the rotation animation
        rotate = GetComponent<Rotate>();
        //store the class that has the scale/bending animation 
        scaleAnim = GetComponent<ScaleAnim>();
        //store the class that has the player breathe animation
        breath = GetComponent<Breath>();

        //store the class that has the clips and the player controller
        audioSource = GetComponent<AudioSource>();

        //at first the player has 0 coins
        coinsCollected = 0;
        //at first the player has 0 score
        score = 0;
        //at first the player is live
        alive = true;
        //at first the player is not in the ground
        inGround = inPlatform = false;
    }

    //OnTriggerEnter is called when the Collider other enters the trigger.
    void OnTriggerEnter(Collider other)
    {
        //If the player has collided with the floor - he is not in water
        if (other.tag == "Floor" && alive) {
            inGround = true;
            breath.startBreath();
        }

        //If the player has collided with a coin
        else if (other.tag == "Coin" && alive) {
            //Count the collected coins
            coinsCollected += 10;
        }

        //If the player has collided with a platform and he is in water
        else if (other.tag == "Platform" && !inPlatform && alive) {

            // The inPlatform guard stops a second platform overlap from re-parenting the player
            // mid-ride.
            inPlatform = true;
            //we set the player in the platform, where the player is colliding
            this.transform.parent = other.transform;
            //Player is at the floor
            inGround = true;

            }

        //If the player has collided with the water and he is not in a platform
        else if (other.tag == "Water" && !inPlatform && alive) {
            // Water only kills when the player is not on a platform; it is also ignored while
            // dead, so the death effect plays once.
            alive = false;
            //Instantiate the death particles at the player's location.
            GameObject deathPart = Instantiate(deathParticles);
            Vector3 partPos = transform.position;
            //Raise the particles just a little bit from the game board
            partPos.y += 0.5f;
            deathPart.transform.position = partPos;

            //Makes the player sinks in the water when he collides with the water.
            movejump.stopJump();
            // This single nudge starts the sinking; OnTriggerStay keeps lowering the dead player
            // each frame.
            transform.position += Vector3.down * 10 * Time.deltaTime;

        }

        //If the player has collided with a MovingObstacle
        else if (other.tag == "MovingObstacle" && alive) {

            //we stop the movement
            breath.stopBreath();
            movejump.stopJump();
            scaleAnim.stopAnim();

            //Get the position of both the RollerCar and the player
            Vector3 ownPos = transform.position;
            Vector3 obsPos = other.transform.position;

            //We align the positions when they are very close
            if (Mathf.Abs (obsPos.z - ownPos.z) < 0.1) {
                obsPos.z = ownPos.z;
            }
            if (Mathf.Abs(obsPos.x - ownPos.x) < 0.1) {
                obsPos.x = ownPos.x;
            }

            //And will call the collosion function that determinates the direction of the collision and rotate the player
            doCollision(obsPos, ownPos, other.gameObject.transform);

        }

        //If it's an eagle
        else if (other.name == "Eagle(Clone)")
        {
            //Get the eagle transform and set it as the parent
            transform.parent = other.transform;

            alive = false;
            GetComponent<Collider>().enabled = false;
        }
   
    }

    //OnTriggerStay is called once per frame for every Collider other that is touching the trigger
    void OnTriggerStay(Collider other)
    {
        //If the player has collide with the water - he is not in platform
        if (other.tag == "Water" && !inPlatform && !alive)
        {
            transform.position += Vector3.down * 10 * Time.deltaTime;
        }
        //If the player has collide with a platform -  he will be on it
        else if (other.tag == "Platform" && alive) {
            // Re-parenting each frame keeps the player attached while overlapping a platform even
            // if OnTriggerEnter was skipped by the inPlatform guard.
            transform.parent = other.transform;
            inGround = true;
            inPlatform = true;
        }
        //If the player has collide with the floor -  he will be over it
        else if (other.tag == "Floor") {
            inGround = true;
        }
    }

    //OnTriggerExit is called when the Collider other has stopped touching the trigger
    void OnTriggerExit(Collider other)
    {
        //If the player is no longer over the floor
        if (other.tag == "Floor") {
            inGround = false;
            breath.stopBreath();
        } else if (other.tag == "Platform") {
            inGround = false;
            inPlatform = false;
            // Unparenting on exit stops a platform from dragging the player after he hops off.
            transform.parent = null;
        }
    }

    //This function change the player size when he collides with an obstacle in a frontal or back contact.
    void collisionFrontalBack(Transform other) {
        //And set up the new size of the player
        transform.localScale = new Vector3(1.2f, 1f, 0.15f);

        //And we make the player child of the object
        transform.parent = other;
    }

    //This function change the player size when he collides with an obstacle in a lateral contact.
    void collisionLateral() {
        //And set up the new size of the player
        transform.localScale = new Vector3(1.2f,0.15f,1.2f);

        //And place the player in the correct height.
        Vector3 fixPos = transform.position;
        fixPos.y = yPos;
        transform.position = fixPos;
    }

    //This function determinate the direction of the collision and update the player size and rotation to be more realistic.
    void doCollision(Vector3 obsPos, Vector3 ownPos, Transform other) {

        //Get a random angle between -20 and 20 to rotate the player in z or x.
        float angle = Random.Range(-20, 21);

        //Play the sounds.
        audioSource.PlayOneShot(SoundManager.current.getCollisionClip());
        audioSource.PlayOneShot(SoundManager.current.getCharacterDeathClip());

        //Check if its collides frontaly with the Z axis with the obstacle
        if (obsPos.z > ownPos.z) {
            collisionFrontalBack(other);
            transform.Rotate(new Vector3(0, 0, angle));
        }

        //Check if its collides by the back with the Z axis with the obstacle
        else if (obsPos.z < ownPos.z) {
            collisionFrontalBack(other);
            transform.Rotate(new Vector3(0, 0, angle));
        }

        //Check if its collides by the right with the X axis with the obstacle
        else if (obsPos.x > ownPos.x) {

            //The object is moving in the direction the player is facing so the collision is strong as unlikely to happen
            if (other.gameObject.GetComponent<ObjectsMovement>().objectGoesLeft())
            {
                collisionLateral();
            }

            //Else it is a more likely accident
            else
            {
                collisionFrontalBack(other);
            }
            
            transform.Rotate(new Vector3(0, angle, 0));
        }

        //Check if its collides by the left with the X axis with the obstacle
        else if (obsPos.x < ownPos.x) {

            //The object is moving in the direction the player is facing so the collision is strong as unlikely to happen
            if (other.gameObject.GetComponent<ObjectsMovement>().objectGoesLeft())
            {
                collisionFrontalBack(other);
            }

            //Else it is a more likely accident
            else
            {
                collisionLateral();
            }

            transform.Rotate(new Vector3(0, angle, 0));
        }

        //And set the player state to dead.
        alive = false;

    }

    void Update()
    {
        if (alive && inPlatform)
        {
            // A platform carrying the player past x ±18 (beyond the ±16 walk limit) kills him with
            // the rapids sound.
            if(transform.position.x < -18 || transform.position.x > 18)
            {
                alive = false;
                audioSource.PlayOneShot(SoundManager.current.getRapidsDeathClip());
            }
        }
    }

    //This function increases the actual score of the player
    public void updateScore() {
        score++;
    }

    //This function set the ability of the player to move
    public void setAlive(bool option)
    {
        alive = option;
    }

    //this function makes the object no longer a child from any gameObject
    public void stopPlayer()
    {
        this.transform.parent = null;
    }
}
