/*
 * Serializable profile record pairing a name, colour, module list and hardware parameters with a
 * minimum and maximum FPS.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Profile
{
    public string nameId;
    public Color profileColor;
    public List<ProfileModule> modules;
    public ProfileHardwareParams hardwareParams;

    public int minFPS;
    public int maxFPS;
}
