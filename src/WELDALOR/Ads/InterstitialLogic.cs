using UnityEngine;
using Galdara.Ads;

namespace WELDALOR.Ads
{
	/// <summary>
	/// Interstitial logic
	/// </summary>
	public class InterstitialLogic : IAdLogic
	{
		public InterstitialLogic(string adMobKey, string adUnitKey, System.Guid guid) : base(adMobKey, adUnitKey, guid)
		{
		}

		/// <summary>
		/// Determine the ad source
		/// </summary>
		/// <returns>The source.</returns>
		protected override IAdSource GetSource()
		{
			return AsyncAds.GetInterstitialSource(guid, adMobKey);
		}

		/// <summary>
		/// Notify on background
		/// </summary>
		protected override void NotifyOnBackground()
		{
			
		}

		/// <summary>
		/// On ad being ready
		/// </summary>
		protected override void OnAdReadyStuff()
		{
			
		}
	}
}
