using System.Collections.Generic;
using UnityEngine;

public class Scroller : MonoBehaviour {

    //Center object where we are going to calculate the closest element from it.
    [Tooltip("Empty object that indicates de center of scroll")]
    public RectTransform center = null;

    //The gameObjects that the scroller is going to work with
    [Tooltip("Elements of the scroll")]
    public GameObject[] elements = null;
    //Does the scroll goes to the left or to the right to be more realistic
    [Tooltip("True if the scroll will be to the right, false will be to the left")]
    public bool scrollRight = false;

    //The transform of the scroll
    private RectTransform scrollTransform = null;
    
    //Distance for detection of the margin or collision
    private float minDistance;
    //The element that is closest to the center object
    private int index;
    //The element that was focused before
    private int lastIndex;
    //The calculation to center the element in the panel
    private int elementDistance;
    
    //Lerps the scroll on every update, so it will shake to be centered in the panel
    public void lerpToElement() {
        int newX;

        //To be more realistic the left movement is to the right and te right movement is to the left
        if (scrollRight)
        {
            // Element i is centred by shifting the panel by i element widths, e.g. index 2 with
            // spacing 150 gives -300 when scrollRight.
            newX = index * -elementDistance;
        }
        else
        {
            newX = index * elementDistance;
        }

        //We interpolate with the actual position and the new one
        float posX = Mathf.Lerp(scrollTransform.anchoredPosition.x, newX, Time.deltaTime * 10f);
        //We create a new position Vector2 for the transform
        Vector2 newPos = new Vector2(posX, scrollTransform.anchoredPosition.y);
        //And we move the transform to the new position
        scrollTransform.anchoredPosition = newPos;
    }
    
    //This function detects the element that has the scroller focusing (Focus == closest element to the center) and returns it.
    public GameObject detectElementFocused () {
        // If no element is closer than the stored minDistance, the previous index is kept.
        int minIndex = index;

        //Detect the distance with every element of the scroll and save the closest one
        for (int i = 0; i < elements.Length; i++)
        {
            //Calculate the distance to the element
            float distance = Mathf.Abs(center.transform.position.x - elements[i].transform.position.x);

            //if the element is closer we save this distance
            if (minDistance > distance)
            {
                minDistance = distance;
                minIndex = i;
            }
        }

        //Save the actual focused element and the last one to know if the player has moved in the UI
        lastIndex = index;
        // lastIndex is overwritten on every call, so hasMoved compares only the last two
        // detections.
        index = minIndex;

        //Reset the minimum distance for the next detection
        minDistance = Mathf.Infinity;

        //We return the element
        return elements[index];
    }

    //Returns the actual selected element
    public int actualElementPosition () {
        return index;
    }

    //Returns the last selected element before
    public int previousElementPosition () {
        return lastIndex;
    }

    //Return if the scroll has move or not
    public bool hasMoved()
    {
        return !(index == lastIndex);
    }

    //Sets the size of the focused element to be bigger
    public void setElementSizeFocused() {
        if (elements.Length > 0)
        {
            elements[index].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        }
    }

    //Sets the size of the not focused element to be normal
    public void setElementSizeNotFocused () {
        if (elements.Length > 0)
        {
            elements[index].transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);
        }
    }

    //This function sets the position of the scroll when we load the scroll position.
    public void setPosition(int i) {
        //It changes the new index
        index = i;

        //And also the scroll
        if (scrollRight) {
            scrollTransform.anchoredPosition = new Vector2(index * -elementDistance, scrollTransform.anchoredPosition.y);
        } else {
            scrollTransform.anchoredPosition = new Vector2(index * elementDistance, scrollTransform.anchoredPosition.y);
        }
    }

    //This function creates the black color in the block elements
    public void setLockeds(List<int> indexBlock)
    {
        //Check every index of the blocked
        for(int i = 0; i < indexBlock.Count; i++)
        {
            // Each index in the list must be within elements; an index out of range throws.
            elements[indexBlock[i]].transform.GetComponentInChildren<Renderer>().material.color = Color.black;
        }
    }

    //Sets the color of the element when is unlocked, to remove the color
    public void setUnlocked()
    {
        elements[index].transform.GetComponentInChildren<Renderer>().material.color = Color.white;
    }

    // Use this for initialization
    void Awake () {
        //We take the transform
        scrollTransform = GetComponent<RectTransform>();
        //Set the Distance at infinity to take the first as the closest
        minDistance = Mathf.Infinity;

        //Calculate the distance between two elements to center it
        if (elements.Length > 1) {
            // The spacing is taken from the first two elements and truncated to int, so the
            // elements are expected to be evenly spaced.
            elementDistance = (int)Mathf.Abs(elements[1].transform.position.x - elements[0].transform.position.x);
        } else {
            // With fewer than two elements the spacing is 0, so every index maps to position 0.
            elementDistance = 0;
        }
    }
}
