/*
 * Caches a mesh's vertices, texture coordinates and per-submesh triangle index lists once at
 * Start, then tests a ray against every triangle using the Möller–Trumbore ray–triangle method.
 * Each hit's point, face normal, distance and interpolated texture coordinate is appended to a
 * list the caller supplies. RayCast returns false until Start has run, because the MeshFilter is
 * only fetched there. Vertices are used as stored in the mesh, in its own coordinates, without
 * applying the object's transform. Hits are appended without clearing or sorting the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class StaticMeshCollider : MonoBehaviour
{
    private Mesh mesh;
    private MeshFilter mf;
    private int subMeshCount;
    /// <summary>
    /// One triangle index array per submesh, with three indices per triangle, filled by
    /// InitMeshInfo.
    /// </summary>
    private int[][] subMeshs;
    private Vector2[] uv;
    private Vector3[] vertices;
    /// <summary>
    /// When true, a triangle whose normal points along the ray (dot product &gt;= 0) is skipped, so
    /// only front faces as defined by winding order can be hit.
    /// </summary>
    public bool ignoreBackFaces = true;

    public struct HitInfo
    {
        public Transform transform;
        public Vector3 point;
        public Vector3 normal;
        public Vector2 uv;
        public float distance;
    }

    private List<HitInfo> hitInfos = new List<HitInfo>();

    /// <summary>
    /// Copies the mesh arrays once, so changes made to the mesh after Start are not seen by
    /// RayCast.
    /// </summary>
    private void InitMeshInfo()
    {
        Mesh mesh = mf.sharedMesh;

        vertices = mesh.vertices;

        uv = mesh.uv;

        subMeshCount = mesh.subMeshCount;

        subMeshs = new int[subMeshCount][];
        for (int i = 0; i < subMeshCount; ++i)
        {
            subMeshs[i] = mesh.GetTriangles(i);
        }
    }

    /// <summary>
    /// Tests every triangle of every submesh and appends one HitInfo per intersection to hitInfos.
    /// It returns true when the list is non-empty after the loop, which also counts entries that
    /// were already in the list before the call.
    /// </summary>
    public bool RayCast(Ray ray, ref List<HitInfo> hitInfos)
    {
        if (mf == null)
            return false;

        // only needs begin and direction
        // (the subsequent direction doesn't change)
        Vector3 path_begin = ray.origin;
        Vector3 path_direction = ray.direction;

        for (int i = 0; i < subMeshCount; ++i)
        {
            // get all triangles of a single sub mesh
            var index_array = subMeshs[i];

            for (int j = 0, max = index_array.Length; j < max; j += 3)
            {   
                int vertex_index_0 = index_array[j];
                int vertex_index_1 = index_array[j + 1];
                int vertex_index_2 = index_array[j + 2];

                // get all the vertices
                var vertex_0 = vertices[vertex_index_0];
                var vertex_1 = vertices[vertex_index_1];
                var vertex_2 = vertices[vertex_index_2];

                //find the plane it is on.
                Vector3 edge_1 = vertex_1 - vertex_0;
                Vector3 edge_2 = vertex_2 - vertex_0;

                // if area is zero, the triangle is malformed.
                Vector3 triangle_normal = Vector3.Cross(edge_1, edge_2);
                // A zero cross product means the edges are parallel or zero-length, so the
                // triangle has no area and cannot be hit.
                if (triangle_normal.x == 0f && triangle_normal.y == 0f && triangle_normal.z == 0f)
                    continue;

                if (ignoreBackFaces && Vector3.Dot(path_direction, triangle_normal) >= 0f)
                    continue;

                // get the plane the ray lies on 
                Vector3 plane_a = Vector3.Cross(path_direction, edge_2);
                // epsilon is the determinant; near zero means the ray runs parallel to the
                // triangle's plane.
                float epsilon = Vector3.Dot(edge_1, plane_a);

                Vector3 s;
                // For a negative determinant, s and epsilon are both negated, so the u and v tests
                // below can compare against the range 0 to epsilon without dividing first.
                if (epsilon > 0)
                    s = path_begin - vertex_0;
                else
                {
                    s = vertex_0 - path_begin;
                    epsilon = -epsilon;
                }


                // start the math, please don't follow it to closely - there are millions
                // like it out there.
                if (epsilon < 0.00001f)
                    continue;

                // true coordinate along e1 - check if it is in the triangles interval.
                float plane_u = Vector3.Dot(s, plane_a);
                // plane_u is still scaled by epsilon here, so the range 0 to epsilon corresponds
                // to the barycentric u range 0 to 1.
                if (plane_u < 0f || plane_u > epsilon)
                    continue;

                // true coordinate along e2 - check if it is in the triangle
                Vector3 plane_b = Vector3.Cross(s, edge_1);
                float plane_v = Vector3.Dot(path_direction, plane_b);
                // Requires v >= 0 and u + v <= 1 in the same scaled form, which puts the point
                // inside the triangle.
                if (plane_v < 0f || plane_v + plane_u > epsilon)
                    continue;

                // check the distance to the object
                float distance = Vector3.Dot(edge_2, plane_b);
                if (distance < 0f)
                    continue;

                // scale the variables we need to get them into barycentric coordinates
                float f = 1f / epsilon;
                // Division turns the scaled values into the ray parameter and barycentric weights;
                // for example, epsilon 2 and plane_u 0.5 give u = 0.25.
                distance *= f;
                plane_u *= f;
                plane_v *= f;

                // compute the actual resulting position
                Vector3 position = path_begin + distance * path_direction;

                // build up some data to build the result
                HitInfo hitInfo = new HitInfo
                {
                    transform = this.transform,
                    distance = Vector3.Distance(position, path_begin),
                    normal = triangle_normal,
                    point = position
                };

                // Interpolates as uv0 + (uv1 - uv0)·u + (uv2 - uv0)·v; with uv0 (0,0), uv1 (1,0),
                // uv2 (0,1), u 0.25 and v 0.5 the result is (0.25, 0.5).
                hitInfo.uv.x = uv[vertex_index_0].x + (uv[vertex_index_1].x - uv[vertex_index_0].x) * plane_u + (uv[vertex_index_2].x - uv[vertex_index_0].x) * plane_v;
                hitInfo.uv.y = uv[vertex_index_0].y + (uv[vertex_index_1].y - uv[vertex_index_0].y) * plane_u + (uv[vertex_index_2].y - uv[vertex_index_0].y) * plane_v;

                hitInfos.Add(hitInfo);
            }
        }

        if(hitInfos.Count ==0)
            return false;
        else
            return true;
    }

    void Start()
    {
        mf = gameObject.GetComponent<MeshFilter>();
        InitMeshInfo();
    }
}
