using UnityEngine;
using Galdara.Ads;

namespace WELDALOR.Ads
{
	/// <summary>
	/// Interstitial logic
	/// </summary>
	public class InterstitialLogic : IAdLogic
	{
		/// <summary>
		/// Determine the ad source
		/// </summary>
		/// <returns>The source.</returns>
		protected override IAdSource GetSource()
		{
			// The base class declares GetSource abstract, so each variant must supply its own
			// interstitial source here.
			return null;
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
