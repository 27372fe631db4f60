// Stand-in for Edy's Vehicle Physics (EVP): GroundMaterial, the kind of surface that a physic material
// stands for.
using System;
using UnityEngine;

namespace EVP
{
    [Serializable]
    public class GroundMaterial
    {
        public enum SurfaceType { Hard, Soft }

        public PhysicMaterial physicMaterial;
        public SurfaceType surfaceType;
    }
}
