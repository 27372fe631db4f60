using UnityEngine;
using Galdara.Ads;

namespace WELDALOR.Ads
{
	/// <summary>
	/// Banner logic
	/// </summary>
	public class BannerLogic : IAdLogic
	{
		public BannerLogic(string adMobKey, string adUnitKey, System.Guid guid) : base(adMobKey, adUnitKey, guid)
		{
		}

		/// <summary>
		/// Determine the ad source
		/// </summary>
		/// <returns>The source.</returns>
		protected override IAdSource GetSource()
		{
			return AsyncAds.GetBannerSource(guid, adMobKey);
		}

		/// <summary>
		/// On ad being ready
		/// </summary>
		protected override void OnAdReadyStuff()
		{
			
		}

		/// <summary>
		/// Notify on background
		/// </summary>
		protected override void NotifyOnBackground()
		{
			
		}
	}
}
