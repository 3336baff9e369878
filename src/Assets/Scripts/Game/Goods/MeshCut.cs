/*
 * Splits a target's mesh into two new sibling objects along a plane through point, with normal dir
 * × up. Each piece gets the target's material and a Rigidbody pushed along dir and out to its own
 * side, and then the target is hidden. Point is moved into mesh space by subtracting the target's
 * position only, so the target's rotation and scale are not applied to the plane.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 切割物体：过 point、含飞行方向和竖直方向的平面把网格切成两块，向两边推开
/// </summary>
public class MeshCut : MonoBehaviour
{
    public void Cut(GameObject target, Vector3 point, float force, Vector3 dir)
    {
        Mesh mesh = target.GetComponent<MeshFilter>().mesh;
        Vector3 normal = Vector3.Cross(dir, Vector3.up).normalized;
        Vector3 center = point - target.transform.position;
        // Side 1 keeps what lies along the normal and names the piece _0, and side -1 keeps the
        // rest for _1. For example, dir = (0,0,1) gives normal (-1,0,0), so _0 keeps x ≤ point.x
        // and is pushed toward -x.
        for (int side = 1; side >= -1; side -= 2)
        {
            List<Vector3> vertices = new List<Vector3>();
            List<int> triangles = new List<int>();
            for (int i = 0; i < mesh.triangles.Length; i += 3)
            {
                // 三角形在这一侧的部分
                List<Vector3> poly = new List<Vector3>();
                for (int j = 0; j < 3; j++)
                {
                    Vector3 a = mesh.vertices[mesh.triangles[i + j]];
                    Vector3 b = mesh.vertices[mesh.triangles[i + (j + 1) % 3]];
                    float da = Vector3.Dot(a - center, normal) * side;
                    float db = Vector3.Dot(b - center, normal) * side;
                    if (da >= 0)
                    {
                        poly.Add(a);
                    }
                    // The strict product skips an endpoint lying on the plane, which the da >= 0
                    // test already kept, and such a point is kept by both sides. da/(da-db) is the
                    // fraction along a→b, so da = 1, db = -3 gives 0.25.
                    if (da * db < 0)
                    {
                        poly.Add(a + (b - a) * (da / (da - db)));
                    }
                }
                // A triangle clipped by one plane is convex with at most four corners, so it is
                // fanned from its first corner, offset by the vertices already added. Four corners
                // give (0,1,2) and (0,2,3), and fewer than three give nothing.
                for (int j = 2; j < poly.Count; j++)
                {
                    triangles.AddRange(new int[] { vertices.Count, vertices.Count + j - 1, vertices.Count + j });
                }
                vertices.AddRange(poly);
            }

            GameObject piece = new GameObject(target.name + (side > 0 ? "_0" : "_1"));
            piece.transform.SetParent(target.transform.parent);
            piece.transform.position = target.transform.position;
            piece.AddComponent<MeshFilter>().mesh = new Mesh { vertices = vertices.ToArray(), triangles = triangles.ToArray() };
            piece.AddComponent<MeshRenderer>().material = target.GetComponent<Renderer>().material;
            piece.AddComponent<Rigidbody>().AddForce((dir + normal * side) * force);
        }
        target.SetActive(false);
    }
}
