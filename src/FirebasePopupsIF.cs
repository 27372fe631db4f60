/*
 * Plain serializable records for mission rewards, tiered pricing, and popup timing, per-session
 * limits, priority and per-screen flags.
 */
using System;

[System.Serializable]
public class MissionsIF
{
	public string reward_type;

	public int condition_value;

	public int reward;

	public int save_reward_id;
}

[System.Serializable]
public class PersonalizationIF
{
	public string tier;

	public string price_type;

	public int price;
}

[System.Serializable]
public class PopupsIF
{
	public float first_timer;

	public float first_pop_up_session_timer;

	public float timer_between_pop_ups;

	public string pop_up_id;

	public int times_per_session;

	public int priority;

	public int sessions;

	/// <summary>
	/// Each of these flags shares its name with a PopupsQuery.Placements value, giving one bool per
	/// placement.
	/// </summary>
	public bool garage;

	public bool main_menu;

	public bool game_modes_menu;

	public bool iap_shop;

	public bool pause;

	public bool challenge_ends;

	public bool car_claimed;
}
