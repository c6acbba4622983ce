/*
 * Spawns randomly chosen car prefabs on a row at depth currentPosition, with direction choosing
 * the starting side and facing, and passes each instance the row speed through its ObjectsMovement
 * component. spawnCar places one car at the row's outer edge. spawnInitCars places two cars
 * already inside the play area. Both return what they create so the caller can track it.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpawnCar : MonoBehaviour
{

    public List<GameObject> cars;
    public float yPosition;
    public float leftYAngles;
    public float rightYAngles;

    /// <summary>
    /// These are the edge x positions for new cars: direction true starts at -35 and faces
    /// leftYAngles, and false starts at 35 and faces rightYAngles.
    /// </summary>
    private int FIRST_POSITION = -35;
    private int LAST_POSITION = 35;

    public void init()
    {

    }

    public GameObject spawnCar(bool direction, float rowSpeed, int currentPosition)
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

        // Integer Range excludes its upper bound, so any prefab index can come out. cars must not
        // be empty, because Range(0, 0) returns 0.
        int carRandom = Random.Range(0, cars.Count);
        car = Instantiate(cars[carRandom], position, angle);
        // Every car prefab needs an ObjectsMovement component, or GetComponent returns null here.
        car.GetComponent<ObjectsMovement>().setSpeed(rowSpeed);

        return car;
    }

    public List<GameObject> spawnInitCars(bool direction, float rowSpeed, int currentPosition)
    {
        List<GameObject> list = new List<GameObject>();

        // Both cars share one gap of 4 to 9 units, and initDistance is 16 and then 32. With a gap
        // of 6 and direction true, the cars sit at x -22 and -38. With direction false they sit at
        // 22 and 38.
        int distanceBetween = Random.Range(4, 10);

        for (int i = 0; i < 2; i++)
        {
            GameObject car;

            Vector3 position;
            Quaternion angle;

            int initDistance = (i + 1) * 16;

            if (direction)
            {
                position = new Vector3((-initDistance - distanceBetween), yPosition, currentPosition);
                angle = Quaternion.Euler(new Vector3(0, leftYAngles, 0));
            }
            else
            {
                position = new Vector3((initDistance + distanceBetween), yPosition, currentPosition);
                angle = Quaternion.Euler(new Vector3(0, rightYAngles, 0));
            }

            int carRandom = Random.Range(0, cars.Count);
            car = Instantiate(cars[carRandom], position, angle);
            car.GetComponent<ObjectsMovement>().setSpeed(rowSpeed);
            list.Add(car);
        }

        return list;
    }
}
