using System.Collections;
using UnityEngine;

/// <summary>
/// Spawns the selected car into the garage once the car loader reports that car data is loaded,
/// polling one frame at a time until then.
/// </summary>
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
        var isCarLoaded = false;
        var isCarB3Loaded = false;

        // Waits one frame so singletons such as CarDatabasePersistance and CarLoaderOpt5 finish
        // their own Start before being read.
        yield return null;

        while (!isCarLoaded)
        {
            if (CarLoaderOpt5.carsLoaded)
            {
                var selectedCar = CarDatabasePersistance.Instance.GetSelectedCarInfo();

                // Car IDs 65, 30 and 24 have their own prefabs in UpgradeableCarDatabase; every
                // other ID goes through CarLoaderOpt5.
                if (selectedCar.carID == 65)
                {
                    if (!isCarB3Loaded)
                    {
                        GameObject vehicle;

                        // The VIP prefab is used when the VIP pass is owned or the upgrade level
                        // is 3 or higher, so level 3 alone is enough.
                        if (PlayerStats.Instance.HasPurchasedVipPass || CarDatabasePersistance.Instance.GetSelectedCarInfo().upgradeLevel >= 3)
                        {
                            vehicle = UpgradeableCarDatabase.Instance.b3VIP;
                        }
                        else
                        {
                            vehicle = UpgradeableCarDatabase.Instance.b3;
                        }

                        // This instantiate passes no parent, so this car is not placed under
                        // vehicleSpawnPoint as the other two special cars are.
                        Instantiate(vehicle, vehicleSpawnPoint.position, Quaternion.Euler(0, 0, 0));

                        isCarLoaded = true;

                        yield break;
                    }
                    else
                    {
                        isCarLoaded = true;

                        yield return null;
                    }
                }
                else if (selectedCar.carID == 30)
                {
                    if (!isCarB3Loaded)
                    {
                        GameObject vehicle = null;

                        if (PlayerStats.Instance.HasPurchasedVipPass || CarDatabasePersistance.Instance.GetSelectedCarInfo().upgradeLevel >= 3)
                        {
                            vehicle = UpgradeableCarDatabase.Instance.r3VIP;
                        }
                        else
                        {
                            vehicle = UpgradeableCarDatabase.Instance.r3;
                        }

                        // Parented to vehicleSpawnPoint, so it moves with the spawn point.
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
                else if (selectedCar.carID == 24)
                {
                    if (!isCarB3Loaded)
                    {
                        GameObject vehicle = null;

                        if (PlayerStats.Instance.HasPurchasedVipPass || CarDatabasePersistance.Instance.GetSelectedCarInfo().upgradeLevel >= 3)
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
                    // Always true inside the loop, so this branch runs on the first pass that sees
                    // carsLoaded.
                    if (!isCarLoaded)
                    {
                        int vehicleIndex = CarLoaderOpt5.SearchCarIndexInDatabase(selectedCar.carID, CarDatabasePersistance.Instance.carPoolInfo);

                        GameObject carToLoad;

                        // In the race scene only the map's car position is looked up; no car is
                        // loaded here.
                        if (sceneName == "RaceScene")
                        {
                            carToLoad = MapDatabase.Instance.GetMap(PlayerStats.Instance.SelectedMapID).homeCarPositionInRaceScene;
                        }
                        else
                        {
                            carToLoad = MapDatabase.Instance.GetMap(PlayerStats.Instance.SelectedMapID).homeCarPositionInHomeScene;

                            // Challenge scenes skip loading the car into the home position.
                            if (!challengeScene)
                            {
                                CarLoaderOpt5.Instance.LoadCarInHome(vehicleIndex, carToLoad.transform, 0,
                                    true, selectedCar);
                            }
                        }

                        yield break;
                    }
                }
            }
            else
            {
                // While the database is not ready, car index 0 is loaded once as an unequipped
                // placeholder, and the flag stops it from loading again on later frames.
                if (!isCarB3Loaded)
                {
                    CarLoaderOpt5.Instance.LoadCarInHome(0, vehicleSpawnPoint, 0, false, new UpgradeableCarInfo() {isEquiped = false});
                    
                    isCarB3Loaded = true;
                }
            }

            yield return null;
        }

        yield return null;
    }
}
