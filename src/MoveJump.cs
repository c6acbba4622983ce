/*
 * Moves the object along a precomputed list of points. startMoveJump fills the points with a half
 * circle toward one of four directions, and startMoveJumpPlatforms fills them with two given
 * positions. Update steps through the points, spending timeMovement / numPoints seconds on each.
 * After the last point it snaps the object onto it, and restartVariables clears both flags and
 * restores numPoints to 180 / angle. Start must run before either start method, because it
 * allocates points.
 */
using UnityEngine;

public class MoveJump : MonoBehaviour
{
    [Tooltip("The time duration that the player will spent moving")]
    public float timeMovement;

    [Tooltip("The height that the player will do in a jump")]
    public float jumpHeight;

    [Tooltip("The distance that the player will move")]
    public float distanceMovement;

    [Tooltip("The angle that the player will do jumping")]
    public int angle;

    private float time;
    private int index;
    private int numPoints;

    private bool moveJump;
    private bool moveJumpPlatform;

    /// <summary>
    /// Sized 180 / angle once in Start; the platform move needs at least two slots, which holds
    /// while angle is at most 90.
    /// </summary>
    private Vector3[] points;

    private void coordinatesToUp(float copyAngle, float middle)
    {
        // Steps the angle up from copyAngle by angle degrees, with each point jumpHeight away from
        // middle. With angle 30 the six points run from 30 to 180 degrees, and the last sits at z
        // = middle + jumpHeight with a sine height of 0 before its y is overwritten.
        float copy = copyAngle;
        for (int i = 0; i < numPoints; i++)
        {
            float x = jumpHeight * Mathf.Cos((Mathf.PI / 180) * copy);
            float y = jumpHeight * Mathf.Sin((Mathf.PI / 180) * copy);
            points[i] = new Vector3(transform.position.x, transform.position.y + y, middle - x);
            // The final point's height is set here and replaced again by startMoveJump's size
            // argument.
            if (i == numPoints - 1)
                points[i].y = 1f;
            copy += angle;
        }
    }

    private void coordinatesToDown(float copyAngle, float middle)
    {
        // Mirrors coordinatesToUp: it starts at 180 - angle and steps down, so with angle 30 the
        // last point is at 0 degrees, z = middle - jumpHeight.
        float copy = copyAngle;
        for (int i = 0; i < numPoints; i++)
        {
            float x = jumpHeight * Mathf.Cos((Mathf.PI / 180) * copy);
            float y = jumpHeight * Mathf.Sin((Mathf.PI / 180) * copy);
            points[i] = new Vector3(transform.position.x, transform.position.y + y, middle - x);
            if (i == numPoints - 1)
                points[i].y = 1f;
            copy -= angle;
        }
    }

    private void coordinatesToLeft(float copyAngle, float middle)
    {
        // The same arc on the x axis, running from 180 - angle downward and ending at x = middle -
        // jumpHeight; coordinatesToRight steps upward and ends at x = middle + jumpHeight.
        float copy = copyAngle;
        for (int i = 0; i < numPoints; i++)
        {
            float x = jumpHeight * Mathf.Cos((Mathf.PI / 180) * copy);
            float y = jumpHeight * Mathf.Sin((Mathf.PI / 180) * copy);
            points[i] = new Vector3(middle - x, transform.position.y + y, transform.position.z);
            if (i == numPoints - 1)
                points[i].y = 1f;

            copy -= angle;
        }
    }

    private void coordinatesToRight(float copyAngle, float middle)
    {
        float copy = copyAngle;
        for (int i = 0; i < numPoints; i++)
        {
            float x = jumpHeight * Mathf.Cos((Mathf.PI / 180) * copy);
            float y = jumpHeight * Mathf.Sin((Mathf.PI / 180) * copy);
            points[i] = new Vector3(middle - x, transform.position.y + y, transform.position.z);
            if (i == numPoints - 1)
                points[i].y = 1f;

            copy += angle;
        }
    }

    private void setPoints(string direction)
    {
        switch (direction)
        {
            case "Up":
                // middle lies half of distanceMovement ahead, so the arc starts near the current
                // position and spans distanceMovement only when jumpHeight equals distanceMovement
                // / 2.
                coordinatesToUp(angle, transform.position.z + distanceMovement/2);
                break;
            case "Down":
                coordinatesToDown(180 - angle, transform.position.z - distanceMovement/2);
                break;
            case "Left":
                coordinatesToLeft(180 - angle, transform.position.x - distanceMovement/2);
                break;                
            case "Right":
                coordinatesToRight(angle, transform.position.x + distanceMovement/2);
                break;
        }
    }
    private void refreshPosition()
    {
        time += Time.deltaTime;
        // The fraction restarts for each point, so each segment ends on its point after
        // timeMovement / numPoints seconds; timeMovement 0.3 with six points gives 0.05 s per
        // point.
        transform.position = Vector3.Slerp(transform.position, points[index], time / (timeMovement/numPoints));
    }

    private bool moveJumpFinished()
    {
        return time / (timeMovement/numPoints) >= 1;
    }

    private void restartVariables()
    {
        moveJump = false;
        moveJumpPlatform = false;
        numPoints = 180 / angle;
        index = 0;
        time = 0;
    }

    public void startMoveJump(string direction, float size)
    {
        moveJump = true;
        setPoints(direction);
        // A direction other than the four handled leaves the previous points in place, and only
        // the last height is updated.
        points[numPoints - 1].y = size;
    }

    public void startMoveJumpPlatforms(Vector3 platform, Vector3 middlePosition)
    {
        moveJumpPlatform = true;
        points[0] = middlePosition;
        points[1] = platform;
        // Overrides the count so Update stops after two points; restartVariables restores it
        // afterwards.
        numPoints = 2;
    }

    public bool isMoving()
    {
        // Reports only the arc jump; a platform move in progress returns false.
        return moveJump;
    }

    public void stopJump()
    {
        restartVariables();
    }

    private void Start()
    {
        numPoints = 180 / angle;
        points = new Vector3[numPoints];
        restartVariables();
    }

    private void Update()
    {
        if (moveJump)
        {
            refreshPosition();
            if (moveJumpFinished())
            {
                index++;
                time = 0;
                if (index >= numPoints)
                {
                    transform.position = points[index - 1];
                    restartVariables();
                }
            }
        } else if (moveJumpPlatform)
        {
            refreshPosition();
            if (moveJumpFinished())
            {
                index++;
                time = 0;
                if (index >= numPoints)
                {
                    transform.position = points[index-1];
                    restartVariables();
                }
            }
        }
    }
}
