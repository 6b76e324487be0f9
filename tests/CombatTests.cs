using UnityEngine;
using Xunit;

/// <summary>
/// Hit detection (C7): shots and blasts are tested against the game's own mesh colliders, which
/// test triangles on the CPU (a static mesh in its object's coordinates, a skinned mesh as its
/// bones pose it).
/// </summary>
public class CombatTests : EngineTest
{
    // One triangle around the origin of its object, facing -z (toward a shooter at the origin).
    static Mesh Triangle()
    {
        Mesh mesh = new Mesh();
        mesh.vertices = new[] { new Vector3(-1, -1, 0), new Vector3(0, 1, 0), new Vector3(1, -1, 0) };
        mesh.uv = new[] { new Vector2(0, 0), new Vector2(0, 1), new Vector2(1, 0) };
        mesh.triangles = new[] { 0, 1, 2 };
        return mesh;
    }

    static GameObject StaticTarget(string name, Vector3 position)
    {
        GameObject go = new GameObject(name);
        go.transform.position = position;
        go.AddComponent<MeshFilter>().sharedMesh = Triangle();
        go.AddComponent<StaticMeshCollider>();
        return go;
    }

    static GameObject SkinnedTarget(string tag, Transform bone)
    {
        Mesh mesh = Triangle();
        mesh.boneWeights = new[] { new BoneWeight { weight0 = 1 }, new BoneWeight { weight0 = 1 }, new BoneWeight { weight0 = 1 } };
        mesh.bindposes = new[] { Matrix4x4.identity };
        GameObject go = new GameObject("body");
        go.tag = tag;
        SkinnedMeshRenderer renderer = go.AddComponent<SkinnedMeshRenderer>();
        renderer.sharedMesh = mesh;
        renderer.bones = new[] { bone };
        go.AddComponent<SkinnedMeshCollider>();
        return go;
    }

    [Fact]
    public void AShotHitsTheNearestMeshColliderInFrontAndChainsTheOnesBehindIt()
    {
        GameObject far = StaticTarget("far", new Vector3(0, 0, 10));
        GameObject near = StaticTarget("Bip001 Head", new Vector3(0, 0, 5));
        StaticTarget("behind", new Vector3(0, 0, -5));
        Host.Frame();

        AbsShooterHit hit;
        Assert.True(ShooterHitHelper.Raycast(new Ray(Vector3.zero, Vector3.forward), out hit));

        Assert.IsType<ShooterStaticMeshHit>(hit);
        Assert.Same(near, hit.gameObject);
        Assert.Equal(5f, hit.distance, 3);
        Assert.Equal(5f, hit.point.z, 3);
        Assert.Same(far, hit.extraHit.gameObject);
        Assert.Null(hit.extraHit.extraHit);

        // Beside the triangles, beyond the distance, or on a layer left out: no hit.
        Assert.False(ShooterHitHelper.Raycast(new Ray(new Vector3(5, 0, 0), Vector3.forward), out hit));
        Assert.Null(hit);
        Assert.False(ShooterHitHelper.Raycast(new Ray(Vector3.zero, Vector3.forward), out hit, 4f, -1));
        near.layer = 8;
        far.layer = 8;
        Assert.False(ShooterHitHelper.Raycast(new Ray(Vector3.zero, Vector3.forward), out hit, 999, LayerHelper.ExceptLayer(8)));
    }

    [Fact]
    public void ASkinnedHitFollowsThePoseOfTheBonesAndCarriesTheTagOfTheBodyPart()
    {
        Transform bone = new GameObject("Bip001 Spine").transform;
        bone.position = new Vector3(0, 0, 3);
        GameObject body = SkinnedTarget("Head", bone);
        Host.Frame();

        AbsShooterHit hit;
        Assert.True(ShooterHitHelper.Raycast(new Ray(Vector3.zero, Vector3.forward), out hit));
        ShooterSkinnedMeshHit skinnedHit = Assert.IsType<ShooterSkinnedMeshHit>(hit);
        Assert.Same(body, hit.gameObject);
        Assert.Equal("Head", skinnedHit.hitTag);
        Assert.Equal(3f, hit.point.z, 3);

        // The bone moves on: the next shot meets the mesh where the bone has taken it.
        bone.position = new Vector3(0, 0, 7);
        Assert.True(ShooterHitHelper.Raycast(new Ray(Vector3.zero, Vector3.forward), out hit));
        Assert.Equal(7f, hit.distance, 3);
    }

    [Fact]
    public void ABlastFindsTheMeshCollidersWithinItsRadius()
    {
        GameObject inside = StaticTarget("drum", new Vector3(3, 0, 0));
        GameObject outside = StaticTarget("wall", new Vector3(9, 0, 0));
        GameObject off = StaticTarget("off", new Vector3(1, 0, 0));
        off.GetComponent<StaticMeshCollider>().enabled = false;
        Host.Frame();

        AbsShooterHit[] hits = ShooterHitHelper.OverlapSphere(Vector3.zero, 4f);

        Assert.Single(hits);
        Assert.Same(inside, hits[0].gameObject);
        Assert.Equal(inside.transform.position, hits[0].point);
    }
}
