using UnityEngine;
using Debug = AimConsoleLog;

public class StateAppManager : Singleton<StateAppManager> {

    [System.Serializable]
    public class Data
    {
        public float playTime;

		public void Load(bool readFromCloud = false)
		{
		}

		public void Save()
		{
		}

		public void AddPlayTime(float elapsedTime)
		{
		}
    }

    private Data data;

    private float gameTime;
    private string TAG;
    private string localTag;
    private Logger logger;

    /// <summary>
    /// Must run before the other methods, which use the logger and data set here.
    /// </summary>
    public void Init()
    {
        TAG = this.GetType().Name;
        localTag = this.GetType().Name;

        logger = new Logger(UnityEngine.Debug.unityLogger.logHandler);

        logger.Log(TAG, "Init");

        data = new Data();
    }

    /// <summary>
    /// Uses the logger, so this assumes Init has run.
    /// </summary>
    void OnDisable()
    {
        logger.Log(TAG, "OnEventEnableAprovar");

    }

    public void LoadData(bool loadCloudData)
    {
        logger.Log(TAG, "LoadData");

        // Always reads local data, whatever loadCloudData says.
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
