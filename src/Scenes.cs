/*
 * Scene identifiers numbered from zero by position, covering start, menu, game, garage, terrain,
 * challenge, loading and series scenes.
 */
using UnityEngine;

public enum Scenes
{
    /// <summary>
    /// Only this member has an explicit value, so each later one equals its position: LV_02Game is
    /// 2, None is 24 and LA_DES_Serie_15 is 43. Inserting a member shifts the number of every
    /// member after it.
    /// </summary>
    LV_00Start = 0,
    LV_01Main,
    LV_02Game,
    LA_01_GarageMenu_01,
    LA_02_SceneDESERT,
    LA_02_Persistent,
    LA_02_SceneMOUNTAIN,
    LA_02_SceneFOREST,
    LV_000PreStart,
    LA_03_GaragePaint,
    LA_05_Challenge_TRIAL_01,
    LA_05_Challenge_TRIAL_02,
    LA_05_Challenge_TRIAL_03,
    LA_05_Challenge_TRIAL_04,
    LA_05_Challenge_CRASHABLE_01,
    LA_05_Challenge_CRASHABLE_02,
    LA_05_Challenge_CRASHABLE_03,
    LA_05_Challenge_CRASHABLE_04,
    LA_05_Challenge_RADAR_01,
    LA_05_Challenge_RADAR_02,
    LA_05_Challenge_RADAR_03,
    LA_05_Challenge_RADAR_04,
    LV_Loading,
    TestAds,
    None,
    LV_03Series,
    LA_02_SceneSerieForest,
    LA_02_SceneSerieMountain,
    LA_02_SceneSerieDesert,
    LA_FOR_Serie_1,
    LA_FOR_Serie_2,
    LA_FOR_Serie_3,
    LA_FOR_Serie_4,
    LA_FOR_Serie_5,
    LA_MON_Serie_6,
    LA_MON_Serie_7,
    LA_MON_Serie_8,
    LA_MON_Serie_9,
    LA_MON_Serie_10,
    LA_DES_Serie_11,
    LA_DES_Serie_12,
    LA_DES_Serie_13,
    LA_DES_Serie_14,
    LA_DES_Serie_15,

}
