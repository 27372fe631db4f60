/*
 * Holds the car catalogue and the views derived from it. Initialize runs each CarInfo's price and
 * save loading, then builds a distance-sorted list, distance milestones and a surrogate map, and
 * subscribes to the DAO's ready-to-unlock event. Purchases, render texture changes and the
 * initialize callback raise events at once or, while ApplicationPause is in effect, store their
 * latest arguments for ApplicationResume to replay. OnCarReadyToUnlock routes each unlock reason
 * to UI messages or milestone updates. Static switches convert between CarID members, their
 * integer codes and CarID_Original member names.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using com.ootii.Messages;
using WELDALOR;
using static CarInfo;

public class ManagerCarInfo : Singleton<ManagerCarInfo>, IManagerable{


	/// <summary>
	/// Member values are consecutive positions 0 to 21; CarId_RMK_to_Original_Enum returns these
	/// member names as strings.
	/// </summary>
	public enum CarID_Original
    {
		CocheChallange = 0,		//23_Ghost
		Coche7 = 1,				//Ferrari 
		Coche8 = 2,				//Sport Bike 
		Coche54 = 3,            //BigBlue	154
		Coche53 = 4,            //Camaro 153
		Coche26 = 5,            //M1_Tank 
		Coche39 = 6,            //McQueen_Cars  
		Coche42 = 7,            //Mediocre	142
		Coche44 = 8,            //Monster	144
		Coche63 = 9,            //MonsterBlack a320
		Coche50 = 10,           //ParkingCar		150
		Coche58 = 11,           //Pickup			158
		Coche41 = 12,           //Prodigy 141
		Coche49 = 13,           //Quatro	149
		Coche51 = 14,           //Stripperella	151
		Coche24 = 15,           //Suiza		
		Coche56 = 16,           //Taxi		156
		Coche55 = 17,           //Tow		155
		Coche43 = 18,           //UFO_car	143
		Coche52 = 19,           //Police 152
		Coche57 = 20,           //Banner 157
		Coche40 = 21,           //Humvee 140

		
		none = -1
    }

	//Para sincronizar valores actuales del json con las codificaciones del RMK
	public enum CarID_conversion
    {
		/// <summary>
		/// Each value equals what CarId_RMK_to_Original_Int returns for the CarID member of the
		/// same name, for example car_003 is 54.
		/// </summary>
		car_000 = 0,
		car_001 = 7,
		car_002 = 8,
		car_003 = 54,//BigBlue
		car_004 = 53,//Camaro
		car_005 = 26,
		car_006 = 39,//McQueen
		car_007 = 42,//Mediocre
		car_008 = 44,//Monster
		car_009 = 63,//MonsterBlack
		car_010 = 50,//ParkingCar
		car_011 = 58,//Pickup
		car_012 = 41,//Prodigy
		car_013 = 49,//Quatro
		car_014 = 51,//Stripperella
		car_015 = 24,
		car_016 = 56,//Taxi
		car_017 = 55,//Tow
		car_018 = 43,//UFO_car
		car_019 = 52,//Police
		car_020 = 57,//Banner
		car_021 = 40,//Humvee
		car_extra = 999,
		none = -1
    }

	/// <summary>
	/// One entry per unowned car of carInfoListDistance; percentage scales the car's position in
	/// that list so the list's first car would be 0 and its last 100.
	/// </summary>
	public class DistanceMilestone
	{
		public CarID carID;
		public int meters;
		public float percentage;
	}

	/// <summary>
	/// GetCarInfoByCarID reads this list at the index GetCarID yields and rejects an entry whose
	/// carID differs, so lookups depend on list order.
	/// </summary>
	[SerializeField]	private List<CarInfo> carInfoList;
	/// <summary>
	/// Rebuilt by Initialize: only cars with meters of zero or more and an empty challenge_list, in
	/// ascending meters.
	/// </summary>
	[HideInInspector]	public List<CarInfo> carInfoListDistance;

	/// <summary>
	/// Built on the first call to GetOrderedActivesCarInfoList and reused by every later call.
	/// </summary>
	private List<CarInfo> orderedAciveCarList; //Ordenado por costePA. Solo incluye coches que se pueden comprar con papirines.

	[HideInInspector]	public List<DistanceMilestone> distanceMilestonesList;

	private Dictionary<CarID, CarID> carSurrogates;

	public static event Action<CarID> OnCarPurchased;
	/// <summary>
	/// While paused only the last purchase is kept; a second purchase before resume overwrites the
	/// first. Texture changes follow the same rule.
	/// </summary>
	private static bool pendingOnCarPurchased;
	private static CarID pendingOnCarPurchasedArg;
	public static Action<CarID, RenderTexture> RenderTextureChanged;
	private static bool pendingRenderTextureChanged;
	private static CarID pendingRenderTextureChangedArg1;
	private static RenderTexture pendingRenderTextureChangedArg2;

	public bool CoppaDependency{ get; set; }
	public bool initialized{ get; set; }

	public void Restart()
	{
		
	}

	bool paused;
	bool pendingOnInitialized;
	Action onInitialized;

	/// <summary>
	/// True only once the DAO and remote config report initialized and the consent procedure has
	/// finished.
	/// </summary>
	public bool CanInitialize() {
		return ManagerDAO.Instance.initialized && ManagerResourcesRemoteConfig.Instance.initialized && ConsentManager.Instance.finishedConsentProdecure;
	}

	public void Initialize(Action onInitialize) {
		// Runs for every car before the list builders below, which read meters,
		// carPrice.challenge_list and IsOwned.
		foreach (CarInfo carInfo in carInfoList) {
			carInfo.GetCarPrice();
			carInfo.GetSavedGame();
			carInfo.InitializeEvents();
		}

		FillcarInfoListDistance();
		FillDistanceMilestonesList();
		SetSurrogateOwnership();

        // Removing before adding keeps a repeated Initialize from subscribing the handler twice.
        CarInfo_DAO.CarReadyToUnlockChanged -= OnCarReadyToUnlock;
        CarInfo_DAO.CarReadyToUnlockChanged += OnCarReadyToUnlock;

		onInitialized = onInitialize;

		// If paused, the callback waits for ApplicationResume, yet initialized is still set true
		// below.
		if (paused) {
			pendingOnInitialized = true;
		} else {
			if (onInitialized != null) {
				onInitialized();
			}
		}

		initialized = true;
	}

	public void OnDisable()
	{
		CarInfo_DAO.CarReadyToUnlockChanged -= OnCarReadyToUnlock;
	}


	public void SetSpriteRenderTexture(CarID _carID, RenderTexture renderTexture)
	{
		if (paused) {
			pendingRenderTextureChanged = true;
			pendingRenderTextureChangedArg1 = _carID;
			pendingRenderTextureChangedArg2 = renderTexture;
		} else {
			if (RenderTextureChanged != null) {
				RenderTextureChanged(_carID, renderTexture);
			}
		}
	}

	//Valida que se puede comprar y lo compra.
	//Retorna si se ha comprado o no.
	public bool PurchaseCar(CarID carToPurchase)
	{
		// Returns false without spending when the car is missing or already owned; otherwise
		// CanSpendMmcAnimation's result decides, and the car is unlocked before the purchase event
		// is raised or queued.
		CarInfo carToBuy = carInfoList.Find(x => x.carID == carToPurchase);

		if (carToBuy == null || carToBuy.IsOwned())
			return false;

		bool paid = PAManager.Instance.CanSpendMmcAnimation(carToBuy.carPrice);
		if (paid){

			carToBuy.UnlockCar();

			if (paused) {
				pendingOnCarPurchased = true;
				pendingOnCarPurchasedArg = carToPurchase;
			} else if (OnCarPurchased != null)
				OnCarPurchased(carToPurchase);

		}

		return paid;
	}

	public void ApplicationPause()
	{
		paused = true;
	}

	public void ApplicationResume()
	{
		paused = false;

		// Replays queued work in a fixed order: texture change, then purchase, then the initialize
		// callback; each flag is cleared even if nobody is subscribed.
		if (pendingRenderTextureChanged) {
			if (RenderTextureChanged != null)
				RenderTextureChanged (pendingRenderTextureChangedArg1, pendingRenderTextureChangedArg2);
			pendingRenderTextureChanged = false;
		}

		if (pendingOnCarPurchased) {
			if (OnCarPurchased != null)
				OnCarPurchased (pendingOnCarPurchasedArg);
			pendingOnCarPurchased = false;
		}

		if (pendingOnInitialized) {
			if (onInitialized != null) {
				onInitialized ();
			}
			pendingOnInitialized = false;
		}
	}

	//Hay algún coche disponible sin gastar.
	public bool HasCarsToClaim()
	{
		// Only cars in the ordered active list are checked, so a ready car that is inactive or has
		// no currency price is not counted.
		if (GetOrderedActivesCarInfoList().Find(x => ManagerDAO.Instance.GetCarInfo_Data(x.carID).readyToClaim) != null)
			return true;
		return false;
	}

	public CarInfo GetCarInfoByCarID(CarID target_carID)
	{
		// Returns null for an out-of-range index or when the entry at that index carries a
		// different carID.
		int temp_index = (int)GetCarID((int)target_carID);

		if (temp_index >= 0 && temp_index < carInfoList.Count)
		{
			CarInfo temp = carInfoList[temp_index];

			if (temp.carID != target_carID)
				return null;

			return temp;
		}
		else
		{
			return null;
		}
	}

	public List<CarInfo> GetCarList()
	{
		return carInfoList;
	}

	public List<CarInfo> GetOrderedActivesCarInfoList()
	{
		if (orderedAciveCarList == null) {

			// Keeps active cars with a positive currency price, cheapest first; List.Sort is not
			// stable, so cars with equal prices have no fixed order.
			orderedAciveCarList = carInfoList.FindAll (x => x.carPrice.isActive && x.carPrice.GetCurrencyToUnlock() > 0);
			orderedAciveCarList.Sort ((p, q) => p.carPrice.GetCurrencyToUnlock().CompareTo (q.carPrice.GetCurrencyToUnlock()));

		}
		return orderedAciveCarList;
	}

	//Retorna las monedas neecsarias para comprar el coche pasado (CarPrice) teniendo en cuenta sus desbloqueos anteriores.
	public int GetCarCurrencyPrice(CarPrice carPrice)
	{
		// Starts from this car's own price and walks the whole ordered active list, adding every
		// Money-bought entry except the selected car; each added price is halved when the selected
		// car is this price's car_id. Added entries of 50 and 80 on a base of 100 give 230, or
		// 100+25+40=165 at half price; Mathf.Round sends halves to the even integer, so a halved
		// 45 adds 22.
		int currencyPrice = carPrice.GetCurrencyToUnlock();
		List<CarInfo> activesCarInfoList = GetOrderedActivesCarInfoList();

		//Recorremos todos los coches y acumulamos el precio de cada coche comprable hasta llegar al coche.
		for (int i = 0; i < activesCarInfoList.Count; i++)
		{
			if (activesCarInfoList[i].carID == ManagerDAO.Instance.PlayerInfo.selectedCar || activesCarInfoList[i].buyMethod != BuyMethod.Money)
				continue;
			currencyPrice += (int)Mathf.Round((float)(activesCarInfoList[i].carPrice.GetCurrencyToUnlock() * (ManagerDAO.Instance.PlayerInfo.selectedCar == carPrice.car_id ? 0.5f : 1)));
		}
		return currencyPrice;
	}

	public CarInfo GetNextCarToUnlockByDistance()
	{
		// carInfoListDistance already holds only cars with meters of zero or more and no
		// challenges, so this filter and sort repeat that; null comes back when every such car is
		// owned.
		List<CarInfo> carsSorted = carInfoListDistance.FindAll (x => x.meters >= 0);
		carsSorted.Sort ((p, q) => p.meters.CompareTo (q.meters));

		return carsSorted.Find (x => !x.IsOwned() && x.carPrice.challenge_list.Length == 0);
	}

	/// <summary> The catalogue's cars the player does not own yet, in catalogue order. </summary>
	public List<CarID> NotPurchasedCars() => carInfoList.FindAll(x => !x.IsOwned()).ConvertAll(x => x.carID);

	public CarInfo GetCarUnlockedByChallenge(ChallengeID challengeID)
	{
		// First catalogue car whose challenge_list contains the id, or null.
		return carInfoList.Find(x => Array.IndexOf(x.carPrice.challenge_list, challengeID) >= 0);
	}

	// Return the total number of unlocked cars
	public int GetNumOfCarsUnlockeds()
	{
		// Counts only owned cars of carInfoListDistance, so challenge-unlocked cars and those with
		// negative meters are left out.
		return carInfoListDistance.FindAll (x => x.IsOwned()).Count;
	}

	// Return the total number of Free Roam cars
	public int GetTotalNumOfFreeRoamCars()
	{
		// Every entry of carInfoListDistance already passes this filter, so the result equals its
		// Count.
		return carInfoListDistance.FindAll (x => x.meters >= 0).Count;
	}

	public Requirement GetFirstChallengeReq(ChallengeType challengeType)
	{
		List<CarInfo> carsToUnlock = null;

		// Each challenge type maps to one BuyMethod, and the candidates come from
		// carInfoListDistance.
		switch (challengeType) 
		{
		case ChallengeType.Jump:
			carsToUnlock = carInfoListDistance.FindAll (x => x.buyMethod == CarInfo.BuyMethod.Jump);
			break;
		case ChallengeType.Drift:
			carsToUnlock = carInfoListDistance.FindAll (x => x.buyMethod == CarInfo.BuyMethod.Drift);
			break;
		case ChallengeType.FireFlyMania:
			carsToUnlock = carInfoListDistance.FindAll (x => x.buyMethod == CarInfo.BuyMethod.CollectAirBalloons);
			break;
		case ChallengeType.TrafficRush:
			carsToUnlock = carInfoListDistance.FindAll (x => x.buyMethod == CarInfo.BuyMethod.DodgeCars);
			break;
		case ChallengeType.GSF_Challenge:
			carsToUnlock = carInfoListDistance.FindAll (x => x.buyMethod == CarInfo.BuyMethod.Gsf);
			break;
		case ChallengeType.transporter:
			carsToUnlock = carInfoListDistance.FindAll (x => x.buyMethod == CarInfo.BuyMethod.Delivery);
			break;
		}

		List<Requirement> all_reqList = new List<Requirement> ();

		carsToUnlock.ForEach (x => all_reqList.Add (x.carPrice.GetChallengeReq(challengeType)));

		// Sorted by progress, lowest first. A requirement under 100% that already reports
		// IsCompleted wins, otherwise the least advanced incomplete one; for 0.2, 0.7
		// (IsCompleted) and 1.0 the 0.7 entry is returned, and null if none is under 1.
		all_reqList.Sort ((p, q) => p.GetProgressPercent ().CompareTo (q.GetProgressPercent ()));

		Requirement req = all_reqList.Find (x => x.GetProgressPercent () < 1.0f && x.IsCompleted());
		if (req == null) {
			req = all_reqList.Find (x => x.GetProgressPercent () < 1.0f);
		}

		return req;
	}

	private void FillcarInfoListDistance()
	{
		carInfoListDistance = new List<CarInfo>();

		for (int i = 0; i < carInfoList.Count; i++)
			if (carInfoList[i].meters >= 0 && carInfoList[i].carPrice.challenge_list.Length == 0)
				carInfoListDistance.Add (carInfoList [i]);

		carInfoListDistance.Sort ((p, q) => p.meters.CompareTo (q.meters));
	}

	private void FillDistanceMilestonesList()
	{
		// The divisor is one less than the distance car count, so positions run from 0 to 100%:
		// with five cars it is 4 and the third car, index 2, gets 50.
		float CarsUnlockablesByDistance = (float)GetTotalNumOfFreeRoamCars() - 1.0f;
		float CarsUnlocked = 0.0f;

		distanceMilestonesList = new List<ManagerCarInfo.DistanceMilestone>();

		for (int i = 0; i < carInfoListDistance.Count; i++) {
			// Owned cars get no milestone but still advance the counter, keeping later percentages
			// tied to list position.
			if (!carInfoListDistance [i].IsOwned()) {
				DistanceMilestone auxMilestone = new DistanceMilestone ();
				auxMilestone.carID = carInfoListDistance[i].carID; 
				auxMilestone.meters = carInfoListDistance[i].meters;
				auxMilestone.percentage = (CarsUnlocked * 100.0f) / CarsUnlockablesByDistance;
				distanceMilestonesList.Add (auxMilestone);
			}

			CarsUnlocked = CarsUnlocked + 1.0f;
		}

	}

    /// <summary>
    /// Unlocks the car and drops every milestone for it from the given list.
    /// </summary>
    private void UpdateCarUnlockMilestones(CarInfo carInfo, List<DistanceMilestone> _milestonesList)
    {
		carInfo.UnlockCar();
		_milestonesList.RemoveAll(x => x.carID == carInfo.carID);
    }

	//This method must be associated with the OnCarReadyToUnlock event which is triggered when CarStatusUpdated is called.
    private void OnCarReadyToUnlock(CarID carID, CarInfo_DAO.UnlockReason unlockReason, bool newValue)
    {
        // The record raises its ready-to-claim flag when it clears too (on UnlockCar); only a car
        // that has become ready is shown.
        if (!newValue)
            return;

        // ConditionsCompleted shows a tutorial message if the player has never driven, otherwise a
        // win screen; DistanceMade only unlocks and clears milestones; VIP does that and shows an
        // unlock screen; Currency only refreshes the selector. Other reasons do nothing.
        switch (unlockReason)
        {
            case CarInfo_DAO.UnlockReason.ConditionsCompleted:

				if (!ManagerDAO.Instance.PlayerInfo.hasDrivenACar) {
					MessageDispatcher.SendMessage ("ShowUnlockedCarInTutorialFastTest");
				}
				else {
					// The first win screen sets winChallengeActive and is sent with 0; while one
					// is active, later ones are sent with 0.5 as the last argument. The flag is
					// not cleared here.
					if (!WELDALOR_UIController.Instance.winChallengeActive) {
						WELDALOR_UIController.Instance.winChallengeActive = true;
						MessageDispatcher.SendMessage (this, "ShowWinScreenChallenge_UCSW", carID, 0, 0f);
					} else 
						MessageDispatcher.SendMessage(this, "ShowWinScreenChallenge_UCSW", carID, 0, 0.5f);
				}

                break;

			case CarInfo_DAO.UnlockReason.DistanceMade:
				CarInfo car = ManagerCarInfo.Instance.GetCarInfoByCarID (carID);

				if (car == null)
					break;

				UpdateCarUnlockMilestones (car, distanceMilestonesList);

				break;

			case CarInfo_DAO.UnlockReason.VIP:
				car = ManagerCarInfo.Instance.GetCarInfoByCarID (carID);
				if (car == null)
					break;

				UpdateCarUnlockMilestones (car, distanceMilestonesList);

				MessageDispatcher.SendMessage(this, "ShowWinScreenCarUnlock_UCSW", car.carID, 1, 0f);

				break;

            case CarInfo_DAO.UnlockReason.Currency:
                MessageDispatcher.SendMessage(this, "RefreshCarUISelector_UCSW", carID, 0, 0f);

                break;
        }
    }

	private void SetSurrogateOwnership()
	{
		// identifiersValids refers to the same list as identifiers, so a surrogate name removed
		// below is no longer matched by later cars.
		carSurrogates = new Dictionary<CarID, CarID> ();
		List<string> identifiers = new List<string> ();

		for (int i = 0; i < carInfoListDistance.Count; i++)
			identifiers.Add (carInfoListDistance [i].directionalIdentifier.prefabShortName);

		List<string> identifiersValids = identifiers;
		CarID carSurrogated;

		for (int i = 0; i < carInfoListDistance.Count; i++)
		{
			carSurrogated = CarID.none;

			// A car needs its own prefab name still listed and a non-empty surrogate name that is
			// listed; its entry then maps its carID to itself. For cars A (prefab a, surrogate b)
			// then B (prefab b, surrogate a), A is added and b is removed, so B is skipped.
			if(identifiersValids.Contains(carInfoListDistance[i].directionalIdentifier.prefabShortName))
			{
				if(carInfoListDistance[i].directionalIdentifier.surrogatePrefabShortName != "")
				{
					if (carInfoListDistance [i].directionalIdentifier.surrogatePrefabShortName != "" & identifiersValids.Contains (carInfoListDistance [i].directionalIdentifier.surrogatePrefabShortName)) 
					{
						carSurrogated = carInfoListDistance [i].carID;

						carSurrogates.Add (carInfoListDistance [i].carID, carSurrogated);
						identifiers.Remove (carInfoListDistance [i].directionalIdentifier.surrogatePrefabShortName);
					}
				}
			}
		}
	}

	private void Update()
	{
		// Debug key: F1 logs the car of the current action phase.
		if ((Input.GetKeyDown(KeyCode.F1)))
		{
			Debug.Log(">> carID			= " + ActionPhaseLogic.activeInstance.currentActionPhaseCarStatus.carInfo.carID);
		}
	}

	/// <summary>
	/// Editor context menu action that overwrites every defaultCarPaintColorB with the complement
	/// of that car's defaultCarPaintColor.
	/// </summary>
	[ContextMenu("Generate color B")]
	public void GenerateColorB()
	{
		for (int i = 0; i < carInfoList.Count; i++)
		{
			carInfoList[i].defaultCarPaintColorB = ColorGenerator.GetComplementaryColor(carInfoList[i].defaultCarPaintColor, true);
		}

	}

	public static int CarId_RMK_to_Original_Int(CarID _carID)
	{
		// Integer code for each CarID; the values match CarID_conversion, CarId_Original_to_RMK
		// maps them back, and any unlisted CarID gives -1.
		switch (_carID)
		{
			case CarID.car_000: return 0; //Pink
			case CarID.car_001: return 7;
			case CarID.car_002: return 8;
			case CarID.car_003: return 54; //BigBlue
			case CarID.car_004: return 53;
			case CarID.car_005: return 26;
			case CarID.car_006: return 39; //McQueen
			case CarID.car_007: return 42; //Mediocre
			case CarID.car_008: return 44; //Monster
			case CarID.car_009: return 63; //Mostersito
			case CarID.car_010: return 50; //BeeBee
			case CarID.car_011: return 58;
			case CarID.car_012: return 41; //Prodigy
			case CarID.car_013: return 49;
			case CarID.car_014: return 51;
			case CarID.car_015: return 24; 
			case CarID.car_016: return 56;
			case CarID.car_017: return 55;
			case CarID.car_018: return 43;
			case CarID.car_019: return 52;
			case CarID.car_020: return 57;
			case CarID.car_021: return 40; //Humvee
			case CarID.car_extra: return 999;
			default:
				return -1;
		}
	}


	public static string CarId_RMK_to_Original_Enum(CarID _carID)
	{
		// Returns CarID_Original member names, except for car_extra, which has no such member, and
		// "none" for anything unlisted.
		switch (_carID)
		{
			case CarID.car_000: return "CocheChallange"; //Pink
			case CarID.car_001: return "Coche7";
			case CarID.car_002: return "Coche8";
			case CarID.car_003: return "Coche54"; //BigBlue
			case CarID.car_004: return "Coche53";
			case CarID.car_005: return "Coche26";
			case CarID.car_006: return "Coche39"; //McQueen
			case CarID.car_007: return "Coche42"; //Mediocre
			case CarID.car_008: return "Coche44"; //Monster
			case CarID.car_009: return "Coche63"; //Mostersito
			case CarID.car_010: return "Coche50"; //BeeBee
			case CarID.car_011: return "Coche58";
			case CarID.car_012: return "Coche41"; //Prodigy
			case CarID.car_013: return "Coche49";
			case CarID.car_014: return "Coche51";
			case CarID.car_015: return "Coche24"; 
			case CarID.car_016: return "Coche56";
			case CarID.car_017: return "Coche55";
			case CarID.car_018: return "Coche43";
			case CarID.car_019: return "Coche52";
			case CarID.car_020: return "Coche57";
			case CarID.car_021: return "Coche40"; //Humvee
			case CarID.car_extra: return "car_extra";
			default:
				return "none";
		}
	}

	public static CarID CarId_Original_to_RMK(int _carID)
	{
		// Inverse of CarId_RMK_to_Original_Int; unlisted codes, including -1, give CarID.none.
		switch (_carID)
		{
			case 0: return CarID.car_000; //Pink
			case 7: return CarID.car_001;
			case 8: return CarID.car_002;
			case 54: return CarID.car_003;  //BigBlue
			case 53: return CarID.car_004;
			case 26: return CarID.car_005;
			case 39: return CarID.car_006;  //McQueen
			case 42: return CarID.car_007;  //Mediocre
			case 44: return CarID.car_008;  //Monster
			case 63:return CarID.car_009;  //Mostersito
			case 50: return CarID.car_010;  //BeeBee
			case 58: return CarID.car_011;
			case 41: return CarID.car_012;  //Prodigy
			case 49: return CarID.car_013;
			case 51: return CarID.car_014;
			case 24: return CarID.car_015; 
			case 56: return CarID.car_016;
			case 55: return CarID.car_017;
			case 43: return CarID.car_018;
			case 52: return CarID.car_019;
			case 57: return CarID.car_020;
			case 40: return CarID.car_021;  //Humvee
			case 999: return CarID.car_extra;
			default:
				return CarID.none;
		}
	}
}
