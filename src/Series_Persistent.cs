/*
 * Stores progress for one series: Series_Persistent owns a Series_DAO keyed by series ID and moves
 * it through the Data_Persistent file and cloud helpers under SAVE_FILE. The ID constructor calls
 * Init, which runs base Init with the ID and then creates a new DAO carrying the same ID. The
 * parameterless constructor leaves seriesDAO null. Series_DAO keeps completion, a star count and a
 * best score behind properties whose setters assign only when the value differs.
 */
using System;
using UnityEngine.UI;
    
[Serializable]
public class Series_Persistent : Data_Persistent
{
    public Series_DAO seriesDAO;

    public Series_Persistent()
    {
        
    }

    /// <summary>
    /// Calling Init again replaces seriesDAO and drops any progress held in memory.
    /// </summary>
    public override void Init(int serieID)
    {
        base.Init(serieID);
        seriesDAO = new Series_DAO { serieID = serieID };
    }


    public Series_Persistent(int serieID)
    {
        Init(serieID);
    }

    public override void SetDataToFileAndCloud()
    {
        base.SetDataToFileAndCloud();
        base.SetDataToCloud<Series_DAO>(seriesDAO,SAVE_FILE);
    }

    public override void SetDataToFileFromCloud()
    {
        base.SetDataToFileFromCloud();
        base.SetDataToFile<Series_DAO>(this.seriesDAO, SAVE_FILE);
    }

    public override void DeleteFile()
    {
        base.DeleteFile();
        base.DeleteCloudFile<Series_DAO>(SAVE_FILE);
    }

    /// <summary>
    /// seriesDAO is passed by ref so the base loader can replace it; the loader's true or false
    /// result is passed back as is.
    /// </summary>
    public override bool GetDataFromFile()
    {
        if (base.GetDataFromFile<Series_DAO>(ref seriesDAO, SAVE_FILE))
        {

            return true;
        }

        return false;
    }

    public override void SetPlayerPref()
    {
       
    }
}

[Serializable]
public class Series_DAO : DAO
{
    public int serieID;
    
    private bool _completed;

    private int _stars;
    private float _bestScore;

    public bool completed
    {
        get
        {
            return _completed;
        }
        set
        {
            // Setting an equal value leaves the field untouched.
            if (_completed != value)
            {
                _completed = value;
            }
        }
    }

    public int stars
    {
        get
        {
            return _stars;
        }
        set
        {
            if (_stars != value)
            {
                _stars = value;
            }
        }
    }

    public float bestScore
    {
        get
        {
            return _bestScore;
        }
        set
        {
            if (_bestScore != value)
            {
                _bestScore = value;
            }
        }
    }
}
