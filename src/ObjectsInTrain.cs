/*
 * Drives one railway row. Every 8 to 15 seconds Update starts executeAfter, which turns on the
 * light held by the last child, plays the sound, waits 1.5 s, turns the light off and asks
 * SpawnTrain for a train at the row's z. willBeTrain returns true during that 1.5 s warning.
 * Trains are not tracked here; destroyAllInstances only removes coins, which Start spawns with
 * about a 6 percent chance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObjectsInTrain : MonoBehaviour
{
    private SpawnTrain spawnTrainController;
    private SpawnCoin spawnCoinController;
    private float time;
    private int MAX_SPAWN_TIME = 16;
    private int MIN_SPAWN_TIME = 8;
    private bool direction;
    private int currentPosition;
    private List<GameObject> coinInstances;
    private int spawnTime;
    private AudioSource audioSource;

    void Start()
    {
        initValues();
        if (probability(5))
        {
            coinInstances.Add(spawnCoinController.spawnCoin(currentPosition));       
        }
    }

    private void initValues()
    {
        spawnTrainController = GetComponent<SpawnTrain>();
        spawnCoinController = GetComponent<SpawnCoin>();
        spawnCoinController.init();
        coinInstances = new List<GameObject>();
        audioSource = transform.GetComponent<AudioSource>();
        time = 0;
        currentPosition = (int)gameObject.transform.position.z;
        int num = Random.Range(0, 2);
        direction = num == 0;
        // Integer Range excludes 16, so the wait is 8 to 15 seconds.
        spawnTime = Random.Range(MIN_SPAWN_TIME, MAX_SPAWN_TIME);
        switchStickLight(false);
    }

    private bool probability(int percentage)
    {
        return percentage >= Random.Range(0, 100);
    }

    void Update()
    {
        time += Time.deltaTime;
        if (time >= spawnTime)
        {
            time = 0;
            spawnTime = Random.Range(MIN_SPAWN_TIME, MAX_SPAWN_TIME);
            StartCoroutine(executeAfter(1.5f));
        }
    }

    IEnumerator executeAfter(float seconds)
    {
        // Captured before the delay, so the train uses the z the row had when the warning began.
        currentPosition = (int)gameObject.transform.position.z;
        switchStickLight(true);
        audioSource.Play();
        yield return new WaitForSeconds(seconds);
        switchStickLight(false);
        spawnTrainController.spawnTrain(direction, currentPosition);
    }

    public bool willBeTrain()
    {
        int childs = transform.childCount;
        // Assumes the light is the last child and that the row has at least one child.
        Transform child = transform.GetChild(childs - 1);
        return child.gameObject.activeSelf;
    }

    private void switchStickLight(bool option)
    {
        int childs = transform.childCount;
        Transform child = transform.GetChild(childs - 1);
        child.gameObject.SetActive(option);
    }

    public void reloadTrain()
    {
        // Turns off a light that may still be on from the row's previous position.
        time = 0;
        int num = Random.Range(0, 2);
        direction = num == 0;
        spawnTime = Random.Range(MIN_SPAWN_TIME, MAX_SPAWN_TIME);
        switchStickLight(false);
    }

    public void destroyAllInstances()
    {
        for (int i = 0; i < coinInstances.Count; i++)
        {
            switchStickLight(false);
            Destroy(coinInstances[i]);
        }
        coinInstances.Clear();
    }
}
