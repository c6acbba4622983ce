/*
 * Instantiates the train prefab at depth currentPosition on the edge chosen by direction: x -35
 * facing leftYAngles, or x 35 facing rightYAngles. It starts the train at the fixed speed of 35
 * through its ObjectsMovement component.
 */
using UnityEngine;

public class SpawnTrain : MonoBehaviour
{

    public GameObject train;
    public float yPosition;
    public float leftYAngles;
    public float rightYAngles;

    private int FIRST_POSITION = -35;
    private int LAST_POSITION = 35;
    private float speed = 35f;

    public void spawnTrain(bool direction, int currentPosition)
    {
        GameObject car;

        Vector3 position;
        Quaternion angle;
        if (direction)
        {
            position = new Vector3(FIRST_POSITION, yPosition, currentPosition);
            angle = Quaternion.Euler(new Vector3(0, leftYAngles, 0));
        }
        else
        {
            position = new Vector3(LAST_POSITION, yPosition, currentPosition);
            angle = Quaternion.Euler(new Vector3(0, rightYAngles, 0));
        }

        // The instance is not returned, so callers get no reference to the train.
        car = Instantiate(train, position, angle);
        car.GetComponent<ObjectsMovement>().setSpeed(speed);

    }
}
