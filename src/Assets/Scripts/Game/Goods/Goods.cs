/*
 * A track item: RigForce clears its isAlive flag and pushes its Rigidbody with dir times force.
 */
using UnityEngine;

public class Goods : MonoBehaviour
{
    public bool isAlive = true;

    // 被劈中，飞出去
    public void RigForce(float force, Vector3 dir)
    {
        isAlive = false;
        GetComponent<Rigidbody>().AddForce(dir * force);
    }
}
