/*
 * Static hub between the game and the IronSource SDK. InitPlugin starts the SDK, but the
 * completion event only sets flags; Update, called every frame, turns them into one call of the
 * init callback, either on success or once timeOutLapse seconds pass. Events given to QueueEvent
 * wait until initialization succeeds and are then run by Update, which also counts down delayed
 * fake events. The Get*Native factories pick a real or fake ad by fakeMode and record it in
 * resources by Guid, where FreeNative and the adapter lookups find it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Galdara.Ads
{
	public static class BridgeAds
	{
		/// <summary>
		/// Set once when the init timeout fires and never cleared, so a later InitPlugin call
		/// cannot produce a second timeout notification.
		/// </summary>
		public static bool didTimeOut { get; private set; }

		/// <summary>
		/// After a successful init the event runs at once, inside this call; before that it is
		/// stored for Update to run once init succeeds.
		/// </summary>
		public static void QueueEvent(QueuedEvent evt)
		{
			if (BridgeAds.initializationSuccess)
			{
				evt.Launch();
				return;
			}
			if (BridgeAds.queuedEventsList == null)
			{
				BridgeAds.queuedEventsList = new CustomQueue<QueuedEvent>(100);
			}
			BridgeAds.queuedEventsList.Enqueue(evt);
		}

		/// <summary>
		/// Stores the callback and the timeout, resets the clock and starts the SDK.
		/// </summary>
		public static void InitPlugin(Action<bool> newNotifyCallback, float newTimeOutLapse)
		{
			BridgeAds.notifyInitializedCallback = newNotifyCallback;
			BridgeAds.timeOutLapse = newTimeOutLapse;
			BridgeAds.initializationElapsedTime = 0f;
			BridgeAds.initializationInProccess = true;
			// Removing before adding keeps a single subscription when InitPlugin is called more
			// than once.
			IronSourceEvents.onSdkInitializationCompletedEvent -= BridgeAds.SdkInitializationCompletedEvent;
			IronSourceEvents.onSdkInitializationCompletedEvent += BridgeAds.SdkInitializationCompletedEvent;
			IronSource.Agent.init(BridgeAds.debugMode ? BridgeAds.APP_KEY_DEBUG : BridgeAds.APP_KEY);
		}

		/// <summary>
		/// Only flags change here; the callback itself runs on the next Update.
		/// </summary>
		private static void SdkInitializationCompletedEvent()
		{
			BridgeAds.initializationInProccess = false;
			BridgeAds.initializationSuccess = true;
			BridgeAds.pendingNotifyCallback = true;
		}

		public static IAdNative GetInterstitialNative(Guid guid, string adMobKey)
		{
			// adMobKey is not used by any of the factories.
			return BridgeAds.Register(BridgeAds.fakeMode ? new InterstitialNativeFake() : new InterstitialNative(), guid);
		}

		public static IAdNative GetRewardedNative(Guid guid, string adMobKey)
		{
			return BridgeAds.Register(BridgeAds.fakeMode ? new RewardedNativeFake() : new RewardedNative(), guid);
		}

		public static IAdNative GetBannerNative(Guid guid, string adMobKey)
		{
			return BridgeAds.Register(BridgeAds.fakeMode ? new BannerNativeFake() : new BannerNative(), guid);
		}

		/// <summary>
		/// The indexer replaces any ad already stored under the same Guid.
		/// </summary>
		private static IAdNative Register(IAdNative native, Guid guid)
		{
			native.guid = guid;
			BridgeAds.resources[guid] = native;
			return native;
		}

		public static void FreeNative(Guid guid)
		{
			if (BridgeAds.resources.ContainsKey(guid))
			{
				BridgeAds.resources.Remove(guid);
			}
		}

		public static void AddDelayedFakeEvent(BridgeAds.DelayedFakeEventData data)
		{
			BridgeAds.delayedLoadEvents.Add(data);
		}

		/// <summary>
		/// List.Remove uses the struct's field-wise equality, so it drops the first entry whose
		/// remaining time and event both match.
		/// </summary>
		public static void RemoveDelayedFakeEvent(BridgeAds.DelayedFakeEventData data)
		{
			BridgeAds.delayedLoadEvents.Remove(data);
		}

		public static void Update(float deltaTime)
		{
			// The callback is cleared after its one call, so a success arriving after a timeout
			// notification finds no callback to run.
			if (BridgeAds.pendingNotifyCallback)
			{
				BridgeAds.pendingNotifyCallback = false;
				if (BridgeAds.notifyInitializedCallback != null)
				{
					BridgeAds.notifyInitializedCallback(BridgeAds.initializationSuccess);
					BridgeAds.notifyInitializedCallback = null;
				}
			}
			if (BridgeAds.initializationSuccess)
			{
				if (BridgeAds.queuedEventsList != null)
				{
					while (BridgeAds.queuedEventsList.Count > 0)
					{
						QueuedEvent queuedEvent = BridgeAds.queuedEventsList.Dequeue();
						queuedEvent.Launch();
					}
				}
			}
			if (BridgeAds.initializationInProccess)
			{
				BridgeAds.initializationElapsedTime += deltaTime;
				// When the timeout elapses, the callback above runs with initializationSuccess false.
				if (!BridgeAds.didTimeOut && BridgeAds.initializationElapsedTime >= BridgeAds.timeOutLapse)
				{
					BridgeAds.pendingNotifyCallback = true;
					BridgeAds.didTimeOut = true;
				}
			}
			// Entries are structs, so each decremented copy is written back; a fired entry is
			// removed without advancing i, letting the next one slide into slot i. Example:
			// instant 0.5 with deltaTime 0.2 becomes 0.3, then 0.1, then -0.1 and launches on the
			// third Update.
			int i = 0;
			while (i < BridgeAds.delayedLoadEvents.Count)
			{
				BridgeAds.DelayedFakeEventData delayedFakeEventData = BridgeAds.delayedLoadEvents[i];
				delayedFakeEventData.instant -= deltaTime;
				if (delayedFakeEventData.instant <= 0f)
				{
					delayedFakeEventData.delayedEvent.Launch();
					BridgeAds.delayedLoadEvents.RemoveAt(i);
				}
				else
				{
					BridgeAds.delayedLoadEvents[i] = delayedFakeEventData;
					i++;
				}
			}
			// Banner pruning goes on only when every registered entry is a non-null BannerNative;
			// a single other or null entry ends Update here. An empty dictionary passes with
			// nothing to prune.
			foreach (KeyValuePair<Guid, IAdNative> keyValuePair in BridgeAds.resources)
			{
				if (keyValuePair.Value == null || !(keyValuePair.Value is BannerNative))
				{
					return;
				}
			}
			// Keys are collected first because removing from a Dictionary while enumerating it
			// throws.
			List<Guid> list = new List<Guid>();
			foreach (KeyValuePair<Guid, IAdNative> keyValuePair2 in BridgeAds.resources)
			{
				if (keyValuePair2.Value == null || !(keyValuePair2.Value is BannerNative))
				{
					return;
				}
				if (!(keyValuePair2.Value as BannerNative).avaliability)
				{
					list.Add(keyValuePair2.Key);
				}
			}
			foreach (Guid key in list)
			{
				BridgeAds.resources.Remove(key);
			}
		}

		public static void NotifyRewardEarned()
		{
			if (BridgeAds.notifyUserEarnedReward != null)
			{
				BridgeAds.notifyUserEarnedReward();
			}
		}

		/// <summary>
		/// Unknown guids give "UNAVALIABLE" instead of throwing.
		/// </summary>
		public static string GetAdapterName(Guid guid)
		{
			if (BridgeAds.resources.ContainsKey(guid))
			{
				return BridgeAds.resources[guid].GetAdapterName();
			}
			return "UNAVALIABLE";
		}

		public static string GetResponseID(Guid guid)
		{
			if (BridgeAds.resources.ContainsKey(guid))
			{
				return BridgeAds.resources[guid].GetResponseId();
			}
			return "UNAVALIABLE";
		}

		static BridgeAds()
		{
			BridgeAds.bannerHeight = 0f;
			BridgeAds.didTimeOut = false;
			BridgeAds.delayedLoadEvents = new List<BridgeAds.DelayedFakeEventData>();
			BridgeAds.resources = new Dictionary<Guid, IAdNative>();
		}

		public static bool debugMode;

		public static bool fakeMode;

		public static float bannerHeight;

		public static Action notifyUserEarnedReward;

		private static Action<bool> notifyInitializedCallback;

		private static bool pendingNotifyCallback;

		private static bool initializationSuccess;

		private static bool initializationInProccess;

		private static float timeOutLapse;

		private static float initializationElapsedTime;

		private static CustomQueue<QueuedEvent> queuedEventsList;

		private static string APP_KEY;

		private static string APP_KEY_DEBUG;

		private static List<BridgeAds.DelayedFakeEventData> delayedLoadEvents;

		private static Dictionary<Guid, IAdNative> resources;

		/// <summary>
		/// Pending fake event: instant is the seconds left before Update launches delayedEvent.
		/// </summary>
		public struct DelayedFakeEventData
		{
			public float instant;

			public QueuedEvent delayedEvent;
		}
	}
}
