using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(PolygonCollider2D))]
public class ColliderToMesh : MonoBehaviour
{
    private PolygonCollider2D pc2;

    void Start()
    {
        AllTheRenderThingFromTheStart();
    }

    void AllTheRenderThingFromTheStart()
    {
        pc2 = gameObject.GetComponent<PolygonCollider2D>();

        Mesh msh = new Mesh();

        List<Vector2> tempPoints = new List<Vector2>(pc2.points);

        bool radiusBuggedOut = false;
        foreach (Vector2 u2 in tempPoints)
        {
            // Any collider point further than 11 units from the origin on either axis skips the
            // mesh entirely, and the MeshFilter keeps its previous mesh.
            if (Mathf.Abs(u2.x) > 11.0f || Mathf.Abs(u2.y) > 11)
            {
                Debug.Log("BUGGED OUT!!!! " + tempPoints.Count + " " + u2.ToString());
                radiusBuggedOut = true;
            }
        }

        if (!radiusBuggedOut)
        {
            //Convert PolygonCollider2D to vertices for a mesh
            msh.vertices = System.Array.ConvertAll(tempPoints.ToArray(), i => (Vector3)i);

            Triangulator tr = new Triangulator(pc2.points);

            msh.triangles = tr.Triangulate();

            msh.RecalculateNormals();
            msh.RecalculateBounds();

            GetComponent<MeshFilter>().mesh = msh;
        }
    }
}
