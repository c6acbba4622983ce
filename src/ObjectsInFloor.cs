/*
 * Gives a floor row a chance of one coin and tracks each coin it spawns, so destroyAllInstances
 * can remove them when LevelGeneration recycles the row. Start makes the first attempt, and
 * LevelGeneration calls spawnCoin again each time the row is reused.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectsInFloor : MonoBehaviour
{
    private readonly int FIRST_POSITION_COIN = 0;
    private readonly int LAST_POSITION_COIN = 8;
    private SpawnCoin spawnCoinController;
    private int currentPosition;
    private List<GameObject> coinInstances;
    private GameObject coinInstance;

    void Start()
    {
        initValues();
        spawnCoin();
    }

    private void initValues()
    {
        spawnCoinController = GetComponent<SpawnCoin>();
        spawnCoinController.init();
        currentPosition = (int)gameObject.transform.position.z;
        coinInstances = new List<GameObject>();
    }

    private bool probability(int percentage)
    {
        // Random.Range with ints excludes the upper bound, so values run 0 to 99 and
        // probability(8) is true for 9 of 100, about 9 percent.
        return percentage >= Random.Range(0, 100);
    }

    public void spawnCoin()
    {
        if (probability(8))
        {
            // Read again because a recycled row has moved to a new z.
            currentPosition = (int)gameObject.transform.position.z;
            if (spawnCoinController != null)
            {
                coinInstance = spawnCoinController.spawnCoinBetween(FIRST_POSITION_COIN, LAST_POSITION_COIN, currentPosition);
                coinInstances.Add(coinInstance);
            }
                
        }   
    }

    public void destroyAllInstances()
    {
        for (int i = 0; i < coinInstances.Count; i++)
        {
            Destroy(coinInstances[i]);
        }
        coinInstances.Clear();
    }
}
