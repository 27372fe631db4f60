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

    public void GetSavedGame()
    {
        // If user has a user_id let data manager handle the fetch from the server.
        if (GameController.hasUserID)
        {
            //if use is retrying, check who origianl server responder was
            int server = 1; //new try, take server 1
            // A retry uses the server that was asked before; a fresh fetch, or a negative value,
            // uses server 1.
            if (GameController.retryGetPlayer && GameController.serverRetryAsked >= 0)
            {
                server = GameController.serverRetryAsked;
            }

            var inFrontCar = SaveSerializationManager.Instance.GetPlayerItem(server) as SavedGame_DAO;

            if (inFrontCar != null)
            {
                foreach (Blueprint_DAO blueprintData in inFrontCar.blueprintPayloadData)
                {
                    // The last match wins; if nothing matches, persistentData keeps its old value.
                    if (carID.type == blueprintData.carID.type)
                    {
                        persistentData = blueprintData;
                    }
                }

                // Applied even when no blueprint matched the car.
                blueprint.setFromPersistentDataObject(persistentData);
            }
            else
            {
                CrashReporter.SendEventCrashlytics("DevUser", "Player is null");
            }
        }
    }
}
