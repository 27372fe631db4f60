using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class AIM_IngameLog : MonoBehaviour
{
    [Header("LOGS")]
    public List<string> error_output = new List<string>();
    public List<string> error_output_stack = new List<string>();
    public List<string> output = new List<string>();

    string stack;   // temporal var

    public static Action<string, LogType> NewLog;

    void Awake() => DontDestroyOnLoad(gameObject);

    /// <summary>
    /// Subscribe events for in game logging
    /// </summary>
    void OnEnable()
    {
        Application.logMessageReceived += HandleLog;
    }

    /// <summary>
    /// Unsubscribe events for in game logging
    /// </summary>
    void OnDisable()
    {
        Application.logMessageReceived -= HandleLog;
    }

    void HandleLog(string logString, string stackTrace, LogType type)
    {
        if (type == LogType.Error || type == LogType.Exception || type == LogType.Assert)
        {
            error_output.Add(logString);
            if (stackTrace != "")
            {
                string fstack = "";
                for(int i=0; i<stackTrace.Split('\n').Length; i++) {
                    if(i <= 3) {                                                        // EXCLUDE LOG TRACE CALLS                                          
                        continue;
                    }
                    if(stackTrace.Split('\n').Length > 0) {
                        if(!string.IsNullOrEmpty(stackTrace.Split('\n')[i])) {
                            fstack += stackTrace.Split('\n')[i];
                        }
                    } else {
                        fstack = stackTrace;
                    }
                }
                error_output_stack.Add(fstack);
            }
            else
            error_output_stack.Add("No stack trace");
        }
        else
        {
            output.Add(logString);
            if(stackTrace != "")
            stack = stackTrace;
        }

        // Trigger logs callbacks
        NewLog?.Invoke(logString, type);
    }

    public int GetNumErrors()
    {
        return error_output.Count;
    }

}
