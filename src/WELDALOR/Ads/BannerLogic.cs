using UnityEngine;
using Galdara.Ads;

namespace WELDALOR.Ads
{
	/// <summary>
	/// Banner logic
	/// </summary>
	public class BannerLogic : IAdLogic
	{
		/// <summary>
		/// Determine the ad source
		/// </summary>
		/// <returns>The source.</returns>
		protected override IAdSource GetSource()
		{
			// The base class declares GetSource abstract, so each variant must supply its own
			// banner source here.
			return null;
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
