using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using DG.Tweening;
using LitJson;
using System.Linq;
using Stores;
using Assets.Scripts.Sdks.Models;
using Firebase;
using Audio;
using UnityEngine.Rendering;

public partial class UIMainLogic : MonoBehaviour {
	private ManagerAudio.Music_AudioEvent musicEvent;

	private StoreItem starterItem;

	/// <summary>
	/// Queues the five startup loading actions and wires the loader's start/finish hooks. The
	/// loader runs what is added here, so anything registered after loading has begun may be
	/// missed.
	/// </summary>
	private void Awake() {
		ManagerLogin.Init();
		Loading.Loader.Add(new LoadingAction(ManagerArt.Instance.CheckForArtOnEnable, ManagerArt.Instance.CheckProgress, typeof(ManagerArt)));
		// Player data is requested through the loader and also read once at the end of Awake, so
		// the menu has local data before the remote fetch finishes.
		Loading.Loader.Add(new LoadingAction(ManagerData.Instance.GetAllPlayerData, LoadPlayerData, typeof(ManagerData)));
		Loading.Loader.Add(new LoadingAction(ManagerCsv.LoadAllCsvFiles, LoadAllCsvDone, typeof(ManagerCsv)));
		Loading.Loader.Add(new LoadingAction(ManagerBalance.Instance.LoadBalanceData, LoadBalanceDone, typeof(ManagerBalance)));
		Loading.Loader.Add(new LoadingAction(ManagerLevelProgression.Instance.InitLevelProgression, TryToGetLevelData, typeof(ManagerLevelProgression)));
		SaveManager.OnError.AddListener(OnShowPopupRestoreNotification);

		SdkPurchasing.OnFailedPurchase += OnShowPopupFailedPurchase;
		SdkPurchasing.OnSuccessfullPurchase += OnShowPopupSuccessfull;
		// OnFinish handlers are added in this order; later ones such as ValidateUserSave run after
		// shop, missions and chests are set up, if the loader invokes in subscription order.
		Loading.Loader.OnFinish += ManagerData.AvaliableCarsByLevel;
		Loading.Loader.OnFinish += ManagerMissions.Instance.Setup;
		Loading.Loader.OnFinish += ManagerShop.instance.Setup;
		Loading.Loader.OnFinish += ManagerData.Instance.UpdateCurrentDayPlayerData;
		Loading.Loader.OnFinish += ManagerVerticalLevels.Instance.SetupDay;
		Loading.Loader.OnFinish += ManagerProductionVars.ActivateMysteryBoxIfNeeded;
		Loading.Loader.OnFinish += ManagerTournament.instance.CheckTournamentRewards;
		Loading.Loader.OnFinish += ManagerPopupChest.Instance.SetupTimedChests;
		Loading.Loader.OnFinish += ManagerPluginChest.Instance.StartTimedChest;
		Loading.Loader.OnFinish += ManagerProductionVars.CheckChangeOfVersion;
		Loading.Loader.OnFinish += ManagerDynamicEvent.instance.Setup;
		Loading.Loader.OnFinish += ManagerLevelProgression.Instance.GatherKeysFromServer;
		// The menu theme is set before the loader starts, so PlayMusic on OnStart has a track to
		// play.
		this.musicEvent = Audio.ManagerAudio.Music_AudioEvent.MenuTheme;
		Loading.Loader.OnFinish += ManagerData.Instance.ValidateUserSave;
		Loading.Loader.OnStart += Audio.ManagerAudio.Instance.PlayMusic;
		// Every value of Sound_AudioEvent is queued for loading, so a new enum member is loaded
		// with no change here.
		foreach (Audio.ManagerAudio.Sound_AudioEvent soundEvent in Enum.GetValues(typeof(Audio.ManagerAudio.Sound_AudioEvent)))
			Loading.Loader.AddSound(soundEvent);

		// In turbo mode the screen is kept awake for the whole session; nothing here restores the
		// timeout.
		if (Game.IsTurbo)
			Screen.sleepTimeout = SleepTimeout.NeverSleep;

		LoadPlayerData();
		this.SetupAdsOnAwake();
	}

	protected virtual void SetupAdsOnAwake() {
	}

	/// <summary>
	/// Shows at most one startup notice, by priority: pending reward, winter, spring, summer, fall,
	/// Vertigo, daily reward, then the first-run tutorial.
	/// </summary>
	private void Start() {
		LocalLevelData localLevelData = PlayerDataPartMapping.GetCarPart<LocalLevelData>();
		WallOfTextScreen wallOfTextScreen = UINavigationManager.Instance.GetScreen<WallOfTextScreen>();
		string title = "";
		string message = "";
		// Game.Reward is parsed by ManagerData.MakList into entries with "cell" and "content"
		// fields.
		if (!string.IsNullOrEmpty(Game.Reward)) {
			string rewardTitles = "";
			string rewardTexts = "";
			List<JsonData> rewards = ManagerData.MakList(Game.Reward);
			if (rewards != null) {
				for (int i = 0; i < rewards.Count; i++) {
					string cell = rewards[i]["cell"].ToString();
					string content = rewards[i]["content"].ToString();
					int cellIndex;
					// Only entries whose cell parses as an int and indexes rewardImageNames are
					// shown; any others are dropped silently.
					if (int.TryParse(cell, out cellIndex) && ManagerArt.Instance.rewardImageNames.Count > cellIndex) {
						rewardTitles = rewardTitles + ManagerArt.Instance.rewardPackNames[cellIndex] + "\n";
						rewardTexts = rewardTexts + " +" + ManagerArt.Instance.rewardImageNames[cellIndex];
						// Cell 0 is only listed; any other cell is also granted through TryAddPart
						// and its title is added a second time. A result of 0 or less shows
						// "Missing" with that count.
						if (cellIndex != 0) {
							rewardTitles = rewardTitles + ManagerArt.Instance.rewardPackNames[cellIndex] + "\n";
							int added = Commands.TryAddPart(cell, int.Parse(content));
							rewardTexts = rewardTexts + " +" + ((added > 0) ? ManagerArt.Instance.rewardImageNames[cellIndex] : string.Format("{0} Missing {1}", ManagerArt.Instance.rewardImageNames[cellIndex], added)) + "\n";
						}
					}
				}
				// Cleared before the popup so the same reward is not shown again on the next
				// Start.
				Game.Reward = "";
				// Length > 1 means at least one entry was shown; an all-invalid list shows
				// nothing.
				if (rewardTitles.Length > 1 && rewardTexts.Length > 1) {
					wallOfTextScreen.DisplayPopUp(rewardTitles, rewardTexts, null, null);
					// After a shown reward, any pending QR rewards take the slot so they are
					// processed next time.
					Game.Reward = ManagerQrCodes.qrRewards;
				}
			}
		} else if (DateTime.Now >= new DateTime(ManagerProductionVars.Instance.winterTimestamp) && !ManagerProductionVars.Instance.winterDeliveredT1) {
			title = string.Format("{0}Actived\n", "Winter Premium");
			message = string.Format("{0}\n{1}\n{2}", "Rare Artic Metallic", "Rare Artic Aviators ", "Rare Artic Coat");
			wallOfTextScreen.DisplayPopUp(title, message, null, null);
			ManagerProductionVars.Instance.winterDeliveredT1 = true;
		} else if (DateTime.Now >= new DateTime(ManagerProductionVars.Instance.springTimestamp) && !ManagerProductionVars.Instance.springDeliveredT1) {
			title = string.Format("{0}Actived\n", "Spring Premium");
			message = string.Format("{0}\n{1}\n{2}", "Rare Spring Sceptre", "Rare Utopic Aviators ", "Rare Utopic Twill");
			wallOfTextScreen.DisplayPopUp(title, message, null, null);
			ManagerProductionVars.Instance.springDeliveredT1 = true;
		} else if (DateTime.Now >= new DateTime(ManagerProductionVars.Instance.summerTimestamp) && !ManagerProductionVars.Instance.summerDeliveredT1) {
			title = string.Format("{0}Actived\n", "Summer Premium");
			message = string.Format("{0}\n{1}\n{2}", "Rare Tikitime Hawaiian Twill ", "Rare Tikitime Bamboo Kanzashi", "Rare Tikitime Hawaiian Shaka");
			wallOfTextScreen.DisplayPopUp(title, message, null, null);
			ManagerProductionVars.Instance.summerDeliveredT1 = true;
		} else if (DateTime.Now >= new DateTime(ManagerProductionVars.Instance.fallTimestamp) && !ManagerProductionVars.Instance.fallDeliveredT1) {
			title = string.Format("{0}Actived\n", "Fall Premium");
			message = string.Format("{0}\n{1}\n{2}", "Rare FunfestFiesta Hat", "Rare Fall Metallic", "Rare FunfestFiesta Twill");
			wallOfTextScreen.DisplayPopUp(title, message, null, null);
			ManagerProductionVars.Instance.fallDeliveredT1 = true;
		} else if (localLevelData != null && localLevelData.level >= 4 && (!ManagerVertigoFridayListener.TryDeliverFalconWing() && ManagerBalance.Instance.balanceData.defaultMissions.ContainsKey("mission2600")) && ManagerBalance.Instance.balanceData.defaultMissions["mission2600"].starting != 1 && !ManagerVertigoFridayListener.CheckIfFalconWitnessed()) {
			title = string.Format("{0}Actived\n", "Vertigo Premium");
			message = "Falconwing";
			wallOfTextScreen.DisplayPopUp(title, message, null, null);
			ManagerVertigoFridayListener.WitnessFalcon();
		} else if (ManagerData.GetReward()) {
			title = string.Format("{0}Actived", "Your Daily Reward is Ready to Claim!");
			message = "";
			wallOfTextScreen.DisplayPopUp(title, message, NavigationObject<Navigation>.Instance.GoToScreen<UIDailyReward>, null);
		} else {
			// localLevelData is read without a null check in this branch.
			if (UIMainMenu.isFirstTimeApp && localLevelData.level == 1) {
				UIConnectionPopup.CheckConnection(delegate {
					ManagerData.Instance.CheckWsCompetition();
				});
				UIMainMenu.isFirstTimeApp = false;
			}
			// The tutorial shows only once (the PlayerPrefs flag) at level 1, after the menu has
			// opened at least once, with no current competition and while the series can't be
			// played.
			bool showTutorial = PlayerPrefsX.GetBool("UIMainMenu_FirstTime", true) && localLevelData.level == 1 && UIMainMenu.numMainMenuOpened > 0 && Game.SeriesManager != null && Game.SeriesManager.GetCurrentCompetition() == null && !ManagerSeries.Instance.UserCanPlay();
			if (showTutorial) {
				UIMainDialogue.DisplayScreen("NewTutorial_Scene_1");
				PlayerPrefsX.SetBool("UIMainMenu_FirstTime", false);
				// Decremented so UIMainMenu.ConfigureTopBars, which needs a count above 1, doesn't
				// also show the dialogue button this time.
				UIMainMenu.numMainMenuOpened--;
			}
		}
		Game.HasBeenLoggedToMenu = 1;
		// Added on every Start; each Start adds one more handler.
		NavigationObject<Navigation>.Instance.OnChangePartialLoad += this.ShowStarterBonification;
	}

	protected virtual void OnEnable() {
	}

	protected virtual void OnDisable() {
	}

	/// <summary>
	/// Only a true result opens the gift popup. The music event changes even when there's no
	/// navigation instance.
	/// </summary>
	private void OnShowPopupRestoreNotification(bool result) {
		if (result) {
			this.musicEvent = ManagerAudio.Music_AudioEvent.PopupGift;
			Navigation instance = NavigationObject<Navigation>.Instance;
			if (instance == null) {
				return;
			}
			instance.GoToScreen<GiftPopup>(null);
		}
	}

	private void OnShowPopupFailedPurchase(PurchaseFailureReasonCustom failureReason) {
		// User cancellation is ignored entirely: no popup, log or music change.
		if (failureReason != PurchaseFailureReasonCustom.UserCancelled) {
			this.musicEvent = ManagerAudio.Music_AudioEvent.PopupGift;
			Navigation instance = NavigationObject<Navigation>.Instance;
			if (instance != null) {
				instance.GoToScreen<PurchaseAndOfferUI>(delegate (NavScreen navScreen) {
					navScreen.GetComponent<PurchaseAndOfferUI>().SetFailItem();
				});
			}
			string subtitle = "There's an issue with your transaction.\n We appreciate your patience.";
			string title = "Purchase Failed";
			if (failureReason == PurchaseFailureReasonCustom.DuplicateTransaction) {
				subtitle = "You have already received this item";
				title = "Already Purchased";
			} else if (failureReason == PurchaseFailureReasonCustom.PurchasingUnavailable) {
				subtitle = "It looks like you are not eligible to make purchases. Please verify your settings and contact support for more information.";
				title = "Service Unavailable";
			} else if (failureReason == PurchaseFailureReasonCustom.ProductUnavailable) {
				subtitle = "This item is no longer available. Please contact support for more information.";
				title = "Item Unavailable";
			}
			UIConsoleMessageSender.Add(string.Format("Failed Purchase! - {0}", failureReason));
			// During the debug tutorial, the failure is logged but the popup is suppressed.
			if (ManagerPopupChest.tutorialPendingToShowInDebug) {
				UIConsoleMessageSender.Add(string.Format("Failed Tutorial Purchase! - {0}", failureReason));
				return;
			}
			// Failures that open the new-payment-method popup skip the generic failure popup so
			// two popups don't stack.
			if (!SdkPurchasing.IsNewPaymentMethodPopup(failureReason)) {
				UIInAppPopup.ShowFailedPopup(title, subtitle);
			}
		}
	}

	/// <summary>
	/// currentPurchase is false for restored or past purchases; only current ones run the
	/// item-specific handling. The item is always kept for ShowStarterBonification.
	/// </summary>
	private void OnShowPopupSuccessfull(StoreItem storeItem, bool currentPurchase) {
		UIConsoleMessageSender.Add(string.Format("Successfull Purchase! - {0}", storeItem.name));
		if (ManagerPopupChest.tutorialPendingToShowInDebug) {
			UIConsoleMessageSender.Add(string.Format("Successfull Tutorial Purchase! - {0}", storeItem.name));
		}
		bool showSuccessPopup = true;
		if (currentPurchase) {
			try {
				// Any purchase cancels the chest popup timer before the item switch.
				ManagerPopupChest.Instance.CancelTimer();
				switch (storeItem.id) {
					case "special_timed_chest_0":
						Game.Reward = "1,3";
						showSuccessPopup = false;
						break;
					case "mini_timed_chest_01":
					case "premium_timed_chest_01":
					case "advanced_puppet_timed_chest_02": {
						// Tier is 1 when the id equals the current TimedChest, otherwise 2. The
						// second field is 150 whenever Reward2Has150 is true.
						int chestTier = (storeItem.id == ManagerPopupChest.TimedChest) ? 1 : 2;
						Game.Reward = string.Format("{0},{1},{2},{3}", new object[]
						{
							ManagerPopupChest.RewardCell(),
							(!ManagerPopupChest.Reward2Has150()) ? ManagerPopupChest.Reward2Value() : 150,
							chestTier,
							1
						});
						showSuccessPopup = false;
						break;
					}
					case "premium_timed_chest_0":
						ManagerPopupChest.TimedChest = "premium_timed_chest_1";
						PlayerPrefsX.SetBool("DisplayedChest_Premium_timed_chest_0", false);
						ManagerLogin.Instance.HandleTimedChestEvent("Competed_Stage_0", "Winter_Ice_Age");
						showSuccessPopup = false;
						// 10800 seconds is 3 hours.
						ManagerPluginChest.Instance.AddReferedTimedChestInThePastTimer(10800f, true);
						break;
					case "one_day_vip_discount":
						ManagerCsv.player.AddShopMissionsOneDayVIP();
						ManagerLogin.Instance.HandleTimedChestEvent("VIP_Max_Limit_OD_18", "Promotion");
						showSuccessPopup = false;
						break;
					case "born_vip_offer":
						showSuccessPopup = false;
						break;
					case "starter_pack_special_offer":
						UIStoreCurrencyScroll.BuyStarterPack();
						showSuccessPopup = false;
						break;
					case "starter_pack_special_offer_2":
						UIStoreCurrencyScroll.PopUpOnSpecialOfferImmediately("offer_1");
						ManagerPluginOnDemand.instance.UpdateEndTimeForVariation("starter_pack_special_offer");
						ManagerPluginOnDemand.instance.UpdateEndTimeForVariation("starter_pack_special_offer_aim");
						showSuccessPopup = false;
						break;
					default:
						// Only players at level 10 or higher update the store price category.
						if (PlayerDataPartMapping.GetCarPart<LocalLevelData>().level >= 10) {
							ManagerLogin.Instance.HandleStorePriceCategory();
						}
						break;
				}
			} catch (Exception ex) {
				string errorMessage = "Purchase (and message) has been sent but there was no item found";
				UIConsoleMessageSender.Add(errorMessage);
				Debug.LogException(new Exception(errorMessage, ex));
			}
		}
		// Items whose handler set Game.Reward show the reward list first, and the success popup
		// opens from its close callback.
		if (showSuccessPopup) {
			UIInAppPopup.ConstructSuccessPopup(storeItem, currentPurchase);
		}
		// Same parsing and rules as in Start. When no entry is valid, the success popup isn't
		// shown from this block.
		if (!string.IsNullOrEmpty(Game.Reward)) {
			string rewardTitles = "";
			string rewardTexts = "";
			List<JsonData> rewards = ManagerData.MakList(Game.Reward);
			if (rewards != null) {
				for (int i = 0; i < rewards.Count; i++) {
					string cell = rewards[i]["cell"].ToString();
					string content = rewards[i]["content"].ToString();
					int cellIndex;
					if (int.TryParse(cell, out cellIndex) && ManagerArt.Instance.rewardImageNames.Count > cellIndex) {
						rewardTitles = rewardTitles + ManagerArt.Instance.rewardPackNames[cellIndex] + "\n";
						rewardTexts = rewardTexts + " +" + ManagerArt.Instance.rewardImageNames[cellIndex];
						if (cellIndex != 0) {
							rewardTitles = rewardTitles + ManagerArt.Instance.rewardPackNames[cellIndex] + "\n";
							int added = Commands.TryAddPart(cell, int.Parse(content));
							rewardTexts = rewardTexts + " +" + ((added > 0) ? ManagerArt.Instance.rewardImageNames[cellIndex] : string.Format("{0} Missing {1}", ManagerArt.Instance.rewardImageNames[cellIndex], added)) + "\n";
						}
					}
				}
				Game.Reward = "";
				if (rewardTitles.Length > 1 && rewardTexts.Length > 1) {
					UnityEvent onClose = new UnityEvent();
					onClose.AddListener(delegate {
						UIInAppPopup.ConstructSuccessPopup(storeItem, currentPurchase);
					});
					UINavigationManager.Instance.GetScreen<WallOfTextScreen>().DisplayPopUp(rewardTitles, rewardTexts, null, onClose.Invoke);
					Game.Reward = ManagerQrCodes.qrRewards;
				}
			} else {
				UIInAppPopup.ConstructSuccessPopup(storeItem, currentPurchase);
			}
		} else {
			UIInAppPopup.ConstructSuccessPopup(storeItem, currentPurchase);
		}
		this.starterItem = storeItem;
	}

	/// <summary>
	/// Runs on partial screen loads. Adds the pack's extra rewards to the purchase popup once, then
	/// clears starterItem.
	/// </summary>
	private void ShowStarterBonification(NavScreen screen) {
		if (this.starterItem == null || !screen.gameObject.name.Contains("PurchaseAndOfferUI")) {
			return;
		}
		StoreItem storePack = ManagerShop.GetStore_Pack(this.starterItem);
		if (storePack == null || ManagerData.Data.Banks == null || !Game.Store.PurchaseItems.ContainsKey(this.starterItem.name)) {
			return;
		}
		List<IBalanceAction> rewards = this.starterItem.hardcodeReward.ToList<IBalanceAction>();
		JsonData bankData = ManagerData.Data.Banks[storePack.name];
		// The starter rewards are added only when the item's purchase count is above zero.
		if (Game.Store.PurchaseItems[this.starterItem.name] > 0)
			rewards.AddRange(this.starterItem.starterHardcodeReward);
		IBalanceAction[] actions = rewards.ToArray();
		if (actions.Length == 0) {
			return;
		}
		string generalInfo = "\n";
		string details = "";
		for (int i = 0; i < actions.Length; i++) {
			actions[i].Execute(ref generalInfo, ref details, bankData);
		}
		UIInAppPopup.UpdateStarterPack(generalInfo, details);
		this.starterItem = null;
	}
}
