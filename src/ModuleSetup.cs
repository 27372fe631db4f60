using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Asset listing available module types and which ones are selected.
/// </summary>
public class ModuleSetup : ScriptableObject
{
    public void Init()
    {
        if (fullModuleConfiguration == null)
            fullModuleConfiguration = new List<ModuleConf>();
        CleanModuleConfiguration();
        GetModuleTypeList();
    }

    /// <summary>
    /// Every profile module of the game gets an entry; a new one starts unselected.
    /// </summary>
    public void GetModuleTypeList()
    {
        foreach (Type type in typeof(ProfileModule).Assembly.GetTypes())
        {
            if (type.IsSubclassOf(typeof(ProfileModule)) && !type.IsAbstract && !fullModuleConfiguration.Contains(type))
                fullModuleConfiguration.Add(new ModuleConf { moduleType = new SerializableType { type = type } });
        }
    }

    /// <summary>
    /// Entries whose module type no longer exists are dropped.
    /// </summary>
    private void CleanModuleConfiguration()
    {
        fullModuleConfiguration.RemoveAll(conf => conf.moduleType == null || conf.moduleType.type == null);
    }

    public List<ModuleConf> fullModuleConfiguration;

    [Serializable]
    public class ModuleConf
    {
        /// <summary>
        /// Module type kept in serializable form so Unity can store it in the asset.
        /// </summary>
        public SerializableType moduleType;

        public bool selected;
    }
}
