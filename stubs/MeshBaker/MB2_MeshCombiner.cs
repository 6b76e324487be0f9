// Stand-in for Mesh Baker's MB2_MeshCombiner (the mesh-baking library is not rebuilt): the game
// only passes one to MB2_BakeInPlace, whose body is empty.
namespace DigitalOpus.MB.Core
{
    public class MB2_MeshCombiner
    {
    }
}
