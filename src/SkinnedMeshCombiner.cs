/*
 * Merges every skinned mesh under this object into one SkinnedMeshRenderer on it, once in Start.
 * Each child's bones, shifted weights and mesh in this object's space are gathered, and the child is
 * destroyed. The meshes are then combined and their main textures packed into one atlas. Each
 * vertex's UV is remapped into its source's atlas rectangle before the bones, weights and
 * bindposes are set.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkinnedMeshCombiner : MonoBehaviour
{
    void Start()
    {
        SkinnedMeshRenderer[] skinnedMeshRenderers = GetComponentsInChildren<SkinnedMeshRenderer>();

        List<Transform> combineBones = new List<Transform>();
        List<BoneWeight> combineBoneWeight = new List<BoneWeight>();
        List<CombineInstance> combineInstance = new List<CombineInstance>();

        List<Texture2D> textures = new List<Texture2D>();//所有材质上的贴图

        //计算总数量
        int count = 0;
        foreach (SkinnedMeshRenderer smr in skinnedMeshRenderers)
        {
            count += smr.sharedMesh.subMeshCount;
        }
        int[] vertex_count = new int[count];   //顶点个数
        int vertex_offset = 0;               //顶点偏移值

        //遍历所有资源 
        for (int i = 0; i < skinnedMeshRenderers.Length; ++i)
        {
            SkinnedMeshRenderer smr = skinnedMeshRenderers[i];

            //骨骼权重
            foreach (BoneWeight bw in smr.sharedMesh.boneWeights)
            {
                BoneWeight combine_bw = bw;
                // Bone indices are shifted by the number of bones already gathered from earlier
                // renderers, because combineBones is one concatenated list. For example, if the
                // first renderer has 20 bones, index 3 of the second renderer becomes 23.
                combine_bw.boneIndex0 += vertex_offset;
                combine_bw.boneIndex1 += vertex_offset;
                combine_bw.boneIndex2 += vertex_offset;
                combine_bw.boneIndex3 += vertex_offset;
                combineBoneWeight.Add(combine_bw);
            }
            vertex_offset += smr.bones.Length;

            //骨骼数据
            foreach (Transform t in smr.bones)
            {
                combineBones.Add(t);
            }

            //收集贴图
            if (smr.material.mainTexture != null)
            {
                textures.Add(smr.renderer.material.mainTexture as Texture2D);
            }
            else
            {
                textures.Add(Texture2D.whiteTexture);
            }


            CombineInstance ci = new CombineInstance();

            ci.mesh = smr.sharedMesh;
            vertex_count[i] = ci.mesh.vertexCount;

            //转换坐标位置 transform.localToWorldMatrix
            ci.transform = transform.worldToLocalMatrix * smr.transform.localToWorldMatrix;
            combineInstance.Add(ci);

            // Unity defers Destroy to the end of the frame, so the sharedMesh references stored
            // above are still usable for the combine below.
            Destroy(smr.gameObject);
        }

        //右乘自己的世界矩阵
        List<Matrix4x4> bindposes = new List<Matrix4x4>();

        for (int i = 0; i < combineBones.Count; ++i)
        {
            bindposes.Add(combineBones[i].worldToLocalMatrix * transform.localToWorldMatrix);
        }

        SkinnedMeshRenderer mr = gameObject.AddComponent<SkinnedMeshRenderer>();
        mr.sharedMesh = new Mesh();
        mr.sharedMesh.CombineMeshes(combineInstance.ToArray(), true, true);

        //合并贴图
        Texture2D texture = new Texture2D(128, 128);
        // PackTextures grows the atlas as needed and returns one normalized rectangle per texture,
        // in list order.
        Rect[]    rects   = texture.PackTextures(textures.ToArray(), 0);

        //修改
        Vector2[] combinedUvs = mr.sharedMesh.uv;
 
        Vector2[] uvs = new Vector2[combinedUvs.Length];
        int index = 0;
        int offsetCount = 0;
 
        for (int j = 0; j < uvs.Length; j++)
        {
            // Moves to the next source once j passes the running vertex total. With 100 and 50
            // vertices, j 0-99 use rects[0] and j 100-149 use rects[1].
            if (j >= vertex_count[index] + offsetCount)
            {
                offsetCount += vertex_count[index];
                index++;
            }

            // Lerp maps the original 0-1 UV into the source's atlas rectangle; u 0.5 in a rect
            // spanning 0 to 0.5 becomes 0.25.
            uvs[j].x = Mathf.Lerp(rects[index].xMin, rects[index].xMax, combinedUvs[j].x);
            uvs[j].y = Mathf.Lerp(rects[index].yMin, rects[index].yMax, combinedUvs[j].y);
        }
 
        //将材质绑定
        Material m_material = new Material(Shader.Find("Diffuse"));
        m_material.mainTexture = texture;
        mr.sharedMesh.uv = uvs;
        mr.sharedMaterial = m_material;
        mr.bones = combineBones.ToArray();
        mr.sharedMesh.boneWeights = combineBoneWeight.ToArray();
        mr.sharedMesh.bindposes = bindposes.ToArray();
        mr.sharedMesh.RecalculateBounds();
    }
}
