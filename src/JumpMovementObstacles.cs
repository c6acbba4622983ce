/*
 * Bobs the object endlessly between heights 0.8 and 1.5 at 2 units per second, reversing at each
 * bound; jump starts false, so it moves down first.
 */
using UnityEngine;

public class JumpMovementObstacles : MonoBehaviour
{
    private float maxJump;
    private bool jump;

    void Start()
    {
        maxJump = 1.5f;
    }

    void Update()
    {
        if (jump)
        {
            transform.position += Vector3.up * 2f * Time.deltaTime;

            if (transform.position.y >= maxJump)
                jump = false;
        }else
        {
            transform.position += Vector3.down * 2f * Time.deltaTime;

            if (transform.position.y <= 0.8f)
                jump = true;
        }
    }
}
