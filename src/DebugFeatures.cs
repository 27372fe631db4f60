/*
 * Gives each debug feature its own power of two, from 1 up to 4194304. A set of features can
 * therefore be stored in one integer and tested one bit at a time.
 */
using UnityEngine;

public enum DebugFeatures
{
		FPS							= 1,
		Ads							= 2,
		Remove_Ads 					= 4,
		Coordinates					= 8,		
		DayNight					= 16,		
		Coches						= 32,
		Daily						= 64,
		Firebase					= 128,
		PerformanceProfiles			= 256,
		Analytics					= 512,
		FAKE_321					= 1024,
		Log							= 2048,
		FAKE_VIP					= 4096,
		OffRoadSpawn				= 8192,
		AirportSpawn				= 16384,
		AdmobTestAds				= 32768,
		TestDrive					= 65536,
		DebugFlipCarFTUE			= 131072,
		MemoryDiag					= 262144,
		PerformanceTests			= 524288,
		ErrorGenerator              = 1048576,
		DebugBugsnagReport          = 2097152,
		/// <summary>
		/// This is bit 22, so all 23 features together sum to 8388607.
		/// </summary>
		ManualTestAds               = 4194304
}
