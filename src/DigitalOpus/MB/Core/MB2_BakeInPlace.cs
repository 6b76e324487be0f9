/*
 * A static entry point that takes a mesh combiner, the objects to bake and a progress callback. As
 * written, a call to it does nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using DigitalOpus.MB.Core;

namespace DigitalOpus.MB.Core
{
    public class MB2_BakeInPlace
    {
        public static void BakeMeshesInPlace(MB2_MeshCombiner mom, List<GameObject> objsToMesh, ProgressUpdateDelegate updateProgressBar)
        {
        	
        }
    }

}
