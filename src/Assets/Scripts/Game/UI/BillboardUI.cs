/*
 * Makes its object face the main camera every frame and keeps it at a height of at least 0.7.
 */
using UnityEngine;
using UnityEngine.UI;

public class BillboardUI : MonoBehaviour
{
    public Camera cameraToLookAt;
    void Start()
    {
        cameraToLookAt = Camera.main;
    }

    void Update()
    {
        // Look at the camera every frame
        Vector3 v = cameraToLookAt.transform.position - transform.position;
        v.x = v.z = 0.0f;
        // Aims at the camera's x and z at the object's own height, so it only turns about the
        // vertical axis; the 180 degree turn then points its front at the camera.
        transform.LookAt(cameraToLookAt.transform.position - v);
        transform.Rotate(Vector3.up, 180.0f);

        Vector3 pos = transform.position;
        if(pos.y < 0.7f) {
            pos.y = 0.7f;
            transform.position = pos;
        }
    }
}
