using UnityEngine;

//Controls the camera's movement
public class CameraFollow : MonoBehaviour
{
    public GameObject player;        //Public variable to store a reference to the player game object


    private Vector3 velocity;
    private float smoothTime;
    private bool stop;
    private string currentDirection;
    private float time;

    // Use this for initialization
    void Start()
    {
        stop = false;
        smoothTime = 2f;
        velocity = Vector3.zero;
        time = 0;

    }

    // Update is called once per frame
    void Update()
    {
        if (!stop)
        {
            // The default target sits 10 units ahead of the player along z.
            Vector3 playerPos = player.transform.position + new Vector3(0, 0, 10);

            //Smooth the camera effect when direction change
            if (time < 0.25)
            {
                time += Time.deltaTime;
                switch (currentDirection)
                {
                    case "Up":
                        smoothTime = 1f;
                        playerPos = player.transform.position + new Vector3(0, 0, 10);
                        gameObject.transform.position = Vector3.SmoothDamp(transform.position, playerPos, ref velocity, smoothTime);
                        break;
                    case "Left":
                        smoothTime = 1f;
                        playerPos = player.transform.position + new Vector3(-5, 0, 10);
                        gameObject.transform.position = Vector3.SmoothDamp(transform.position, playerPos, ref velocity, smoothTime);
                        break;
                    case "Right":
                        smoothTime = 1f;
                        playerPos = player.transform.position + new Vector3(5, 0, 10);
                        gameObject.transform.position = Vector3.SmoothDamp(transform.position, playerPos, ref velocity, smoothTime);
                        break;
                }
            }
            else
            {
                smoothTime = 2f;

                // After a "Down" move the camera stays where it is until another direction is set.
                if (currentDirection != "Down")
                    gameObject.transform.position = Vector3.SmoothDamp(transform.position, playerPos, ref velocity, smoothTime);

            }
        }
    }

    //Stops the camera from following the player
    public void stopCamera(bool option)
    {
        this.stop = option;
    }

    //Sets the direction of the camera
    public void setDirection(string direction)
    {
        // Resetting time restarts the quarter-second turn window in Update.
        currentDirection = direction;
        time = 0;
    }

}
