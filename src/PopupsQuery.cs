/*
 * Serializable popup configuration that maps each Placements value to candidate Placement entries,
 * each with a list of weighted popup types. popupBehaviours holds behaviour settings that are
 * looked up by PopupType. The nested enums name the popup kinds, and the screens and buttons that
 * can be configured as places.
 */
using System;
using System.Collections.Generic;

[System.Serializable]
public class PopupsQuery
{
	public enum PopupType
	{
		rate_us = 0,
		starter_pack = 1,
		suscription = 2,
		daily_reward = 3,
		bundle_000 = 4,
		bundle_001 = 5,
		bundle_002 = 6,
		bundle_003 = 7,
		none = 8,
		Modal = 9,
		ModalRewarded = 10,
		StickersRewarded = 11,
		CharacterRewarded = 12,
		HabilityRewarded = 13,
		FeatureBunble = 14,
		NOADS = 15,
		Unlock_All_Characters = 16,
	}

	public enum Placements
	{
		none = 0,
		garage = 1,
		main_menu = 2,
		iap_shop = 3,
		pause = 4,
		challenge_ends = 5,
		car_claimed = 6,
		game_modes_menu = 7,
		scroll_daily_button = 8,
		scroll_suscription_button = 9,
		scroll_starter_button = 10,
		starter_garage_button = 11,
		suscription_garage_button = 12,
		suscription_pause_button = 13,
		daily_garage_button = 14,
		rate_us_button_config = 15,
		customization_body = 16,
		customization_wheel = 17,
		customization_wheelColor = 18,
		customization_skin = 19,
		OnGameLose = 20,
		OnButtonClick = 21,
	}

	/// <summary>
	/// What a placement may show: ManagerPopups picks one of its placements at random, then the type
	/// whose cumulative probability (0-100) is first above its roll.
	/// </summary>
	[System.Serializable]
	public class Places
	{
		public Placements name;
		public List<Placement> popupPlacements;
	}

	[System.Serializable]
	public class Placement
	{
		public List<PopupWeight> popupWeights;
		public bool useAuxProbabilities;
	}

	[System.Serializable]
	public class PopupWeight
	{
		public int probability;
		public PopupType popupType;
	}

	/// <summary>
	/// Several Places entries may share a name, because nothing here enforces unique names.
	/// </summary>
	public List<Places> places;

	public PopupBehaviour[] popupBehaviours;

	/// <summary>
	/// Array.Find returns the first behaviour whose popupType matches, so any later duplicates are
	/// ignored. The result is null both when the array is null and when no entry matches.
	/// </summary>
	public PopupBehaviour GetPopupBehaviour(PopupType type)
	{
		return popupBehaviours != null ? Array.Find(popupBehaviours, behaviour => behaviour.popupType == type) : null;
	}
}
