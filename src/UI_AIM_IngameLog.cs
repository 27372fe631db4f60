using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class UI_AIM_IngameLog : MonoBehaviour
{
    private AIM_IngameLog inGameLog;

    [Header("LOG OUTPUT")]
    public GameObject errorTab;
    public GameObject logTab;
    public GameObject allTab;
    
    public Image error_selectedTab;
    public Image tab_selectedTab;
    public Image all_selectedTab;
    
    [Header("DEBUG BUTTON")] 
    public RectTransform openCloseButton;
    
    public Text logText;
    public Text errorText, allText;
    public GameObject window;

    public Image errorAlert;        // alert when errors occur from tools, etc
    public Text errorAlertText;     // alert when errors occur from tools, etc

    Color originalColor;

    List<InfoLog> cachedLogs = new List<InfoLog>();

    struct InfoLog
    {
        public string text;
        public LogType type;
    }

    bool opened = false;
    UI_LogTypes currentLogType = UI_LogTypes.Log;

    public enum UI_LogTypes
    {
        Log,
        Error,
        All
    }

    void Start()
    {        
        errorAlert.enabled = false;
        errorAlertText.enabled = false;
        originalColor = errorAlert.color;
    }

    void OnEnable()
    {
        AIM_IngameLog.NewLog += OnNewLog;
        inGameLog = FindObjectOfType<AIM_IngameLog>();
        CreateTextsFromLog();
    }

    void OnDisable()
    {
        AIM_IngameLog.NewLog -= OnNewLog;
    }

    void CreateTextsFromLog()
    {
        if (!window.activeSelf) return;

        logText.text = "";
        errorText.text = "";
        allText.text = "";

        logText.resizeTextForBestFit = false;
        errorText.resizeTextForBestFit = false;
        allText.resizeTextForBestFit = false;

        for(int i=0; i<inGameLog.output.Count; i++)
        {
            if (i < 50)
            {
                logText.text += inGameLog.output[i] + "\n";
                allText.text += inGameLog.output[i] + "\n";
            }
        }

        for(int i=0; i<inGameLog.error_output.Count; i++)
        {
            if (i < 50)
            {
                errorText.text += inGameLog.error_output[i] + "\n";
                allText.text += inGameLog.error_output[i] + "\n";
            }
        }

        logText.resizeTextForBestFit = true;
        errorText.resizeTextForBestFit = true;
        allText.resizeTextForBestFit = true;
    }

    void OnNewLog(string logString, LogType type)
    {
        cachedLogs.Add(new InfoLog { text = logString, type = type });
    }

    void Update()
    {
        UpdateUI();
    }

    void UpdateUI()
    {
        // ERROR ALERT BOX
        // updated each frame to adapt to doblescreen resize
        // -----------------------------------------------------------------

        if(cachedLogs.Count > 0) {
            // RECEIVED NEW LOGS
            CreateTextsFromLog();
            for(int i = 0; i < cachedLogs.Count; i++)
            {
                UpdateLog(cachedLogs[i].text, cachedLogs[i].type);
            }
            cachedLogs.Clear();
        }
    }

    void UpdateLog(string logString, LogType type)
    {
        int error_count = inGameLog.GetNumErrors();

        errorAlertText.text = error_count.ToString();
        errorAlert.enabled = error_count > 0;
        errorAlertText.enabled = error_count > 0;

        CreateTextsFromLog();
    }

    public void ToggleWindow()
    {
        window.SetActive(!window.activeSelf);
        CreateTextsFromLog();
    }

    public void ErrorsTabClick()
    {
        currentLogType = UI_LogTypes.Error;

        errorTab.SetActive(true);
        logTab.SetActive(false);
        allTab.SetActive(false);

        all_selectedTab.enabled = false;
        tab_selectedTab.enabled = false;
        error_selectedTab.enabled = true;
    }

    public void LogsTabClick()
    {
        currentLogType = UI_LogTypes.Log;

        errorTab.SetActive(false);
        logTab.SetActive(true);
        allTab.SetActive(false);

        all_selectedTab.enabled = false;
        error_selectedTab.enabled = false;
        tab_selectedTab.enabled = true;
    }

    public void AllTabClick()
    {
        currentLogType = UI_LogTypes.All;

        errorTab.SetActive(false);
        logTab.SetActive(false);
        allTab.SetActive(true);

        tab_selectedTab.enabled = false;
        error_selectedTab.enabled = false;
        all_selectedTab.enabled = true;
    }
}
