// Stand-in for Edy's Vehicle Physics (EVP): VehicleManager, which holds the vehicles of a scene and tells
// its listeners which one is selected.
using System;
using UnityEngine;

namespace EVP
{
    public class VehicleManager : MonoBehaviour
    {
        public VehicleController[] vehicles = new VehicleController[0];

        public VehicleController currentVehicle { get; private set; }

        public event Action<VehicleController> onVehicleChanged;

        void Start()
        {
            if (vehicles.Length > 0) SelectVehicle(0);
        }

        public void SelectVehicle(int index)
        {
            currentVehicle = vehicles[index];
            onVehicleChanged?.Invoke(currentVehicle);
        }
    }
}
