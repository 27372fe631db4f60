/*
 * Saves, restores, deletes and loads a DistanceRewardInfo_DAO under SAVE_FILE through the generic
 * Data_Persistent helpers. The save, cloud-restore and delete overrides first run the base version
 * and then call the typed helper for this DAO.
 */
using System.Runtime.Serialization.Formatters.Binary;

public class DistanceRewardsInfo_Persistent : Data_Persistent
{
    public DistanceRewardInfo_DAO DAO;

    public DistanceRewardsInfo_Persistent() { }

    public override void SetDataToFileAndCloud()
    {
        base.SetDataToFileAndCloud();
        base.SetDataToCloud<DistanceRewardInfo_DAO>(DAO, SAVE_FILE);
    }

    public override void SetDataToFileFromCloud()
    {
        base.SetDataToFileFromCloud();
        base.SetDataToFile<DistanceRewardInfo_DAO>(DAO, SAVE_FILE);
    }

    public override void DeleteFile()
    {
        base.DeleteFile();
        base.DeleteCloudFile<DistanceRewardInfo_DAO>(SAVE_FILE);
    }

    /// <summary>
    /// DAO is passed by ref so the loader can replace it, and the loader's result is returned
    /// unchanged.
    /// </summary>
    public override bool GetDataFromFile()
    {
        return base.GetDataFromFile<DistanceRewardInfo_DAO>(ref DAO, SAVE_FILE);
    }

    /// <summary>
    /// Left empty because this data writes nothing to player prefs.
    /// </summary>
    public override void SetPlayerPref()
    {

    }
}
