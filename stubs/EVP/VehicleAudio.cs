// Stand-in for Edy's Vehicle Physics (EVP): the vehicle audio and tire effects components. IVehicleAudio is
// the base of the game's AIMVehicleAudio; nothing here makes a sound or draws a mark.
using UnityEngine;

namespace EVP
{
    public abstract class IVehicleAudio : MonoBehaviour { }

    public class VehicleAudio : IVehicleAudio { }

    public class VehicleTireEffects : MonoBehaviour
    {
        // Width of the tire marks, measured from the wheel's centre plane.
        public float tireWidth = 0.2f;
    }
}
