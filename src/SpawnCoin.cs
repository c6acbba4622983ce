/*
 * Instantiates a random coin prefab at height yCoinPosition. It places the coin on a random x lane
 * of a row, on a lane inside given bounds, or under a new empty child of a given object at that
 * object's x and z.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpawnCoin : MonoBehaviour
{
    [SerializeField]
    private float yCoinPosition;
    public List<GameObject> coins;

    private int FIRST_POSITION = -18;
    private int LAST_POSITION = 18;

    public void init()
    {
    }

    public GameObject spawnCoin(int currentPosition)
    {

        GameObject coin;
        int coinRandom = Random.Range(0, coins.Count);
        coin = Instantiate(coins[coinRandom]);

        //We use this value to obtein an X position with a multiple of 4

        int position = Random.Range(FIRST_POSITION, LAST_POSITION) / 4 * 4;
        // Range(-18, 18) yields -18 to 17, and integer division truncates toward zero, so 7
        // becomes 4 and -7 becomes -4. Every result is a multiple of 4 from -16 to 16, and 0
        // covers -3 to 3.
        coin.transform.position = new Vector3(position, yCoinPosition, currentPosition);

        return coin;
    }

    public GameObject spawnCoinWithParent(GameObject parent)
    {
        GameObject newParent = new GameObject();

        newParent.transform.parent = parent.transform;

        int coinRandom = Random.Range(0, coins.Count);
        GameObject coin = Instantiate(coins[coinRandom]);

        // The coin hangs from the extra empty object rather than from parent itself. Its world
        // position is set after parenting.
        coin.transform.parent = newParent.transform;

        coin.transform.position = new Vector3(parent.transform.position.x, yCoinPosition, parent.transform.position.z);

        return coin;
    }

    public GameObject spawnCoinBetween(int left, int right, int currentPosition)
    {
        GameObject coin;
        int coinRandom = Random.Range(0, coins.Count);
        coin = Instantiate(coins[coinRandom]);

        //We use this value to obtein an X position with a multiple of 4

        int position = Random.Range(left, right) / 4 * 4;
        // The same rounding as spawnCoin applies to values from left to right minus one.
        coin.transform.position = new Vector3(position, yCoinPosition, currentPosition);

        return coin;
    }
}
