/*
 * Shows the current vehicle's speed in km/h as a whole number and follows whichever vehicle the
 * manager reports as newly selected.
 */
using EVP;
using UnityEngine;
using UnityEngine.UI;

public class AIM_SimpleDashboard : MonoBehaviour
{
    public Text kmh;
    public VehicleController _vc;
    private VehicleManager vehicleManager;
    private VehicleController manager_selected_target;
    private int value;

    private void Update()
    {
        if (_vc == null)
            return;
        // The cast truncates toward zero, so 50.9 is shown as 50.
        value = (int)BrireVio.Utils.Conversor.FromMSToKmH(_vc.velocityMag);
        kmh.text = value.ToString();
    }

    private void OnEnable()
    {
        // The scene is searched each time this is enabled. Without a manager, the display stays on
        // the vehicle set in the inspector.
        vehicleManager = FindObjectOfType<VehicleManager>();
        if (vehicleManager != null)
            vehicleManager.onVehicleChanged += OnVehicleChanged;
    }

    private void OnDisable()
    {
        if (vehicleManager != null)
            vehicleManager.onVehicleChanged -= OnVehicleChanged;
    }

    private void OnVehicleChanged(VehicleController newVehicle)
    {
        manager_selected_target = newVehicle;
        _vc = newVehicle;
    }
}
