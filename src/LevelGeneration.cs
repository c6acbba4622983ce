/*
 * Builds an endless lane of rows by recycling a fixed pool. initInstances instantiates the water,
 * floor, road, train and six start rows once, and initElements lays out the first visibleElements
 * rows. After that, each forward step reported through keyIsPressed may activate one inactive
 * pooled row at the far end and retire the oldest. Rows sit 4 units apart along z; elementPosition
 * holds the next row's z and visibleRows the active rows, oldest first. The height getters map the
 * player's counter to an index in visibleRows and return a height by row type.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelGeneration : MonoBehaviour
{
    [SerializeField]
    private int visibleElements;

    [SerializeField]
    private float heightFloor;

    [SerializeField]
    private float heightWater;

    [SerializeField]
    private float heightRoad;

    [SerializeField]
    private float heightTrain;

    [SerializeField]
    private int destroyLimit;

    [SerializeField]
    private int prefabElements;

    private Material material1;
    private Material material2;
    
    private int elementPosition;
    private bool shouldCreateElement;
    private List<GameObject> visibleRows;
    private SpawnElement spawnElement;
    private int currentCharacterPosition;
    private List<GameObject> allInstances;
    private bool isLow;

    private string sceneName;

    /// <summary>
    /// Pooled instance names are compared with these to tell row types apart; floor rows match none
    /// and fall through to the default branch.
    /// </summary>
    private string waterString = "Water(Clone)";
    private string roadString = "Road(Clone)";
    private string trainString = "Train(Clone)";

    void Start()
    {
        sceneName = SceneManager.GetActiveScene().name;     
        initValues();
        initInstances();
        initElements();
    }

    private void initInstances()
    {
        // Pool order by index: water, then Floor1 to FloorN, then road, each prefabElements long,
        // then six trains, then First1 and five First2. createElement's fixed ranges 0-14, 14-28,
        // 28-42 and 42-48 match this layout only when prefabElements is 14.
        for (int i = 0; i < prefabElements; i++)
        {
            allInstances.Add(spawnElement.spawnElement((GameObject)Resources.Load("Prefabs/" + sceneName + "/Water")));
        }

        for (int i = 0; i < prefabElements; i++)
        {
            int position = i + 1;
            allInstances.Add(spawnElement.spawnElement((GameObject)Resources.Load("Prefabs/" + sceneName + "/Floor" + position)));
        }

        for (int i = 0; i < prefabElements; i++)
        {
            allInstances.Add(spawnElement.spawnElement((GameObject)Resources.Load("Prefabs/" + sceneName + "/Road")));
        }

        for (int i = 0; i < 6; i++)
        {
            allInstances.Add(spawnElement.spawnElement((GameObject)Resources.Load("Prefabs/" + sceneName + "/Train")));
        }

        allInstances.Add(spawnElement.spawnElement((GameObject)Resources.Load("Prefabs/" + sceneName + "/First1")));
        for (int i = 0; i < 5; i++)
        {
            allInstances.Add(spawnElement.spawnElement((GameObject)Resources.Load("Prefabs/" + sceneName + "/First2")));
        }

        material1 = (Material)Resources.Load("Prefabs/" + sceneName + "/Material1");
        material2 = (Material)Resources.Load("Prefabs/" + sceneName + "/Material2");

    }

    public void keyIsPressed(string direction)
    {
        if (direction == "Up")
        {
            // Measured before the counter advances. For example, elementPosition 60 and counter 28
            // give 32, so one row is added and the oldest removed, and visibleRows keeps its
            // length.
            shouldCreateElement = (elementPosition - currentCharacterPosition) <= 32;
            currentCharacterPosition += 4;
            if (shouldCreateElement)
            {
                createElement();
                reloadInstances();
            }
        }else if (direction == "Down")
        {
            // Stepping back only moves the counter; no rows are added or restored.
            currentCharacterPosition -= 4;
        }
            
    }

    private void reloadInstances()
    {
        // The oldest row is hidden and its spawned objects destroyed, so createElement, which only
        // picks inactive instances, can reuse it.
        visibleRows[0].SetActive(false);
        if (visibleRows[0].name == waterString) {
            visibleRows[0].GetComponent<ObjectsInWater>().destroyAllInstances();
        } else if (visibleRows[0].name == roadString) {
            visibleRows[0].GetComponent<ObjectsInRoad>().destroyAllInstances();
        } else if (visibleRows[0].name == trainString)
        {
            visibleRows[0].GetComponent<ObjectsInTrain>().destroyAllInstances();
        } else
        {
            visibleRows[0].GetComponent<ObjectsInFloor>().destroyAllInstances();
        }
        visibleRows.RemoveAt(0);
    }

    private void manageRow(int random, float height)
    {
        // Places the row at the lane end; floor rows alternate between the two materials so
        // neighbouring floor rows differ, and elementPosition then advances by 4.
        allInstances[random].transform.position = new Vector3(0, height, elementPosition);
        if (allInstances[random].name != waterString && allInstances[random].name != roadString && allInstances[random].name != trainString) {
            if (isLow)
            {
                allInstances[random].GetComponent<Renderer>().material = material2;
                isLow = false;
            } else {
                allInstances[random].GetComponent<Renderer>().material = material1;
                isLow = true;
            }
        }
        allInstances[random].SetActive(true);
        visibleRows.Add(allInstances[random]);
        elementPosition += 4;
    }

    private void initElements()
    {
        int numFloor = 5;
        for (int i = 0; i < visibleElements; i++)
        {
            // The first six rows, i 0 to 5, use indices Count-6 up to Count-1, that is First1 and
            // then the five First2, all at floor height; later rows are random.
            if (i <= 5)
            {
                manageRow((allInstances.Count - numFloor) - 1, heightFloor);
                numFloor -= 1;
            }
            else
            {
                createElement();
            }
        }
    }

    private void initValues()
    {
        // With 4 units per row, starting at -20 puts the six start rows at z -20 through 0.
        elementPosition = -20;
        shouldCreateElement = false;
        visibleRows = new List<GameObject>();
        spawnElement = GetComponent<SpawnElement>();
        currentCharacterPosition = 8; 
        allInstances = new List<GameObject>();
        isLow = false;

    }

    private void createElement()
    { 
        int random;
        // Rolled once per call. A value of 0 limits rows to floor, water or road, and 1 also
        // allows a train, so on the first roll a train comes up with chance 1/2 × 1/4.
        int randomElement = Random.Range(0, 2);
        while (true)
        {
            if (randomElement == 0)
            {
                random = Random.Range(0, 3);
            } else {
                random = Random.Range(0, 4);
            }
            // If the picked instance is already active, the loop rolls the type and the instance
            // again until it finds an inactive one.
            if (random == 0)
            {
                random = Random.Range(14, 28);
                if (!allInstances[random].activeSelf)
                {
                    manageRow(random, heightFloor);
                    allInstances[random].GetComponent<ObjectsInFloor>().spawnCoin();
                    break;
                }
            } else if (random == 1)
            {
                random = Random.Range(0, 14);  
                if (!allInstances[random].activeSelf) 
                {                     
                    manageRow(random, heightWater);                  
                    // elementPosition - 4 is the z of the row just placed, because manageRow has
                    // already advanced elementPosition.
                    allInstances[random].GetComponent<ObjectsInWater>().reloadWater(elementPosition - 4);
                    break;
                }
            } else if (random == 2)
            {
                random = Random.Range(28, 42);
                if (!allInstances[random].activeSelf)
                {
                    manageRow(random, heightRoad);
                    allInstances[random].GetComponent<ObjectsInRoad>().reloadRoad(elementPosition - 4);
                    break;
                }
            } else
            {
                random = Random.Range(42, 48);
                if (!allInstances[random].activeSelf)
                {
                    manageRow(random, heightTrain);
                    allInstances[random].GetComponent<ObjectsInTrain>().reloadTrain();                  
                    break;
                }
            }    
        }
    }

    private int getCurrentPosition()
    {
        // Uses integer division. Before any step this works out to 2 + currentCharacterPosition /
        // 4, e.g. index 4 for the starting counter of 8. A step that also recycles a row leaves
        // the index unchanged, and a step without recycling raises it by 1.
        return visibleElements - ((elementPosition - currentCharacterPosition) / 4 + 3);
    }

    private float getDefinitiveHeightElement(GameObject element)
    {
        if (element.name == waterString)
            return 0.5f;

        if (element.name == roadString)
            return 0.75f;

        if (element.name == trainString)
            return 1f;
         
        // Floor rows and any unmatched row get height 1, the same as a train.
        return 1f;
    }

    private float getElement(bool isNext)
    {
        int position = getCurrentPosition();
        GameObject gameObject;
        if (isNext)
        {
            // Requires visibleRows to hold a row both before and after the current index.
            gameObject = visibleRows[position + 1];
        } else
        {
            gameObject = visibleRows[position - 1];
        }

        return getDefinitiveHeightElement(gameObject);
    }

    public float getNextElement()
    {
        return getElement(true);
    }

    public float getPreviousElement()
    {
        return getElement(false);
    }

    public float getSameElement()
    {
        int position = getCurrentPosition();

        GameObject gameObject = visibleRows[position];

        return getDefinitiveHeightElement(gameObject);
    }

}
