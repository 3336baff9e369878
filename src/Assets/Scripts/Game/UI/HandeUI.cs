/*
 * Empty component whose Start and Update do nothing.
 */
using UnityEngine;

public class HandeUI : MonoBehaviour
{

    void Start()
    {}

    void Update()
    {}
}
