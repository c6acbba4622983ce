/*
 * Fills one water row in one of two modes. With roughly a 20 percent chance it places a set from
 * spawnNenufar; otherwise it places ice that drifts in one direction at one speed. In the nenufar
 * mode Update only sways the pieces. In the ice mode it spawns a new batch every 5 to 7 seconds
 * and sometimes adds a coin to one piece. allInstances collects every piece for
 * destroyAllInstances when LevelGeneration recycles the row, and reloadWater rolls the mode and
 * parameters again.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectsInWater : MonoBehaviour
{
    private int currentPosition;
    private bool direction;
    private float time;
    private int MAX_SPEED = 6;
    private float rowSpeed;
    private List<GameObject> allInstances;
    private SpawnIce spawnIceController;
    private SpawnCoin spawnCoinController;
    private int MAX_SPAWN_TIME = 8;
    private List<GameObject> iceInstances;
    private bool isNenufar;
    private int MIN_SPAWN_TIME = 5;
    private int spawnTime;

    void Start()
    {
        initValues();
        isNenufar = probability(20);
        if (isNenufar)
        {
            // iceInstances holds only the latest batch, while allInstances keeps every piece for
            // cleanup.
            iceInstances = spawnIceController.spawnNenufar(currentPosition);
            allInstances.AddRange(iceInstances);
        }
        else
        {
            spawnInitIces(currentPosition);
        }
    }

    void Update()
    {
        time += Time.deltaTime;
        // The nenufar mode never spawns ice, so here time only drives the sway cycle.
        if (isNenufar)
        {
            idleNenufar();
        }
        else if (time >= spawnTime)
        {
            time = 0;
            spawnTime = Random.Range(MIN_SPAWN_TIME, MAX_SPAWN_TIME);
            currentPosition = (int)gameObject.transform.position.z;
            iceInstances = spawnIceController.spawnIceWithDirectionAndSpeed(direction, rowSpeed, currentPosition);
            allInstances.AddRange(iceInstances);
            if (probability(8))
            {
                int num = Random.Range(0, iceInstances.Count);
                // The coin is parented to the ice piece and is not added to allInstances.
                spawnCoinController.spawnCoinWithParent(iceInstances[num]);
            }
        }
    }

    private void spawnInitIces(int position)
    {
        if (spawnIceController != null && !isNenufar)
        {
            iceInstances = spawnIceController.spawnInitIces(direction, rowSpeed, position);
            allInstances.AddRange(iceInstances);
        }
    }

    private void idleNenufar()
    {
        for (int i = 0; i < allInstances.Count; i++)
        {
            // In each 10 s cycle the pieces turn about the y axis at 5 degrees per second one way
            // for the first 5 s and back for the next 5, swaying about 25 degrees and returning.
            if (time >= 5)
            {
                allInstances[i].transform.Rotate(Vector3.up * 5 * Time.deltaTime);
            }
            else
            {
                allInstances[i].transform.Rotate(Vector3.down * 5 * Time.deltaTime);
            }
        }
        if (time >= 10)
        {
            time = 0;
        }
    }

    public void reloadWater(int position)
    {
        time = 0;
        isNenufar = probability(20);
        if (isNenufar && spawnIceController != null)
        {
            // This branch reads the row's own z and ignores position; the ice branch uses position
            // instead.
            currentPosition = (int)gameObject.transform.position.z;
            iceInstances = spawnIceController.spawnNenufar(currentPosition);
            allInstances.AddRange(iceInstances);
        } else {
            int num = Random.Range(0, 2);
            direction = num == 0;
            rowSpeed = Random.Range(3, MAX_SPEED);
            spawnTime = Random.Range(MIN_SPAWN_TIME, MAX_SPAWN_TIME);
            spawnInitIces(position);
        }
    }

    private void initValues()
    {
        time = 0;
        currentPosition = (int)gameObject.transform.position.z;
        int num = Random.Range(0, 2);
        // Integer Range excludes the max: speed is 3 to 5 and the spawn interval 5 to 7 seconds.
        rowSpeed = Random.Range(3, MAX_SPEED);
        direction = num == 0;
        allInstances = new List<GameObject>();
        spawnCoinController = GetComponent<SpawnCoin>();
        spawnCoinController.init();
        spawnIceController = GetComponent<SpawnIce>();
        spawnIceController.init();
        spawnTime = Random.Range(MIN_SPAWN_TIME, MAX_SPAWN_TIME);
    }

    private bool probability(int percentage)
    {
        // Range(1, 100) yields 1 to 99, so probability(20) is true for 20 of 99 values and
        // probability(8) for 8 of 99.
        return percentage >= Random.Range(1, 100);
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
