/*
 * Merges the meshes of chosen MeshFilters into one mesh drawn by a SkinnedMeshRenderer on this
 * object, so many parts render as one. Merge first sizes every buffer from the summed lengths,
 * then copies each mesh in turn. While copying, it shifts each mesh's triangle indices and binds
 * all of its vertices to that mesh's own transform as a bone, then hides the source renderers.
 * Start merges only when the list was already filled in the Inspector.
 */
using UnityEngine;
using System.Collections.Generic;

public class MeshMerger : MonoBehaviour
{
    public Material material;
    public List<MeshFilter> meshFilters = new List<MeshFilter>();

    public void Merge()
    {
        // An empty list is filled from every MeshFilter under this object, its own included.
        if (meshFilters.Count == 0)
        {
            Component[] meshList = gameObject.GetComponentsInChildren(typeof(MeshFilter));
            meshFilters = new List<MeshFilter>(meshList.Length);
            foreach (MeshFilter m in meshList)
                meshFilters.Add((MeshFilter)m);

        }


        int vertexCount = 0;
        int normalCount = 0;
        int triCount = 0;
        int total_uv = 0;

        foreach (MeshFilter mesh in meshFilters)
        {
            if (mesh != null)
            {
                vertexCount += mesh.mesh.vertices.Length;
                normalCount += mesh.mesh.normals.Length;
                triCount += mesh.mesh.triangles.Length;
                total_uv += mesh.mesh.uv.Length;
                // The first non-null part's material is used when none was set.
                if (material == null)
                    material = mesh.gameObject.renderer.material;
            }
        }

        Vector3[] vertices = new Vector3[vertexCount];
        Vector3[] normals = new Vector3[normalCount > 0 ? vertexCount : 0];
        Transform[] transforms = new Transform[meshFilters.Count];
        Matrix4x4[] bindPoses = new Matrix4x4[meshFilters.Count];
        BoneWeight[] boneCollection = new BoneWeight[vertexCount];
        int[] triangles = new int[triCount];
        Vector2[] uvLists = new Vector2[total_uv > 0 ? vertexCount : 0];

        int v = 0, u = 0;
        int t = 0;
        int uv = 0;


        int mNum = 0;
        foreach (MeshFilter mesh in meshFilters)
        {
            if (mesh == null)
                continue;
            // Triangles are copied before the vertices so u still holds this mesh's first vertex
            // index; with meshes of 4 and 3 vertices, the second mesh's index 0 becomes 4.
            foreach (int tri in mesh.mesh.triangles)
                triangles[t++] = tri + u;



            transforms[mNum] = mesh.transform;
            // An identity bind pose, with the part's transform as bone, keeps each vertex where
            // its part placed it and lets it follow that part.
            bindPoses[mNum] = Matrix4x4.identity;

            foreach (Vector3 vertex in mesh.mesh.vertices)
            {
                // Each vertex has full weight on one bone, the index of its mesh in the list.
                boneCollection[u].weight0 = 1;
                boneCollection[u].boneIndex0 = mNum;
                vertices[u++] = vertex;
            }

            foreach (Vector3 normal in mesh.mesh.normals)
                normals[v++] = normal;

            foreach (Vector2 unv in mesh.mesh.uv)
                uvLists[uv++] = unv;
            v = u;
            uv = u;

            mNum++;
            MeshRenderer render = mesh.gameObject.GetComponent(typeof(MeshRenderer)) as MeshRenderer;
            if (render != null)
                render.enabled = false;
        }

        Mesh combinedMesh = new Mesh();
        combinedMesh.name = gameObject.name;
        combinedMesh.vertices = vertices;
        combinedMesh.normals = normals;
        combinedMesh.boneWeights = boneCollection;
        combinedMesh.uv = uvLists;
        combinedMesh.triangles = triangles;
        combinedMesh.bindposes = bindPoses;

        SkinnedMeshRenderer smr = gameObject.GetComponent<SkinnedMeshRenderer>();
        if (smr == null)
            smr = gameObject.AddComponent(typeof(SkinnedMeshRenderer)) as SkinnedMeshRenderer;

        smr.sharedMesh = combinedMesh;
        smr.bones = transforms;

        renderer.material = material;

    }

    void Start()
    {
        if (meshFilters.Count > 0)
            Merge();
    }

}
