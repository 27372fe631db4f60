namespace Galdara.Ads
{
    public class RewardedNativeFake : IAdNativeFake
    {
        protected override void SetupAndLoad()
        {
        }

        /// <summary>
        /// Replaces the shared fake NativeShow; the base version is not called here.
        /// </summary>
        protected override void NativeShow()
        {
        }
    }
}
