using System;
using UnityEngine;

[Serializable]
public class BlueprintInfo
{
    #region data
    public Blueprint_DAO persistentData;
    public BlueprintID blueprint;
    public CarID carID;
    #endregion data

    public int AmountOwned { get; set; }

    /// <summary>
    /// Blueprints of this one's car the player needs: every piece of it.
    /// </summary>
    public int amountToUnlock { get; private set; }

    /// <summary>
    /// The amount held in the saved record; with no record, none.
    /// </summary>
    public void getAmount()
    {
        AmountOwned = persistentData != null ? persistentData.amount : 0;
    }

    public void setAmounttoUnlock(BlueprintInfo bluePrintInfo)
    {
        amountToUnlock = ManagerBlueprint.Instance.GetBlueprintsInfoByCarID(bluePrintInfo.carID).Length;
    }

    public void GetSavedGame()
    {
        // If user has a user_id let data manager handle the fetch from the server.
        if (ManagerSocial.Instance.IsUserAuthenticated())
        {
            //if use is retrying, check who origianl server responder was
            int server = 1; //new try, take server 1
            // A retry uses the server that was asked before; a fresh fetch, or a negative value,
            // uses server 1.
            if (SaveSerializationManager.retryGetPlayer && SaveSerializationManager.serverRetryAsked >= 0)
            {
                server = SaveSerializationManager.serverRetryAsked;
            }

            var inFrontCar = SaveSerializationManager.Instance.GetPlayerItem(server) as SavedGame_DAO;

            if (inFrontCar != null)
            {
                foreach (Blueprint_DAO blueprintData in inFrontCar.blueprintPayloadData)
                {
                    // The last match wins; if nothing matches, persistentData keeps its old value.
                    if (blueprint == blueprintData.blueprintID)
                    {
                        persistentData = blueprintData;
                    }
                }

                // Applied even when no record matched the blueprint.
                getAmount();
            }
            else
            {
                CrashReportingManager.Log(new CrashData { reason = "DevUser", stackTrace = "Player is null" });
            }
        }
    }
}
