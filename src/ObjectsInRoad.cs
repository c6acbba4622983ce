/*
 * Runs traffic on one road row. It rolls a direction, a speed and a spawn interval, places the
 * initial cars via SpawnCar, and Update then spawns another car each interval. Every car and coin
 * it creates goes into allInstances, which destroyAllInstances empties when LevelGeneration
 * recycles the row. reloadRoad then rolls the direction, speed and interval again and places new
 * initial cars at the given z.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectsInRoad : MonoBehaviour
{
    private SpawnCar spawnCarController;
    private SpawnCoin spawnCoinController;
    private float time;
    private int MAX_SPEED = 10;
    private int MAX_SPAWN = 9;
    private int MIN_SPAWN = 4;  
    private List<GameObject> allInstances;
    private GameObject carInstance;
    private bool direction;
    private float rowSpeed;
    private int currentPosition;
    private GameObject coinInstance;
    private int spawnTime;

    void Start()
    {
        initValues();
        spawnInitCars(currentPosition);
        // About a 9 percent chance, since Range(0, 100) yields 0 to 99 and the values 0 to 8 pass.
        if (probability(8))
        {
            coinInstance = spawnCoinController.spawnCoin(currentPosition);
            allInstances.Add(coinInstance);
        }
    }

    private bool probability(int percentage)
    {
        return percentage >= Random.Range(0, 100);
    }

    private void initValues()
    {
        spawnCarController = GetComponent<SpawnCar>();
        spawnCarController.init();
        spawnCoinController = GetComponent<SpawnCoin>();
        spawnCoinController.init();
        time = 0;
        int num = Random.Range(0, 2);
        direction = num == 0;
        // Integer Range excludes the max: speed is 4 to 9 here and 3 to 9 in reloadRoad, and the
        // interval is 4 to 8 seconds.
        rowSpeed = Random.Range(4, MAX_SPEED);
        currentPosition = (int)gameObject.transform.position.z;
        allInstances = new List<GameObject>();
        spawnTime = Random.Range(MIN_SPAWN, MAX_SPAWN);
    }

    void Update()
    {
        time += Time.deltaTime;
        if (time >= spawnTime)
        {
            time = 0;
            spawnTime = Random.Range(MIN_SPAWN, MAX_SPAWN);
            // Read on each spawn because recycled rows move to a new z.
            currentPosition = (int)gameObject.transform.position.z;
            carInstance = spawnCarController.spawnCar(direction, rowSpeed, currentPosition);
            allInstances.Add(carInstance);
        }
    }

    private void spawnInitCars(int position)
    {
        if (spawnCarController != null)
        {
            allInstances.AddRange(spawnCarController.spawnInitCars(direction, rowSpeed, position));
        }
    }

    public void reloadRoad(int position)
    {
        time = 0;
        int num = Random.Range(0, 2);
        direction = num == 0;
        rowSpeed = Random.Range(3, MAX_SPEED);
        spawnTime = Random.Range(MIN_SPAWN, MAX_SPAWN);
        spawnInitCars(position);
    }

    public void destroyAllInstances()
    {
        for (int i = 0; i < allInstances.Count; i++)
        {
            Destroy(allInstances[i]);
        }
        allInstances.Clear();
    }
}
