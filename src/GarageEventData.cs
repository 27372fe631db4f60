/*
 * Declares two enums, one for gameplay camera views and one for garage button actions, each
 * numbered implicitly from 0.
 */
using UnityEngine;

public enum GameplayCameraView
{
    ThirdPersonCamera,
    LeftFrontWheelCamera,
    HoodCamera,
    InteriorCamera
}

public enum GarageButtonInteraction
{
    Drive,
    Claim,
    Buy,
    DriveWorkshop
}
