namespace Galdara.Ads
{
	public class InterstitialNative : IAdNative
	{
		protected override void SetupAndLoad()
		{
			// The load call takes no key; adMobKey is used only when the ad is shown.
			IronSource.Agent.loadInterstitial();
			this.state = AdNativeState.LOADING;
		}

		protected override void NativeShow()
		{
			IronSource.Agent.showInterstitial(this.adMobKey);
		}

		protected override void NativeDestroy()
		{
		}

		public override string GetAdapterName()
		{
			// Built from the key, e.g. key "main" gives "Interstitial_main". The other ad types
			// return "NONE".
			return "Interstitial_" + base.adMobKey;
		}

		public override string GetResponseId()
		{
			return "NONE";
		}
	}
}
