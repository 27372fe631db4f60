/*
 * Popup whose pre-show step passes itself to the callback, when one is given, and only then runs
 * SetUnlockCar for the car-unlock display.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using DG.Tweening;
using LitJson;

public class UIProgressPopup : NavPopUp {
	public override void ConfigurePreShow(Action<NavPopUp> callback) {
		if (callback != null) {
			callback(this);
		}
		this.SetUnlockCar();
	}

	private void SetUnlockCar() {
	}

	public UIProgressPopup() {
	}

	public RawImage unlockCarRaw;

	public UIGarageRequirements unlockRequirements;

	private CarInfo carToUnlock;
}
