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

		/// <summary>
		/// Activate this instance
		/// </summary>
		public void Activate()
		{
		}

		/// <summary>
		/// Deactivate this instance
		/// </summary>
		public void Deactivate()
		{
		}

		/// <summary>
		/// Show the ad
		/// </summary>
		public void Show()
		{
		}
			
		/// <summary>
		/// Register ad loading callbacks
		/// </summary>
		void Subscription()
		{
		}

		/// <summary>
		/// Load callback
		/// </summary>
		void LoadCallback()
		{
		}

		/// <summary>
		/// Load failure
		/// </summary>
		void LoadFailedCallback()
		{
		}

		/// <summary>
		/// Show success
		/// </summary>
		void OpenedCallback() 
		{
		}

		/// <summary>
		/// Closed
		/// </summary>
		void ClosedCallback() 
		{
		}

		/// <summary>
		/// App background
		/// </summary>
		void LeavingApplicationCallback()
		{
		}

		/// <summary>
		/// Notify busy
		/// </summary>
		/// <param name="error"></param>
		void NotifyBusy(AdRequestFailReason error)
		{
			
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
