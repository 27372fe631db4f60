/*
 * Places the player's selected car at vehicleSpawnPoint, using a coroutine started in Start that
 * polls ManagerCarInfo once per frame. Until ManagerCarInfo is initialized, it loads car index 0
 * into the spawn point once through LRAssetAccess. After that, B3, R3 and Shilo get a VIP or
 * standard prefab from UpgradeableCarDatabase, but only when that placeholder load never ran.
 * Other cars load through LRAssetAccess unless the scene is RaceScene or a challenge scene.
 */
using System.Collections;
using UnityEngine;

public class VehicleLoader : MonoBehaviour
{
    public string sceneName;
    public bool challengeScene;
    public Transform vehicleSpawnPoint;

    private void Start()
    {
        StartCoroutine(CheckIfVehicleIsPresent());
    }

    private IEnumerator CheckIfVehicleIsPresent()
    {
        // isCarLoaded ends the polling loop; isCarB3Loaded records that the placeholder car was
        // loaded while ManagerCarInfo was not ready.
        var isCarLoaded = false;
        var isCarB3Loaded = false;

        // Waits one frame so singletons such as ManagerCarInfo and LRAssetAccess finish
        // their own Start before being read.
        yield return null;

        // Runs once per frame until a branch marks the car loaded or leaves the coroutine.
        while (!isCarLoaded)
        {
            if (ManagerCarInfo.Instance.initialized)
            {
                // The saved car's info, whose carID and upgradeLevel choose the prefab.
                var selectedCar = ManagerCarInfo.Instance.GetCarInfoByCarID(ManagerDAO.Instance.PlayerInfo.selectedCar);

                // B3, R3 and Shilo have their own prefabs in UpgradeableCarDatabase; every
                // other car goes through LRAssetAccess.
                if (selectedCar.carID == CarID.B3)
                {
                    // The prefab is spawned only if the placeholder was never loaded, that is,
                    // when ManagerCarInfo was ready on the first check. Otherwise the placeholder
                    // stays and the loop just ends.
                    if (!isCarB3Loaded)
                    {
                        GameObject vehicle;

                        // The VIP prefab needs a VIP pass or upgrade level 3 or more; level 2
                        // without the pass gives the standard prefab.
                        if (InAppsManager.Instance.HasPurchasedVipPass || selectedCar.upgradeLevel >= 3)
                        {
                            vehicle = UpgradeableCarDatabase.Instance.b3VIP;
                        }
                        else
                        {
                            vehicle = UpgradeableCarDatabase.Instance.b3;
                        }

                        // Spawned unparented at the spawn point's position, while R3 and Shilo
                        // become children of the spawn point.
                        Instantiate(vehicle, vehicleSpawnPoint.position, Quaternion.Euler(0, 0, 0));

                        isCarLoaded = true;

                        yield break;
                    }
                    else
                    {
                        // Nothing is spawned; the flag ends the loop once this yield resumes.
                        isCarLoaded = true;

                        yield return null;
                    }
                }
                else if (selectedCar.carID == CarID.R3)
                {
                    if (!isCarB3Loaded)
                    {
                        GameObject vehicle = null;

                        if (InAppsManager.Instance.HasPurchasedVipPass || selectedCar.upgradeLevel >= 3)
                        {
                            vehicle = UpgradeableCarDatabase.Instance.r3VIP;
                        }
                        else
                        {
                            vehicle = UpgradeableCarDatabase.Instance.r3;
                        }

                        Instantiate(vehicle, vehicleSpawnPoint.position, Quaternion.Euler(0, 0, 0), vehicleSpawnPoint);

                        // Ends the loop once the yield resumes.
                        isCarLoaded = true;

                        yield return null;
                    }
                    else
                    {
                        isCarLoaded = true;

                        yield return null;
                    }
                }
                else if (selectedCar.carID == CarID.Shilo)
                {
                    if (!isCarB3Loaded)
                    {
                        GameObject vehicle = null;

                        if (InAppsManager.Instance.HasPurchasedVipPass || selectedCar.upgradeLevel >= 3)
                        {
                            vehicle = UpgradeableCarDatabase.Instance.shiloVIP;
                        }
                        else
                        {
                            vehicle = UpgradeableCarDatabase.Instance.shilo;
                        }

                        Instantiate(vehicle, vehicleSpawnPoint.position, Quaternion.Euler(0, 0, 0), vehicleSpawnPoint);

                        isCarLoaded = true;

                        yield return null;
                    }
                    else
                    {
                        isCarLoaded = true;

                        yield return null;
                    }
                }
                else
                {
                    if (!isCarLoaded)
                    {
                        // The CarID's numeric value serves as LRAssetAccess's car index.
                        int vehicleIndex = (int)selectedCar.carID;

                        GameObject carToLoad;

                        // In the race scene only the play scene's car position is looked up; no car is
                        // loaded here.
                        if (sceneName == "RaceScene")
                        {
                            carToLoad = ActionPhaseLogic.activeInstance.CityPositionSpawnPoint.gameObject;
                        }
                        else
                        {
                            carToLoad = vehicleSpawnPoint.gameObject;

                            // Challenge scenes load nothing here.
                            if (!challengeScene)
                            {
                                LRAssetAccess.Singleton.LoadCarInHome(vehicleIndex, carToLoad.transform, true);
                            }
                        }

                        yield break;
                    }
                }
            }
            else
            {
                if (!isCarB3Loaded)
                {
                    // Loads index 0 into the spawn point once while waiting. The flag stops later
                    // frames from loading it again and stops the B3, R3 and Shilo prefabs from
                    // spawning.
                    LRAssetAccess.Singleton.LoadCarInHome(0, vehicleSpawnPoint, false);
                    
                    isCarB3Loaded = true;
                }
            }

            yield return null;
        }

        yield return null;
    }
}
