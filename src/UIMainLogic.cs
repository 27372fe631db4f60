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
using Firebase;
using Audio;
using UnityEngine.Rendering;

public partial class UIMainLogic : MonoBehaviour {
	private Audio.ManagerAudio.MUSIC_ZONE musicEvent;

	private StoreItem starterItem = StoreItem.NULL;

	/// <summary>
	/// Takes the player record and the tables once the managers have loaded them, and wires the
	/// purchase feedback. A load that has finished before this runs is not announced again.
	/// </summary>
	private void Awake() {
		// Player data is requested through the loader and also read once at the end of Awake, so
		// the menu has local data before the remote fetch finishes.
		Managers.OnLoadComplete += LoadPlayerData;
		Managers.OnLoadComplete += LoadAllCsvDone;

		InAppsManager.PurchaseFailed += OnShowPopupFailedPurchase;
		InAppsManager.PurchaseDone += OnShowPopupSuccessfull;
		this.musicEvent = Audio.ManagerAudio.MUSIC_ZONE.Menu;

		LoadPlayerData();
		this.SetupAdsOnAwake();
	}

	protected virtual void SetupAdsOnAwake() {
	}

	/// <summary>
	/// Shows at most one startup notice: the daily reward when a day is ready to claim; otherwise
	/// the first run of the app is marked as seen.
	/// </summary>
	private void Start() {
		PlayerInfo_DAO localLevelData = this.playerData;
		WallOfTextScreen wallOfTextScreen = UINavigationManager.Instance.GetPopUp<WallOfTextScreen>();
		string title = "";
		string message = "";
		if (ManagerRewards.Instance.dailyRewards.Any(daily => daily.CanBeClaimed())) {
			title = string.Format("{0}Actived", "Your Daily Reward is Ready to Claim!");
			message = "";
			wallOfTextScreen.DisplayPopUp(title, message, delegate { UINavigationManager.Instance.ShowPopUp<UIDailyReward>(); }, null);
		} else {
			// localLevelData is read without a null check in this branch.
			if (UIMainMenu.isFirstTimeApp && localLevelData.firstSession) {
				UIMainMenu.isFirstTimeApp = false;
			}
		}
	}

	protected virtual void OnEnable() {
	}

	protected virtual void OnDisable() {
	}

	/// <summary>
	/// Only a true result goes on to the navigation; the gift popup it opened has no counterpart
	/// in this game.
	/// </summary>
	private void OnShowPopupRestoreNotification(bool result) {
		if (result) {
			Navigation instance = Navigation.Instance;
			if (instance == null) {
				return;
			}
		}
	}

	private void OnShowPopupFailedPurchase(PurchaseFailureReasonCustom failureReason) {
		// User cancellation is ignored entirely: no log. The failure pop-up (UIPurchaseFailed)
		// opens on the same event by itself.
		if (failureReason != PurchaseFailureReasonCustom.UserCancelled) {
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
			Debug.Log(string.Format("Failed Purchase! - {0}: {1}. {2}", failureReason, title, subtitle));
		}
	}

	/// <summary>
	/// currentPurchase is false for restored or past purchases. The item is always kept for
	/// ShowStarterBonification; the pop-ups of a purchase open on the same event (UIStoreSuccess
	/// shows its own or the starter pack's).
	/// </summary>
	private void OnShowPopupSuccessfull(StoreItem storeItem, bool currentPurchase) {
		Debug.Log(string.Format("Successfull Purchase! - {0}", storeItem));
		this.starterItem = storeItem;
	}

	/// <summary>
	/// Runs on partial screen loads: clears starterItem once the purchase screen is shown.
	/// </summary>
	private void ShowStarterBonification(NavScreen screen) {
		if (this.starterItem == StoreItem.NULL || !screen.gameObject.name.Contains("PurchaseAndOfferUI")) {
			return;
		}
		this.starterItem = StoreItem.NULL;
	}
}
