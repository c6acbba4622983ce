using UnityEngine;

//Controls the flight of the eagle between the level generator and the player
public class EagleMovement : MonoBehaviour {
    private float speed;
    private int limit;
    private int margin;

    // Use this for initialization
    void Start () {
        speed = 80; //Movement velocity
        margin = 72;// value obtained by trial and error to eliminate child 
        // The eagle is destroyed once it has flown margin units back along z from where it
        // spawned. At speed 80 that takes about 0.9 seconds.
        limit = (int) this.transform.position.z - margin;
    }
	
	// Update is called once per frame
	void Update () {

        //Move the eagle
        this.transform.position = this.transform.position - Vector3.forward * speed * Time.deltaTime;

        //If the eagle passes the limit it is destroyed
        if (this.transform.position.z < this.limit)
        {
            //Stop clouds
            if (this.gameObject.transform.childCount > 0)
            {
                // Only the last child is detached, so it outlives the eagle when the eagle is
                // destroyed.
                int childNumberSelected = this.gameObject.transform.childCount - 1;
                Transform child = this.gameObject.transform.GetChild(childNumberSelected);
                child.parent = null;
            }

            Destroy(this.gameObject);
        }

    }
}
