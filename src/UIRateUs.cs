/*
 * Star-rating popup: each Set*Star handler lights the first N stars, records N in starsNum and
 * reveals the submit button, and AcceptButton routes the rating. Four or more stars lead to an
 * in-app review or to the store page, chosen by reachability and by the store's authorization
 * answer. Fewer stars open an email to the recipients from GetMyReceipients. Every path ends by
 * opening the thanks popup.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using DG.Tweening;
using LitJson;
using Rate;

public partial class UIRateUs : NavPopUp {
	/// <summary>
	/// Each show starts from a blank rating, with all stars off and submit hidden until a star is
	/// picked; starsNum is not reset here and keeps the last choice.
	/// </summary>
	public override void ConfigurePostShow(Action<NavPopUp> callback) {
		for (int i = 0; i < this.stars.Length; i++) {
			this.stars[i].SetActive(false);
		}
		this.submitBt.SetActive(false);
		if (callback != null) {
			callback(this);
		}
	}

	public override void ConfigurePreHide(Action<NavPopUp> callback) {
		if (callback != null) {
			callback(this);
		}
	}

	public void AcceptButton() {
		// Maps the connection type to an action: a failed connection requests the in-app review,
		// the other two open the informer's page, and each fires the same click analytics; any
		// other type does nothing.
		Action<BaseRateInformer> openRating = delegate (BaseRateInformer informer) {
			switch (informer.Type) {
				case BaseRateInformer.ConnectionType.CONNECTION_FAILED: {
					new InAppReviewRating().RequestReview();
					ManagerAnalytics.Instance.FirePopUpClicked(PopupsQuery.PopupType.rate_us);
					break;
				}
				case BaseRateInformer.ConnectionType.NOT_AUTHORIZED: {
					informer.OpenPage();
					ManagerAnalytics.Instance.FirePopUpClicked(PopupsQuery.PopupType.rate_us);
					break;
				}
				case BaseRateInformer.ConnectionType.REACHABLE: {
					informer.OpenPage();
					ManagerAnalytics.Instance.FirePopUpClicked(PopupsQuery.PopupType.rate_us);
					break;
				}
			}
		};
		// Example: 4 or 5 stars take this branch and 1 to 3 take the email branch. When online,
		// the callback runs only if GetMyStore returns a store and its IsAuthorizationNeeded calls
		// back.
		if (this.starsNum >= 4) {
			if (Application.internetReachability == NetworkReachability.NotReachable) {
				openRating(new BaseRateInformer(PlatformTools.RateAppUrl, BaseRateInformer.ConnectionType.CONNECTION_FAILED));
			} else {
				BaseStore myStore = this.GetMyStore();
				if (myStore != null) {
					myStore.IsAuthorizationNeeded(openRating);
				}
			}
		} else {
			string[] myReceipients = this.GetMyReceipients();
			ManagerAnalytics.Instance.FirePopUpClicked(PopupsQuery.PopupType.rate_us);
			if (myReceipients != null) {
				NativeEmail.Send(myReceipients, "Asphalt Nitro BETA Tester", this.GetMessage());
			}
		}
		// Opens on every path, including when no store or no recipients were found.
		UINavigationManager.Instance.ShowPopUp<UIRateUsThanks>();
	}

	public void Set1Star() {
		this.submitBt.SetActive(true);
		GameObject[] allStars = this.stars;
		for (int i = 0; i < allStars.Length; i++) {
			allStars[i].SetActive(false);
		}
		// Each SetNStar clears all stars, then lights indices 0 to N-1; Set3Star lights 0, 1 and 2
		// and sets starsNum to 3. stars must have at least N entries.
		for (int j = 0; j <= 0; j++) {
			this.stars[j].SetActive(true);
			this.starsNum = 1;
		}
	}

	public void Set2Star() {
		this.submitBt.SetActive(true);
		GameObject[] allStars = this.stars;
		for (int i = 0; i < allStars.Length; i++) {
			allStars[i].SetActive(false);
		}
		for (int j = 0; j <= 1; j++) {
			this.stars[j].SetActive(true);
			this.starsNum = 2;
		}
	}

	public void Set3Star() {
		this.submitBt.SetActive(true);
		GameObject[] allStars = this.stars;
		for (int i = 0; i < allStars.Length; i++) {
			allStars[i].SetActive(false);
		}
		for (int j = 0; j <= 2; j++) {
			this.stars[j].SetActive(true);
			this.starsNum = 3;
		}
	}

	public void Set4Star() {
		this.submitBt.SetActive(true);
		GameObject[] allStars = this.stars;
		for (int i = 0; i < allStars.Length; i++) {
			allStars[i].SetActive(false);
		}
		for (int j = 0; j <= 3; j++) {
			this.stars[j].SetActive(true);
			this.starsNum = 4;
		}
	}

	public void Set5Star() {
		this.submitBt.SetActive(true);
		GameObject[] allStars = this.stars;
		for (int i = 0; i < allStars.Length; i++) {
			allStars[i].SetActive(false);
		}
		for (int j = 0; j <= 4; j++) {
			this.stars[j].SetActive(true);
			this.starsNum = 5;
		}
	}

	public UIRateUs() {
	}

	public GameObject[] stars;

	public GameObject submitBt;

	private int starsNum = 0;
}
