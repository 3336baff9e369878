/*
 * Swings its object back and forth around z at 30 degrees per second.
 */
using UnityEngine;

public class Rope : MonoBehaviour
{
    bool test = false;
    bool isRotation = true;


    void Update()
    {
        // rotation.z is the quaternion component sin(angle/2), so 0.3 turns the swing around at
        // about 35 degrees either side.
        if (transform.rotation.z > 0.3f)
        {
            isRotation = false;
        }
        else if (transform.rotation.z < -0.3f)
        {
            isRotation = true;
        }

        if (isRotation)
        {
            transform.Rotate(Vector3.forward * Time.deltaTime * 30f);
        }
        else
        {
            transform.Rotate(Vector3.back * Time.deltaTime * 30f);
        }

    }
}
