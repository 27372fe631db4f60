using UnityEngine;
using Galdara.Ads;

namespace WELDALOR.Ads
{
	/// <summary>
	/// Rewarded logic
	/// </summary>
	public class RewardedLogic : IAdLogic
	{
		public RewardedLogic(string adMobKey, string adUnitKey, System.Guid guid) : base(adMobKey, adUnitKey, guid)
		{
		}

		/// <summary>
		/// Determine the ad source
		/// </summary>
		/// <returns>The source.</returns>
		protected override IAdSource GetSource()
		{
			return AsyncAds.GetRewardedSource(guid, adMobKey);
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
