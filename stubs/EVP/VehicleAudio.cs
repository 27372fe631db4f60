// Stand-in for Edy's Vehicle Physics (EVP): the vehicle audio components. IVehicleAudio is the base of the
// game's AIMVehicleAudio; nothing here makes a sound.
using UnityEngine;

namespace EVP
{
    public abstract class IVehicleAudio : MonoBehaviour { }

    public class VehicleAudio : IVehicleAudio { }

    public class VehicleTireEffects : MonoBehaviour { }
}
