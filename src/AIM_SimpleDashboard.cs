using EVP;
using UnityEngine;
using UnityEngine.UI;

public class AIM_SimpleDashboard : MonoBehaviour
{
    public Text kmh;
    public VehicleController _vc;
    private VehicleManager vehicleManager;
    private VehicleController manager_selected_target;
    /// <summary>
    /// Kept as an int, so the readout shows whole numbers.
    /// </summary>
    private int value;

    private void Update() {}

    private void OnEnable() {}

    private void OnDisable() {}

    /// <summary>
    /// Called when the selected vehicle changes, to retarget the readout.
    /// </summary>
    private void OnVehicleChanged(VehicleController newVehicle) {}
}
