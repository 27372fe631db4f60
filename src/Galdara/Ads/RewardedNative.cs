namespace Galdara.Ads
{
	public class RewardedNative : IAdNative
	{
		protected override void SetupAndLoad()
		{
			// Loads without a placement; the key is passed only to showRewardedVideo.
			IronSource.Agent.loadRewardedVideo();
			this.state = AdNativeState.LOADING;
		}

		protected override void NativeShow()
		{
			IronSource.Agent.showRewardedVideo(this.adMobKey);
		}

		protected override void NativeDestroy()
		{
		}

		public override string GetAdapterName()
		{
			return "NONE";
		}

		public override string GetResponseId()
		{
			return "NONE";
		}
	}
}
