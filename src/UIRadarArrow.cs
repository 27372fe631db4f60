/*
 * Turns this object so it points from the vehicle camera toward the current radar. On enable it
 * takes the active vehicle camera and subscribes to the radar-change event of RadarInGameManager,
 * and it unsubscribes on disable. Update aims the object each frame once a radar has been
 * reported.
 */
using UnityEngine;
using System;

public class UIRadarArrow : MonoBehaviour
{
    [NonSerialized]
    RadarInGameManager radarIngameManager;

    Transform aimCam;
    Transform currentRadar;

    void OnEnable()
    {
        if(ActionPhaseLogic.activeInstance != null)
        {

            if(ActionPhaseLogic.activeInstance.vehicleCamera != null)
            {
                aimCam = ActionPhaseLogic.activeInstance.vehicleCamera.transform;
                // The manager is cached across enable cycles, so OnDisable unsubscribes from the
                // same instance it subscribed to.
                if (radarIngameManager == null) radarIngameManager = RadarInGameManager.Instance;
                if (radarIngameManager != null)
                {
                    radarIngameManager.CurrentRadarChanged += OnCurrentRadarChanged;
                }
            }
        }
    }

    void OnDisable()
    {
        if (radarIngameManager != null)
        {
            radarIngameManager.CurrentRadarChanged -= OnCurrentRadarChanged;
        }
    }

    void OnCurrentRadarChanged(Transform radarTrigger)
    {
        currentRadar = radarTrigger;
    }

    void Update()
    {
        if(currentRadar != null)
        {
            // LookRotation of the vector from the camera to the radar, e.g. camera at the origin
            // and radar at (0,0,10) gives the identity rotation.
            transform.rotation = Quaternion.LookRotation(currentRadar.position - aimCam.position);
        }
    }
}
