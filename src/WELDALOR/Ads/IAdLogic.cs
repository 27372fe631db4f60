using System;
using Galdara.Ads;
using UnityEngine;

namespace WELDALOR.Ads
{
	/// <summary>
	/// Core ad logic (abstract)
	/// </summary>
	public abstract class IAdLogic
	{
		/// <summary>
		/// Current state
		/// </summary>
		AdLogicState _state;
		/// <summary>
		/// Public callers may read the state, but only this class and its subclasses may change it.
		/// Until a setter runs, the backing field holds the default value of AdLogicState.
		/// </summary>
		public AdLogicState state { get { return _state; } protected set { _state = value; } }

		/// <summary>
		/// AdMob key
		/// </summary>
		public string adMobKey { get; protected set; }

		/// <summary>
		/// Ad unit key
		/// </summary>
		public string adUnitKey { get; protected set; }

		/// <summary>
		/// GUID for the ad
		/// </summary>
		/// <value>The guid.</value>
		public Guid guid { get; protected set; }

		/// <summary>
		/// Display success
		/// </summary>
		public Action ShowSuccess;

		/// <summary>
		/// Request fail
		/// </summary>
		public Action<AdRequestFailReason, string> RequestFailed;

		/// <summary>
		/// Closed handler
		/// </summary>
		public Action Closed;

		/// <summary>
		/// Ready to show
		/// </summary>
		public Action<string> Ready;

		/// <summary>
		/// Ad source
		/// </summary>
		protected IAdSource source;

		protected IAdLogic(string adMobKey, string adUnitKey, Guid guid)
		{
			this.adMobKey = adMobKey;
			this.adUnitKey = adUnitKey;
			this.guid = guid;
		}

		/// <summary>
		/// Activate this instance
		/// </summary>
		public void Activate()
		{
			if (source == null)
			{
				source = GetSource();
				Subscription();
			}
			if (state == AdLogicState.Inactive)
				LoadCallback();
		}

		/// <summary>
		/// Deactivate this instance
		/// </summary>
		public void Deactivate()
		{
			if (source != null)
			{
				source.OnAdLoaded -= LoadCallback;
				source.OnAdFailed -= LoadFailedCallback;
				source.OnAdOpened -= OpenedCallback;
				source.OnAdClosed -= ClosedCallback;
				source.OnAdLeavingApplication -= LeavingApplicationCallback;
				source.OnAdBusy -= NotifyBusy;
				AsyncAds.FreeSource(guid);
				source = null;
			}
			state = AdLogicState.Inactive;
		}

		/// <summary>
		/// Show the ad
		/// </summary>
		public void Show()
		{
			if (state != AdLogicState.Ready)
			{
				NotifyBusy(state == AdLogicState.Showing ? AdRequestFailReason.PlacementBusy : AdRequestFailReason.NotReady);
				return;
			}
			state = AdLogicState.Showing;
			source.Show();
		}

		/// <summary>
		/// A source that failed is offered again once its retry cooldown has let it start over.
		/// </summary>
		public void Update()
		{
			if (state == AdLogicState.Loading && source != null && source.state == AdSourceState.Start)
				LoadCallback();
		}
			
		/// <summary>
		/// Register ad loading callbacks
		/// </summary>
		void Subscription()
		{
			source.OnAdLoaded += LoadCallback;
			source.OnAdFailed += LoadFailedCallback;
			source.OnAdOpened += OpenedCallback;
			source.OnAdClosed += ClosedCallback;
			source.OnAdLeavingApplication += LeavingApplicationCallback;
			source.OnAdBusy += NotifyBusy;
		}

		/// <summary>
		/// Load callback
		/// </summary>
		void LoadCallback()
		{
			if (state == AdLogicState.Showing)
				return;
			state = AdLogicState.Ready;
			OnAdReadyStuff();
			Ready?.Invoke(adUnitKey);
		}

		/// <summary>
		/// Load failure
		/// </summary>
		void LoadFailedCallback()
		{
			state = AdLogicState.Loading;
			RequestFailed?.Invoke(AdRequestFailReason.LoadFailed, adUnitKey);
		}

		/// <summary>
		/// Show success
		/// </summary>
		void OpenedCallback() 
		{
			ShowSuccess?.Invoke();
		}

		/// <summary>
		/// Closed
		/// </summary>
		void ClosedCallback() 
		{
			state = AdLogicState.Inactive;
			Closed?.Invoke();
			if (source != null)
				LoadCallback();
		}

		/// <summary>
		/// App background
		/// </summary>
		void LeavingApplicationCallback()
		{
			NotifyOnBackground();
		}

		/// <summary>
		/// Notify busy
		/// </summary>
		/// <param name="error"></param>
		void NotifyBusy(AdRequestFailReason error)
		{
			RequestFailed?.Invoke(error, adUnitKey);
		}

		/// <summary>
		/// Set when the ad is ready to show
		/// </summary>
		protected abstract void OnAdReadyStuff();

		/// <summary>
		/// Notify that user left app
		/// </summary>
		protected abstract void NotifyOnBackground();

		/// <summary>
		/// Send ad callback metrics
		/// </summary>
		/// <param name="eventType">Event type</param>
		public void SendCallbackMetrics(string eventType)
		{
		}

		
		/// <summary>
		/// Determine the ad source
		/// </summary>
		/// <returns>The source.</returns>
		protected abstract IAdSource GetSource();
	}
}
