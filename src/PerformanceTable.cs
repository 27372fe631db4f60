/*
 * Picks and applies quality profiles from a list kept in an asset. A device's hardware figures are
 * matched against each profile's minimums, and the chosen profile is returned. ApplyProfile runs
 * every non-null module of a profile in list order, and each module pushes its own settings into
 * Unity. A profile's modules are looked up by exact runtime type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Performance table: Contiene todas las configuraciones
/// </summary>

[Serializable]
public class ProfileHardwareParams : IComparable
{
    public int ram;
    public int vRam;
    public int processorFrequency;

    /// <summary>
    /// Returns 1 when this object's figures meet or exceed every minimum in obj and -1 otherwise,
    /// never 0; a vRam minimum below 1 drops vRam from the test. Example: this ram 4, vRam 0, cpu
    /// 2000 against ram 2, vRam 0, cpu 1500 gives 1, but against vRam 1 it gives -1.
    /// </summary>
    public int CompareTo(object obj)
    {
        ProfileHardwareParams hardwareParams = (ProfileHardwareParams)obj;

        if(hardwareParams.vRam >= 1)
        {
            if (ram >= hardwareParams.ram && vRam >= hardwareParams.vRam && processorFrequency >= hardwareParams.processorFrequency)
                return 1;
            else
                return -1;
        }
        else
        {
            if (ram >= hardwareParams.ram && processorFrequency >= hardwareParams.processorFrequency)
                return 1;
            else
                return -1;
        }
    }
}

[CreateAssetMenu(fileName = "Performance Table", menuName = "ScriptableObjects/Performance Table")]
public class PerformanceTable : ScriptableObject
{
    public ModuleSetup moduleSetup;

    public List<Profile> profiles;
    public int targetFPS;
    public int minFPS = 10;
    public int maxFPS = 30;

    public Profile GetProfile(int profileIndex)
    {
        return profiles[profileIndex];
    }

    /// <summary>
    /// Matches the exact type only, so a subclass of T is not found; returns null when the profile
    /// has no such module.
    /// </summary>
    public T GetProfileModule<T>(Profile profile) where T : ProfileModule
    {
        return (T)profile.modules.Find(x => x.GetType() == typeof(T));
    }
    
    /// <summary>
    /// Aplica los perfiles
    /// </summary>
    /// <param name="profile">Profile aplicado</param>
    public void ApplyProfile(Profile profile)
    {
        //Modules
        if (profile.modules == null)
            return;

        foreach (var module in profile.modules)
        {
            if (module == null)
                continue;

            module.Apply();
        }
    }

    /// <summary>
    /// Aplica un perfil segun el hardware
    /// </summary>
    /// <param name="hardwareParams"></param>
    /// <returns></returns>
    public Profile ApplyProfileByHardware(ProfileHardwareParams hardwareParams)
    {
        // A profile qualifies when the device's params cover its minimums. A later qualifier
        // replaces the pick only if it also covers the current pick.
        int profileIndex = -1;
        ProfileHardwareParams topHardware = null;

        for (int i = 0; i < profiles.Count; ++i)
        {
            Profile currentProfile = profiles[i];

            int result = hardwareParams.CompareTo(currentProfile.hardwareParams);
            if(result >= 0)
            {
                if (topHardware == null || (topHardware != null && currentProfile.hardwareParams.CompareTo(topHardware) > 0))
                {
                    profileIndex = i;

                    topHardware = currentProfile.hardwareParams;
                }
            }

            // When no profile has qualified yet, a failing one sets the fallback to index 0; a
            // later qualifier still replaces it because topHardware stays null until something
            // qualifies.
            if(profileIndex == -1 && result < 0)
            {
                Debug.Log("Hardware params: " + hardwareParams.ram + ", " + hardwareParams.vRam + ", " + hardwareParams.processorFrequency);

                profileIndex = 0;
            }
        }


        return profiles[profileIndex];
    }
}
