// Stand-in for the iTS traffic system: TSLaneInfo, one lane of the road network as the points a traffic
// car drives through in order.
using System;
using UnityEngine;

[Serializable]
public class TSLaneInfo
{
    [Flags]
    public enum VehicleType { Light = 1, Medium = 2, Heavy = 4 }

    public Vector3[] points;
}
