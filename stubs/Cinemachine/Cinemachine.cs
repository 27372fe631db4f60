// Stand-in for Cinemachine: virtual cameras with their priority and lens, and the brain that the real camera
// holds. Nothing is rendered here, so the cameras hold the values that the code sets and reads.
using System;
using UnityEngine;

namespace Cinemachine
{
    [Serializable]
    public struct LensSettings
    {
        public float FieldOfView;
    }

    public class CinemachineVirtualCamera : MonoBehaviour
    {
        public int m_Priority = 10;
        public LensSettings m_Lens = new LensSettings { FieldOfView = 60f };
    }

    public class CinemachineBrain : MonoBehaviour { }
}
