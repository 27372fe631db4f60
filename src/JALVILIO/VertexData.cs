/*
 * Holds two vertex arrays: permaVerts starts empty, chachedMesh starts null.
 */
using UnityEngine;

namespace JALVILIO
{
    public class VertexData
    {
        public Vector3[] permaVerts = new Vector3[0];

        public Vector3[] chachedMesh = null;
    }
}
