/*
 * Builds rows at depth currentPosition out of two kinds of piece. Moving ice groups are random
 * prefabs set 4 units apart, each given the row speed through ObjectsMovement. Stationary nenufar
 * pieces get no speed. spawnIceWithDirectionAndSpeed starts one ice group at the row edge chosen
 * by direction, spawnInitIces places two groups already inside the area, and each method returns
 * the new instances as a list.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpawnIce : MonoBehaviour
{
    public List<GameObject> ices;
    public GameObject nenufar;

    public float yPosition;

    private int FIRST_POSITION = -35;
    private int LAST_POSITION = 35;
    private int MAX_SIZE_ICE = 4;
    private int MIN_SIZE_ICE = 1;

    public void init()
    {
        
    }

    public List<GameObject> spawnIceWithDirectionAndSpeed(bool direction, float rowSpeed, int currentPosition)
    {
        // Integer Range excludes MAX_SIZE_ICE, so a group has 1 to 3 pieces. With direction true
        // they sit at x -35, -31 and -27, and otherwise at 35, 31 and 27.
        int sizeIce = Random.Range(MIN_SIZE_ICE, MAX_SIZE_ICE);

        GameObject ice;

        List<GameObject> list = new List<GameObject>();

        for (int i = 0; i < sizeIce; i++)
        {
            int iceRandom = Random.Range(0, ices.Count);
            ice = Instantiate(ices[iceRandom]);
            ice.GetComponent<ObjectsMovement>().setSpeed(rowSpeed);

            if (direction)
            {
                ice.transform.position = new Vector3((FIRST_POSITION + (i * 4)), yPosition, currentPosition);
            }
            else
            {
                ice.transform.position = new Vector3((LAST_POSITION - (i * 4)), yPosition, currentPosition);
            }

            list.Add(ice);
        }

        return list;
    }

    public List<GameObject> spawnNenufar(int currentPosition)
    {
        GameObject nenufarInst;

        List<GameObject> list = new List<GameObject>();

        // Makes 1 or 2 pieces, at x 0 and 4. The yaw is 180 for one piece, and 360, the same as 0,
        // for two.
        int quantity = Random.Range(1, 3);

        Vector3 position;
        Quaternion angle;
        for (int i = 0; i < quantity; i++)
        {
            position = new Vector3(i * 4, 0.25f, currentPosition);
            angle = Quaternion.Euler(new Vector3(0, quantity * 180, 0));

            nenufarInst = Instantiate(nenufar, position, angle);
            list.Add(nenufarInst);
        }

        return list;
    }

    public List<GameObject> spawnInitIces(bool direction, float rowSpeed, int currentPosition)
    {
        List<GameObject> list = new List<GameObject>();

        GameObject ice;

        for (int k = 0; k < 2; k++)
        {
            int sizeIce = Random.Range(MIN_SIZE_ICE, MAX_SIZE_ICE);
            // The second group is always a single piece. initDistance is 18 for the first group
            // and 36 for the second, so with direction true a three-piece first group sits at -18,
            // -22 and -26 and the second at -36.
            if (k == 1)
            {
                sizeIce = 1;
            }

            for (int i = 0; i < sizeIce; i++)
            {
                int iceRandom = Random.Range(0, ices.Count);
                ice = Instantiate(ices[iceRandom]);
                ice.GetComponent<ObjectsMovement>().setSpeed(rowSpeed);

                int initDistance = (k + 1) * 18;

                if (direction)
                {
                    ice.transform.position = new Vector3((-initDistance - (i * 4)), yPosition, currentPosition);
                }
                else
                {
                    ice.transform.position = new Vector3((initDistance + (i * 4)), yPosition, currentPosition);
                }

                list.Add(ice);
            }
        }

        return list;

    }

}
