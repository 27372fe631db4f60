/*
 * Serializable camera setup and car spawn point records, plus the enum naming where a spawn came
 * from.
 */
using System;
using UnityEngine;

[Serializable]
public class CamerasConfiguration
{
    public GameplayCameraView cameraView;
    public bool shouldRenterInterior;
    public GameObject cameraRef;
}

public enum CarSpawnPointType
{
    Default,
    ChangeCar,
    ActionPhase,
    GaragePaint,
    Challenge,
    ChallengeReset,
    LifeGuard
}

[Serializable]
public class CarSpawnPoint
{
    public bool loadMapSector;
    public CarSpawnPointType cameFrom;
    public Scenes mapSector;
    /// <summary>
    /// Unity structs default to zero, so an unset point sits at the origin with an all-zero
    /// quaternion, not identity.
    /// </summary>
    public Vector3 globalPosition;
    public Quaternion globalRotation;
}
