/*
 * Plain data per mark point: position, normal, tangent, posl and posr, intensity and lastIndex.
 */
using UnityEngine;

namespace EVP
{
    public class MarkPoint
    {
        public Vector3 pos;
        public Vector3 normal;
        public Vector4 tangent;
        public Vector3 posl;
        public Vector3 posr;
        public float intensity;
        public int lastIndex;
    }
}
