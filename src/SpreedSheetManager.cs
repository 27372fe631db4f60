/*
 * Car and challenge identifiers, state and mode enums, and serializable snake_case records holding
 * car bundles, car prices, challenges and daily rewards; enums with an _Original suffix follow at
 * the end.
 */
using System;
using UnityEngine;

[Serializable]
public enum CarID
{
    /// <summary>
    /// car_000 to car_031 take 0 to 31, so the named cars continue from ZeroAir at 32 to ZALDENEX
    /// at 40.
    /// </summary>
    car_000, car_001, car_002, car_003, car_004, car_005, car_006, car_007, 
    car_008, car_009, car_010, car_011, car_012, car_013, car_014, car_015, 
    car_016, car_017, car_018, car_019, car_020, car_021, car_022, car_023, 
    car_024, car_025, car_026, car_027, car_028, car_029, car_030, car_031, 
    ZeroAir,
    LOTUS_ELISE_NON_PERFORMANCE, B3, Shilo, R3, Raijin, Zefyr, Skeeta, ZALDENEX,
    /// <summary>
    /// An unset CarID field holds 0, which is car_000, not none at -1; car_ENV is -2.
    /// </summary>
    car_extra = 999,
    none = -1,
    car_ENV = -2
}

public enum ChallengeID
{
    /// <summary>
    /// Explicit values run from 0 to 17 without gaps, so each number maps to exactly one name.
    /// </summary>
    none = 0,
    radar_1 = 1,
    radar_2 = 2,
    radar_3 = 3,
    radar_4 = 4,
    destruction_1 = 5,
    destruction_2 = 6,
    destruction_3 = 7,
    destruction_4 = 8,
    trial_1 = 9,
    trial_2 = 10,
    trial_3 = 11,
    trial_4 = 12,
    transporter_1 = 13,
    JummboSpawnEventCaught = 14,
    OutOfLocalActivities = 15,
    IncreaseScoreFacility = 16,
    UnblockTransporterFragment = 17
}

public enum ChallengeType
{
    none = 0,
    trial = 1,
    radar = 2, 
    destruction = 3,
    transporter = 4,
    serie_trial = 5,
    serie_transporter = 6,
    Checkpoint = 7,
    Classic = 8,
    Jump = 9,
    Drift = 10,
    FireFlyMania = 11,
    TrafficRush = 12,
    GSF_Challenge = 13
}

public enum ChallengeState
{
    TravellingCam = 0,
    PreChallenge = 1,
    WaitForGas = 2,
    Playing = 3,
    PostChallenge = 4,
    CarStationary = 5
}

public enum CarLightsMode
{
    /// <summary>
    /// lights_auto is 0, so it is the value of an unset field.
    /// </summary>
    lights_auto,
    lights_on,
    lights_off
}

[Serializable]
public class CarBundlesIF
{
    public string bundle_id;
    public string item_1;
    public string item_2;
    public string item_3;
    /// <summary>
    /// The price is an int, while discount is kept as a string, so any parsing of it happens
    /// outside this class.
    /// </summary>
    public int unlock_pack_price;
    public string discount;
}

[Serializable]
public class CarPricesIF
{
    public string car_id;
    public bool is_active;
    public string blueprint_id;
    public int garage_order;
    public int currency;
    public int meters;
    public int blueprint;
    public string challenge;
    /// <summary>
    /// milestone_meters, challenge and the unlock fields are strings, while the other counts are
    /// ints.
    /// </summary>
    public string milestone_meters;
    public bool is_owned;
    public int stars;
    public string unlock_1;
    public string unlock_2;
}

[Serializable]
public class ChallengesIF
{
    public string challenge_id;
    public string car_reward;
    public int currency_reward;
    public int target;
    public int timer;
    public string leaderboard_id;
}

[Serializable]
public class Daily_RewardIF
{
    public int day;
    /// <summary>
    /// Each day holds two type/value pairs, and the values stay strings whatever the reward type.
    /// </summary>
    public string reward_type_1;
    public string reward_value_1;
    public string reward_type_2;
    public string reward_value_2;
    public int save_reward_id;
}

public enum ChallengeType_Original
{
    /// <summary>
    /// Implicit values 0 to 2 do not line up with ChallengeType, so casting between them
    /// mismatches: Trial is 2 here, but 2 is radar there.
    /// </summary>
    Radar,
    Crashable,
    Trial,
}

public enum ChallangeResult_Original
{
    /// <summary>
    /// success is 0, so an unset result field reads as success.
    /// </summary>
    success,
    fail,
    pause_leave,
    restart_leave,
    car_unlocked_leave
}

public enum CarUnlockedBy_Original
{
    /// <summary>
    /// Implicit values run from currency_pack at 0 to series at 11.
    /// </summary>
    currency_pack,
    km,
    currency_car_from_pack,
    km_and_blueprints,
    currency_car,
    daily_reward,
    starter_pack,
    challenges_Trial,
    challenges_Crashable,
    challenges_DEFAULT,
    subscription,
    series,
}
public enum Customization_Original
{
    currency,
    video,
}
