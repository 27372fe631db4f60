/*
 * Saves, restores, deletes and loads a TimeReward_DAO under SAVE_FILE through the generic
 * Data_Persistent helpers. The save, cloud-restore and delete overrides run the base version first
 * and then call the typed helper for this DAO.
 */
using System.Runtime.Serialization.Formatters.Binary;

public class TimeRewardsInfo_Persistent : Data_Persistent
{
    public TimeReward_DAO DAO;

    public TimeRewardsInfo_Persistent() { }

    public override void SetDataToFileAndCloud()
    {
        base.SetDataToFileAndCloud();
        base.SetDataToCloud<TimeReward_DAO>(DAO, SAVE_FILE);
    }

    public override void SetDataToFileFromCloud()
    {
        base.SetDataToFileFromCloud();
        base.SetDataToFile<TimeReward_DAO>(DAO, SAVE_FILE);
    }

    public override void DeleteFile()
    {
        base.DeleteFile();
        base.DeleteCloudFile<TimeReward_DAO>(SAVE_FILE);
    }

    /// <summary>
    /// DAO is passed by ref so the loader can assign it.
    /// </summary>
    public override bool GetDataFromFile()
    {
        return base.GetDataFromFile<TimeReward_DAO>(ref DAO, SAVE_FILE);
    }

    public override void SetPlayerPref()
    {
        
    }
}
