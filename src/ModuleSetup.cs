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
    }

    public void GetModuleTypeList()
    {
    }

    private void CleanModuleConfiguration()
    {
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
