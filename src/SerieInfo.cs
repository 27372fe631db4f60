/*
 * Serializable link between one series entry and its saved record. GetSavedGame copies the record
 * at serieID from the manager's saved array into this entry and its Series, and score updates read
 * the record back from the Series.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class SerieInfo
{
    public int serieID = -1;
    public bool completed;

    public Series serie;
    [HideInInspector] public Series_DAO seriePersistentData;

    #region Interface
    public void GetSavedGame()
    {
        ManagerSeries seriesController = ManagerSeries.Instance.GetSavedGame();

        // IDs outside the array, including the default -1, leave the entry unchanged.
        if (this.serieID >= 0 && this.serieID < seriesController.seriesDAO.Length)
        {
            this.seriePersistentData = seriesController.seriesDAO[this.serieID];
            this.completed = this.seriePersistentData.completed;
            this.serie.GetSavedGame(this.seriePersistentData);
        }
    }

    #region Callback UI Elements

    public void SetCompleted()
    {
        this.serie.SetCompleted();
    }

    public void SetBestScore(float newScore, int stars)
    {
        this.serie.SetBestScore(newScore, stars);
        // The Series holds the updated record, so it is copied back here.
        this.seriePersistentData = this.serie.seriePersistentData;
    }
    #endregion


    #endregion

    #region Challenge
    /// <summary>
    /// The serie to play is this one.
    /// </summary>
    public void GetChallenge()
    {
        ManagerSeries challengeManager = ManagerSeries.Instance;
        challengeManager.GetChallenge(this);
    }
    #endregion
}
