using DG.Tweening;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[System.Serializable]
public class CarInfo  
{
    public CarID carID;

    [HideInInspector]
    public float distanceWithThisCarThisSession = 0f;

    public Color defaultCarPaintColor;
    ///<summary>Used in cars with paint sections i.e. Lancia Stratos</summary>
    public Color defaultCarPaintColorB;

    [HideInInspector]
    public CarInfo_DAO carPersistentData;

    [HideInInspector] public CarPrice carPrice;

    private RenderTexture spriteRenderTexture;
    private RenderTexture customSkinThumb;

    public Sprite blueprint;
    public Sprite thumbnail;

    private string thumbsPath => Application.persistentDataPath 
        + StorageData.PATH_THUMBS_FOLDER 
        + Path.DirectorySeparatorChar;

    [HideInInspector] public bool oldCustomization;

    public float topSpeed_MS; //To update in every release

    /// <summary> From level 3 a car that has a VIP model (UpgradeableCarDatabase) shows it. </summary>
    public int upgradeLevel;

    public enum BuyMethod { Money, Jump, Drift, CollectAirBalloons, DodgeCars, Gsf, Delivery }

    public BuyMethod buyMethod;

    [Serializable]
    public class DirectionalIdentifier
    {
        public string prefabShortName = "";
        public string surrogatePrefabShortName = "";
    }

    public DirectionalIdentifier directionalIdentifier = new DirectionalIdentifier();

    /// <summary> Distance that unlocks the car; -1 when a bundle or challenges unlock it instead. </summary>
    public int meters => carPrice.insideBundle || carPrice.challenge_list.Length > 0 ? -1 : carPrice.GetMetersToUnlock();

    /// <summary> The car's skins in the shop's upgrades catalogue, in its order. </summary>
    public List<CarUpgradeSkinInfo> CarSkinsInfo => ShopManager.instance.upgradesCatalog.GetUpgradesForCar(carID).OfType<CarUpgradeSkinInfo>().ToList();

    /// <summary> The catalogue holds each car at its CarID's value. </summary>
    public static CarID GetCarID(int id) => (CarID)id;

    public void SetSpriteRenderTexture(RenderTexture renderTexture)
    {
        spriteRenderTexture = renderTexture;
    }

    public RenderTexture GetSpriteRenderTexture()
    {
        return spriteRenderTexture;
    }

    public RenderTexture GetCustomSkinThumb()
    {
        return customSkinThumb;
    }

    public void SetCustomSkinThumb(RenderTexture texture)
    {
        customSkinThumb = texture;
    }

    private string thumbsFolder;

    private PlayerInfo_DAO currentPlayerInfo;

    public int blueprintCounter { get; private set; }

    ManagerChallengeData managerChallengedata;

    public void GetCarPrice()
    {
        carPrice = ManagerDAO.Instance.carsQuery.carPrices.Where(x => x.car_id == carID).FirstOrDefault();
    }

    public void GetSavedGame()
    {
        currentPlayerInfo = ManagerDAO.Instance.PlayerInfo;
        if (carPersistentData == null)
            carPersistentData = ManagerDAO.Instance.GetCarInfo_Data(carID);

        CarInfo_Persistent data_Persistent = default(CarInfo_Persistent);

#if !UNITY_NEW_SERIALIZATION
        if (carPersistentData == null || carPersistentData == default ||
            carPersistentData?.carBodyColor == default)
            LoadUnity4SavedData(ref data_Persistent);
        else
        {
            data_Persistent = carPersistentData.Data;
        }
#else

        if (carPersistentData == null)
            carPersistentData = ManagerDAO.Instance.GetCarInfo_Data(carID);
        if (defaultCarPaintColor != default)
            if (carPersistentData.carPaintColor.r == 0 && carPersistentData.carPaintColor.g == 0 && carPersistentData.carPaintColor.b == 0 ||
                carPersistentData.carPaintColor == default)
                carPersistentData.carPaintColor = defaultCarPaintColor;

        if (defaultCarPaintColorB != default)
            if (carPersistentData.carPaintColorB.r == 0 && carPersistentData.carPaintColorB.g == 0 && carPersistentData.carPaintColorB.b == 0 ||
                carPersistentData.carPaintColorB == default)
                carPersistentData.carPaintColorB = defaultCarPaintColorB;

        data_Persistent = carPersistentData.Data;
#endif

        if (data_Persistent.shop_id != default)
        {
            switch (ManagerDAO.Instance.GetShopItem(data_Persistent.shop_id).Data.itemType)
            {
                case ShopItemType.wheels:
                    data_Persistent.wheels = data_Persistent.shop_id;
                    break;
                case ShopItemType.paintfinish:
                    data_Persistent.paintFinish = data_Persistent.shop_id;
                    break;
                case ShopItemType.spoilers:
                    data_Persistent.spoiler = data_Persistent.shop_id;
                    break;
                default:
                    break;
            }
        }

        if (currentPlayerInfo == null)
        {
            Debug.LogError(carID.ToString());
        }
        if (carPrice.setToOwned)
            carPersistentData.owned = true;
        if (carPrice.isActive)
            defaultCarPaintColor = carPersistentData.owned ? defaultCarPaintColor : new Color(0, 0, 0, 0);

        blueprintCounter = 0;

        currentPlayerInfo.totalMetersDriven %= Constants.KM_CONVERSION; // ensuring that our value is under the threshold

        managerChallengedata = ManagerChallenges.Instance.GetChallengeData();
    }

    ///<summary>OBSOLETE AFTER UNITY 5, HARD DISK ACCESS AGAIN. 
    ///We must convert all the data and then move on. you should never
    ///end up using this method again hopefully</summary>
    private void LoadUnity4SavedData(ref CarInfo_Persistent data_Persistent)
    {
        string savePath = vp_FPInput.OldStorageDataPath;

        if (!File.Exists(savePath + carPersistentData.filename))
            return;

        CarInfo_DAO data = new CarInfo_DAO();

        var binaryFormatter = MTPool<BinaryFormatter>.Instance.GetObject();

        data.carID = carID;// to make encoding work

        Directory.CreateDirectory(savePath);

        FileStream file = File.Open(savePath + carPersistentData.filename, FileMode.Open);

        data = (CarInfo_DAO)binaryFormatter.Deserialize(file);
        file.Close();

        MTPool<BinaryFormatter>.Instance.PutObject(binaryFormatter);

        data_Persistent = data.Data;

        carPersistentData.DataUnity4(data_Persistent);
        carPersistentData.temporal = false;

        if (currentPlayerInfo == null)
            currentPlayerInfo = ManagerDAO.Instance.PlayerInfo;
    }

    private void SetDirty_LoadFromUnity4()
    {
        ManagerDAO.Instance.PlayerInfo.TotalDistanceChanged += OnDistanceUpdated;
    }

    public void InitializeEvents()
    {
        DeInitializeEvents();
        ManagerDAO.Instance.PlayerInfo.TotalDistanceChanged += OnDistanceUpdated;
        ManagerBlueprint.OnNewBlueprint += OnBlueprintsUpdated;
        ManagerChallenges.ChallengeCompleted += OnChallengeUpdated;
        ManagerChallenges.SeriesCompleted += OnSeriesUpdated;
    }

    public void DeInitializeEvents()
    {
        ManagerDAO.Instance.PlayerInfo.TotalDistanceChanged -= OnDistanceUpdated;
        ManagerBlueprint.OnNewBlueprint -= OnBlueprintsUpdated;
        ManagerChallenges.ChallengeCompleted -= OnChallengeUpdated;
        ManagerChallenges.SeriesCompleted -= OnSeriesUpdated;
    }

    private void OnDistanceUpdated(float totalDistance)
    {
        CheckUnlockingCondition();
    }

    private void OnBlueprintsUpdated(BlueprintID blueprintID)
    {
        CheckUnlockingCondition();
    }

    private void OnChallengeUpdated(ChallengeID challengeID)
    {
        CheckUnlockingCondition();
    }

    private void OnSeriesUpdated(int i)
    {
        CheckUnlockingCondition();
    }

    public bool CheckUnlockingCondition()
    {
        if (!carPersistentData.owned)
        {
            //challenges
            var chllengeList = carPrice.challenge_list?.ToList();
            if (chllengeList != null && chllengeList.Count > 0)
            {
                foreach (var completedChallenge in managerChallengedata.challengeStates)
                {
                    if (completedChallenge.state != ManagerChallengeData.ChallengeState.COMPLETED)
                        continue;

                    chllengeList.Remove(completedChallenge.challengeID);
                }

                // Every challenge of the car's list has to be completed.
                if (chllengeList.Count == 0 && !carPersistentData.readyToClaim)
                {
                    carPersistentData.SetReadyToClaim(true);
                    ManagerDAO.Instance.Save();
                }
            }

            //distance
            if (meters >= 0 && currentPlayerInfo.totalMetersDriven >= meters && !carPersistentData.readyToClaim)
            {
                carPersistentData.SetReadyToClaim(true, CarInfo_DAO.UnlockReason.DistanceMade);
                ManagerDAO.Instance.Save();
            }
        }
        return carPersistentData.readyToClaim;
    }

    public bool IsReadyToClaim() => carPersistentData.readyToClaim;

    /// <summary>Whether the player's record meets the car's price of one kind: distance driven, blueprints held, currency.</summary>
    public bool OfferRequirementPassed(RequirementType type)
    {
        switch (type)
        {
            case RequirementType.distance: return new MetersReq { valueToFinish = meters }.CheckIfConditionIsFinished(currentPlayerInfo.totalMetersDriven);
            case RequirementType.blueprints: return new BlueprintReq { valueToFinish = carPrice.GetBluePrintsToUnlock() }.CheckIfConditionIsFinished(ManagerBlueprint.Instance.GetBlueprintsAmountOwned());
            case RequirementType.currency: return new CurrencyReq { valueToFinish = carPrice.GetCurrencyToUnlock() }.CheckIfConditionIsFinished(currentPlayerInfo.totalCurrency);
        }
        return false;
    }

    /// <summary>A car bought with currency.</summary>
    public bool IsCashCar => buyMethod == BuyMethod.Money;

    /// <summary>Challenges of this car's list that are won.</summary>
    public int VictoriesCount => managerChallengedata == null ? 0 : managerChallengedata.challengeStates.Count(x => x.state == ManagerChallengeData.ChallengeState.COMPLETED && carPrice.challenge_list.Contains(x.challengeID));

    /// <summary>The top speed the car keeps when it carries cargo, if it has one.</summary>
    public float transporterTopSpeed_MS;

    public void SetTransporterStats()
    {
        if (transporterTopSpeed_MS > 0f)
            topSpeed_MS = transporterTopSpeed_MS;
    }
    public bool IsOwned() => carPersistentData.owned;

    public void UnlockCar()
    {
        carPersistentData.owned = true;
        carPersistentData.SetReadyToClaim(false);
        ManagerDAO.Instance.Save();
        CarInfo_DAO.CarOwned?.Invoke(carID);
    }

    public void BuySkin(string skinID)
    {
        foreach (var skin in carPersistentData.Data.skins)
            if (skin.Key == skinID)
            {
                skin.Value.Purchased = true;

                ManagerDAO.Instance.Save();
            }
    }

    public bool IsSkinPurchased(string skinID)
    {
        return carPersistentData.Data.skins.Exists(x => x.Key == skinID && x.Value.Purchased);
    }
}
