/*
 * Builds a filled mesh from this object's PolygonCollider2D outline on Start, also in edit mode,
 * for the MeshRenderer to draw. Outline points become vertices in the same order, and Triangulator
 * returns triangle indices into that order.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(PolygonCollider2D))]
public class ColliderToMesh : MonoBehaviour
{
    private PolygonCollider2D polygonCollider;

    void Start()
    {
        AllTheRenderThingFromTheStart();
    }

    void AllTheRenderThingFromTheStart()
    {
        polygonCollider = gameObject.GetComponent<PolygonCollider2D>();

        Mesh msh = new Mesh();

        List<Vector2> tempPoints = new List<Vector2>(polygonCollider.points);

        // If any point lies more than 11 units from the origin on either axis, each such point is
        // logged and no mesh is assigned, leaving the filter's current mesh in place.
        bool radiusBuggedOut = false;
        foreach (Vector2 point in tempPoints)
        {
            if (Mathf.Abs(point.x) > 11.0f || Mathf.Abs(point.y) > 11)
            {
                Debug.Log("BUGGED OUT!!!! " + tempPoints.Count + " " + point.ToString());
                radiusBuggedOut = true;
            }
        }

        if (!radiusBuggedOut)
        {
            //Convert PolygonCollider2D to vertices for a mesh
            msh.vertices = System.Array.ConvertAll(tempPoints.ToArray(), i => (Vector3)i);

            Triangulator tr = new Triangulator(polygonCollider.points);

            msh.triangles = tr.Triangulate();

            msh.RecalculateNormals();
            msh.RecalculateBounds();

            GetComponent<MeshFilter>().mesh = msh;
        }
    }
}
