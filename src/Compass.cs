/*
 * Rotates this object each frame by the compass's true heading, which needs the location service
 * started in Start.
 */
using UnityEngine;

public class Compass : MonoBehaviour
{
    void Start()
    {
        Input.location.Start();
    }

    void Update()
    {
        // The first frame only enables the compass, so rotation starts on a later frame.
        if (Input.compass.enabled == false)
        {
            Input.compass.enabled = true;
        }
        else
        {
            // The heading is negated so the object turns opposite to the device.
            transform.rotation = Quaternion.Euler(0, 0, -Input.compass.trueHeading);
        }
    }
}
