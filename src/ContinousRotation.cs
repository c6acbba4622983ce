/*
 * Spins the object about the world up axis at degrees per second, keeping only its yaw and
 * dropping any tilt.
 */
using UnityEngine;

//Makes that the entity rotates
public class ContinousRotation : MonoBehaviour {

    [Tooltip("Number of degrees per second that characters will rotate")]
    public float degrees;

    void Update ()
    {
        float y = transform.rotation.eulerAngles.y;
        transform.rotation = Quaternion.AngleAxis(y + Time.deltaTime * degrees, Vector3.up);
    }
}
