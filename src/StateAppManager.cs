/*
 * Keeps a running total of play time in PlayerPrefs for the app's singleton. Awake builds the
 * logger and Data, then loads the saved total. While enabled, each TimeManager.OnElapsedTime event
 * adds its value and saves at once. Awake runs before OnEnable, so data exists before the first
 * event arrives.
 */
using UnityEngine;

public class StateAppManager : Singleton<StateAppManager> {

    [System.Serializable]
    public class Data
    {
        private const string PLAY_TIME_KEY = "playTime";

        public float playTime;

		public void Load(bool readFromCloud = false)
		{
			playTime = PlayerPrefs.GetFloat(PLAY_TIME_KEY, 0f);
		}

		public void Save()
		{
			PlayerPrefs.SetFloat(PLAY_TIME_KEY, playTime);
		}

		/// <summary>
		/// Saves on every call, so the stored total never lags the in-memory one.
		/// </summary>
		public void AddPlayTime(float elapsedTime)
		{
			playTime += elapsedTime;
			Save();
		}
    }

    private Data data;

    private float gameTime;
    private string TAG;
    private string localTag;
    private Logger logger;

    /// <summary>
    /// Reads the saved play time, which then adds up each second of the game clock.
    /// </summary>
    void Awake()
    {
        Init();
        LoadData(false);
    }

    void OnEnable()
    {
        TimeManager.OnElapsedTime += OnElapsedTime;
    }

    /// <summary>
    /// Replaces data with a fresh Data whose playTime is 0, so LoadData must follow to restore the
    /// saved total.
    /// </summary>
    public void Init()
    {
        TAG = this.GetType().Name;
        localTag = this.GetType().Name;

        logger = new Logger(UnityEngine.Debug.unityLogger.logHandler);

        logger.Log(TAG, "Init");

        data = new Data();
    }

    void OnDisable()
    {
        logger.Log(TAG, "OnEventEnableAprovar");
        TimeManager.OnElapsedTime -= OnElapsedTime;

    }

    public void LoadData(bool loadCloudData)
    {
        logger.Log(TAG, "LoadData");

        data.Load(false);


        logger.Log(TAG, "playTime= " + data.playTime);

    }

    public void SaveData()
    {
        logger.Log(localTag, "SaveData");
        data.Save();

    }

    public void OnElapsedTime(float elapsedTime)
    {
        data.AddPlayTime(elapsedTime);
    }

    public float GetPlayTime()
    {
        return data.playTime;
    }

    public float GetGameTime()
    {
        return gameTime;
    }


}
