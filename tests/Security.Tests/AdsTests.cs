/*
 * Drives the ads manager through whole scenarios on a scene built by hand: rewarded videos from
 * the home and daily-reward buttons, interstitials and their countdowns, the banner and its veil,
 * the remove-ads purchase, a failing ad network, the debug panel and the action-phase toast. xUnit
 * makes a new instance for each test, so the constructor builds a fresh scene for every case. That
 * scene is a camera, a fake-ads manager whose three prefabs play the ad formats, and a navigation
 * canvas with a home screen and the toast, and the constructor boots the managers over it. Game
 * time moves only when a test calls Engine.Step, RunFrames or RunFor, so every wait in seconds
 * below is a point on the ads' own timers. Showing finds the fake ad currently on screen and
 * Currency reads the player's balance, so each case checks both what is shown and what is paid.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Security.Tests
{
    public class AdsTests : EngineTest
    {
        /// <summary>
        /// ConfigureTopBars is overridden empty, so showing this screen sets up no top bars.
        /// </summary>
        class HomeScreen : NavScreen { public override void ConfigureTopBars() { } }

        readonly UINavigationManager nav;
        readonly HomeScreen home;
        readonly UIAdToast toast;
        readonly ManagerAds ads;

        // The scene's camera and fake-ads manager with its three ad prefabs (a countdown label and a
        // hidden claim button each), then the navigation canvas with the home screen, then the boot.
        public AdsTests()
        {
            // Tagged MainCamera, so a main-camera lookup during boot finds it.
            new GameObject("Main Camera", typeof(Camera)).tag = "MainCamera";
            FakeAdsManager fakes = new GameObject("FakeAdsManager").AddComponent<FakeAdsManager>();
            fakes.rewardedPrefrab = FakeAd("FakeAdRewarded");
            fakes.interstitialPrefrab = FakeAd("FakeAdInterstitial");
            fakes.bannerPrefrab = FakeAd("FakeAdBanner");
            // The UINavigationManager is added to this root only after the home screen and the
            // toast panel are parented under it.
            GameObject root = new GameObject("UINavigation", typeof(Canvas), typeof(CanvasGroup));
            GameObject panel = new GameObject("HomeScreen", typeof(Canvas), typeof(GraphicRaycaster));
            panel.transform.SetParent(root.transform);
            home = panel.AddComponent<HomeScreen>();
            GameObject toastPanel = new GameObject("UIAdToast", typeof(Canvas), typeof(GraphicRaycaster));
            toastPanel.transform.SetParent(root.transform);
            toast = toastPanel.AddComponent<UIAdToast>();
            toast.lbCountdown = new GameObject("lbCountdown").AddComponent<TextMeshProUGUI>();
            toast.lbCountdown.transform.SetParent(toastPanel.transform);
            nav = root.AddComponent<UINavigationManager>();
            Managers boot = Managers.Instance;
            // Boot completes over several frames, so the engine is stepped until the managers
            // report they are initialized, and ads is read only after that.
            RunUntil(() => boot.IsInitialized);
            ads = boot.managerAds;
            Engine.RunFor(1f);
        }

        /// <summary>
        /// Each prefab's claim button starts hidden and its reward time is 5 s, which is why the
        /// rewarded tests run at least 6 s before claiming and expect the button to be active by
        /// then.
        /// </summary>
        static GameObject FakeAd(string name)
        {
            GameObject ad = new GameObject(name, typeof(Animation));
            GameObject claim = new GameObject("claimRewardButton");
            claim.transform.SetParent(ad.transform);
            claim.SetActive(false);
            Text countdown = new GameObject("countdownTimer").AddComponent<Text>();
            countdown.transform.SetParent(ad.transform);
            VisualFakeAd visual = ad.AddComponent<VisualFakeAd>();
            visual.claimRewardButton = claim;
            visual.countdownTimer = countdown;
            visual.rewardTime = 5f;
            return ad;
        }

        // The home screen's reward button with its contents, title and amount labels.
        UIRewardButtonHome HomeButton()
        {
            GameObject go = new GameObject("RewardButton");
            // The object stays inactive until its placement, contents and labels are set, so the
            // button's start-up code finds them filled in.
            go.SetActive(false);
            go.transform.SetParent(home.transform);
            UIRewardButtonHome button = go.AddComponent<UIRewardButtonHome>();
            button.rewardedPlacement = UIRewardButton.CurrencyRewardPlacement.currency_home;
            button.Contents = go.AddComponent<CanvasGroup>();
            button.lbTittle = new GameObject("title").AddComponent<TextMeshProUGUI>();
            button.lbAmount = new GameObject("amount").AddComponent<TextMeshProUGUI>();
            go.SetActive(true);
            // Showing the home screen and stepping two frames lets the button fill its labels,
            // which the first test then reads as X100 and FREE REWARD.
            nav.ShowScreen<HomeScreen>();
            Engine.RunFrames(2);
            return button;
        }

        /// <summary>
        /// The fake ad whose nativeRef is set is the one on screen. SingleOrDefault gives null when
        /// there is none and throws when there are two, so every check through this helper also
        /// holds that at most one ad shows at a time.
        /// </summary>
        static VisualFakeAd Showing() { return Object.FindObjectsOfType<VisualFakeAd>().SingleOrDefault(v => v.nativeRef != null); }

        static int Currency { get { return ManagerDAO.Instance.PlayerInfo.totalCurrency; } }

        [Fact]
        public void AWatchedRewardedVideoPaysItsRewardThenCoolsDown()
        {
            UIRewardButtonHome button = HomeButton();
            Assert.Equal("X100", button.lbAmount.text);
            Assert.Equal("FREE REWARD", button.lbTittle.text);
            int before = Currency;

            button.ConsumeIncentivized();
            // One step is enough for the rewarded video to appear.
            Engine.Step();
            VisualFakeAd ad = Showing();
            Assert.NotNull(ad);
            // 6 s passes the prefab's 5 s reward time, so the claim button is up before GotReward
            // is called.
            Engine.RunFor(6f);
            Assert.True(ad.claimRewardButton.activeSelf);
            ad.GotReward();
            Engine.Step();

            // One watched video pays 100 currency and sets the placement's watch count in
            // PlayerPrefs to 1.
            Assert.Equal(before + 100, Currency);
            Assert.Equal(1, PlayerPrefs.GetInt("WATCHED_currency_home"));
            Assert.Null(Showing());
            // Right after a paid video the reward is on cooldown: the manager reports none
            // available, and a second request shows nothing.
            Assert.False(ads.IsVideoRewardAvailable());
            button.ConsumeIncentivized();
            Engine.Step();
            Assert.Null(Showing());

            // 31 s outlasts the 30 s cooldown that the debug panel reports, after which the
            // button's title is back to FREE REWARD.
            Engine.RunFor(31f);
            Assert.True(ads.IsVideoRewardAvailable());
            Assert.Equal("FREE REWARD", button.lbTittle.text);
        }

        [Fact]
        public void ARewardedVideoClosedEarlyPaysNothing()
        {
            UIRewardButtonHome button = HomeButton();
            int before = Currency;
            button.ConsumeIncentivized();
            Engine.RunFor(2f);
            // The ad is closed at 2 s, before its 5 s reward time, so nothing is paid and no
            // cooldown starts: the reward is still available afterwards.
            Showing().CloseAd();
            Engine.RunFor(2f);

            Assert.Equal(before, Currency);
            Assert.Null(Showing());
            Assert.True(ads.IsVideoRewardAvailable());
        }

        // The reward box screen holding the daily calendar, whose x2 claim is a rewarded button.
        [Fact]
        public void TheDailyRewardIsPaidDoubledAfterAWatchedVideo()
        {
            // The daily pop-up comes from the rewards tests' helper and is parented under the
            // reward box screen, and its x2 claim button is given the rewarded-button component
            // pointing back at it.
            GameObject boxPanel = new GameObject("UIRewardBox", typeof(Canvas), typeof(GraphicRaycaster));
            boxPanel.transform.SetParent(nav.transform);
            UIRewardBox box = boxPanel.AddComponent<UIRewardBox>();
            UIDailyReward daily = RewardsTests.DailyPopUp(out UIDailyRewardComplete_PopUp complete);
            daily.transform.SetParent(boxPanel.transform);
            UIRewardButtonDailyX2 x2 = daily.transform.Find("Buttons/claimButtonX2").gameObject.AddComponent<UIRewardButtonDailyX2>();
            x2.rewardedPlacement = UIRewardButton.CurrencyRewardPlacement.daily_reward;
            x2.DailyReference = daily;
            nav.AddScreen(box);
            nav.AddPopUp(daily);
            // The box screen is shown first and given two frames, then the daily pop-up is shown
            // over it.
            nav.ShowScreen<UIRewardBox>();
            Engine.RunFrames(2);
            nav.ShowPopUp(daily);
            Engine.RunFrames(2);
            int before = Currency;

            x2.ConsumeIncentivized();
            Engine.RunFor(6f);
            Showing().GotReward();
            Engine.Step();

            // The claim pays 300 in all (100 and 200) while the completion pop-up reads +200, and
            // the first day is then marked as claimed.
            Assert.Equal(before + 100 + 200, Currency);
            Assert.Equal("+200", complete.lb_currency.text);
            Assert.Equal(DailyRewardStatus.AlreadyClaimed, ManagerRewards.Instance.dailyRewards[0].CheckDailyReward());
        }

        [Fact]
        public void AnInterstitialWaitsItsCountdownsAndPausesTheGameWhileShown()
        {
            int closed = 0;
            ManagerAds.OnInterstitialClosed += () => closed++;
            // Just after boot the first-time countdown has not run out, so this trigger shows
            // nothing.
            ads.TriggerChallengeEndInterstitial();
            Engine.Step();
            Assert.Null(Showing());

            // After 181 s more, the common interstitial is ready.
            Engine.RunFor(181f);
            Assert.True(ads.IsInterstitialReady(ManagerAds.InterstitialAdUnit.Common));
            ads.TriggerChallengeEndInterstitial();
            Engine.Step();
            VisualFakeAd ad = Showing();
            Assert.NotNull(ad);
            // While the interstitial shows, time is stopped (timeScale 0) and the manager flags
            // it; closing it raises OnInterstitialClosed once and puts timeScale back to 1.
            Assert.Equal(0f, Time.timeScale);
            Assert.True(ads.isShowingInterstitial);
            ad.CloseAd();
            Engine.Step();
            Assert.Equal(1, closed);
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(Network_Analytic_Placement.i_challenge_end, ads.GetLastShowedInstertitial());

            // Right after one interstitial a new trigger shows nothing, and 121 s later one shows
            // again.
            ads.TriggerChallengeEndInterstitial();
            Engine.Step();
            Assert.Null(Showing());
            Engine.RunFor(121f);
            ads.TriggerChallengeEndInterstitial();
            Engine.Step();
            Assert.NotNull(Showing());

            // A server value of the remote config reaches the ads' timing once it is read.
            NextStart();
            Firebase.RemoteConfig.FirebaseRemoteConfig.DefaultInstance.SetServerValue("interstitial_first_time", "30");
            Managers boot = Managers.Instance;
            RunUntil(() => boot.IsInitialized);
            // With the server value of 30, the first-time countdown is over after 31 s, far short
            // of the 181 s waited above.
            Engine.RunFor(31f);
            Assert.True(boot.managerAds.interstitialFirstTimeCountdown.over);
        }

        [Fact]
        public void ABannerShowsUnderItsVeilUntilRemoveAdsIsBought()
        {
            GameObject veilObject = new GameObject("BannerVeil", typeof(Canvas));
            BannerVeil veil = veilObject.AddComponent<BannerVeil>();
            veil.veil = new GameObject("veil").AddComponent<RectTransform>();
            veil.veilCanvas = veilObject.GetComponent<Canvas>();
            // The veil's canvas starts disabled, so finding it enabled shows that the banner
            // turned it on.
            veil.veilCanvas.enabled = false;

            ads.ShowBanner(ManagerAds.BannerAdUnit.Common);
            Engine.Step();
            Assert.NotNull(Showing());
            Assert.True(veil.veilCanvas.enabled);

            Engine.RunFor(61f);
            // The approved remove_ads purchase is answered on a later frame, so three frames are
            // stepped before checking its effects.
            UnityEngine.Purchasing.UnityPurchasing.ApproveNextPurchase();
            InAppsManager.Instance.BuyProduct(InAppsManager.Placements_Purchase.IAP_shop, StoreItem.remove_ads);
            Engine.RunFrames(3);
            // Remove ads hides the banner and its veil and leaves no interstitial ready, and the
            // banner and interstitial requests that follow show nothing.
            Assert.True(ads.HasRemoveAds());
            Assert.Null(Showing());
            Assert.False(veil.veilCanvas.enabled);
            Assert.False(ads.IsInterstitialReady(ManagerAds.InterstitialAdUnit.Common));
            ads.ShowBanner(ManagerAds.BannerAdUnit.Common);
            ads.TriggerChallengeEndInterstitial();
            Engine.Step();
            Assert.Null(Showing());
        }

        [Fact]
        public void AnInterstitialTheNetworkFailsToLoadIsOfferedAgainAfterItsRetryWait()
        {
            // With fakeMode off the bridge does not use the fake ads; the test expects the
            // interstitial load to fail and raise OnInterstitialRequestFailed.
            Galdara.Ads.BridgeAds.fakeMode = false;
            int failed = 0;
            ManagerAds.OnInterstitialRequestFailed += unit => failed++;
            Engine.RunFor(181f);
            Assert.True(ads.IsInterstitialReady(ManagerAds.InterstitialAdUnit.Common));

            ads.TriggerGarageInterstitial();
            Engine.RunFrames(3);
            Assert.True(failed > 0);
            Assert.Null(Showing());
            // After the failure the interstitial is not ready, is still not ready 110 s later, and
            // is ready again after 11 s more, so the retry wait lies between those two points.
            Assert.False(ads.IsInterstitialReady(ManagerAds.InterstitialAdUnit.Common));
            Engine.RunFor(110f);
            Assert.False(ads.IsInterstitialReady(ManagerAds.InterstitialAdUnit.Common));
            Engine.RunFor(11f);
            Assert.True(ads.IsInterstitialReady(ManagerAds.InterstitialAdUnit.Common));
        }

        [Fact]
        public void TheDebugPanelShowsTheAdSettingsAndTogglesOpen()
        {
            GameObject go = new GameObject("DebugAds");
            // Built inactive so that every field is filled before the panel starts. Each public
            // Text field gets its own label by reflection, and content is a Canvas whose enabled
            // flag is the panel's open state.
            go.SetActive(false);
            DebugAds debug = go.AddComponent<DebugAds>();
            debug.content = new GameObject("content", typeof(Canvas), typeof(RectTransform)).GetComponent<Canvas>();
            foreach (var field in typeof(DebugAds).GetFields().Where(f => f.FieldType == typeof(Text)))
                field.SetValue(debug, new GameObject(field.Name).AddComponent<Text>());
            go.SetActive(true);
            Engine.RunFrames(2);

            // The labels show the settings read at start-up: a 30 s reward cooldown and a 100
            // currency reward.
            Assert.Equal("video_reward_cooldown: 30", debug.lb_video_reward_cooldown.text);
            Assert.Equal("currency_reward: 100", debug.lb_curency_reward.text);
            Assert.StartsWith("TIME SERVERS", debug.lb_time_servers.text);
            Assert.Contains("Popups reset timer", debug.lb_r_home.text);
            bool open = debug.content.enabled;
            // ShowHidePanel flips content.enabled from whatever it was.
            debug.ShowHidePanel();
            Assert.Equal(!open, debug.content.enabled);
        }

        [Fact]
        public void TheAdToastCountsDownTheActionPhaseAndMarksTheInterstitialOpenWhenTakenAway()
        {
            // This HUD exists only so the test can check that cancelling hides its countdown
            // label.
            ActionPhaseHUD hud = new GameObject("ActionPhaseHUD").AddComponent<ActionPhaseHUD>();
            hud.lbCountdown = new GameObject("lbCountdown").AddComponent<TextMeshProUGUI>();
            nav.ShowToast(toast);
            Engine.RunFrames(3);
            // The toast counts down from 240 s and drops as game time passes.
            Assert.Equal("240s", toast.lbCountdown.text);
            Engine.RunFor(3.5f);
            Assert.Equal("237s", toast.lbCountdown.text);

            // Cancelling hides the HUD countdown but does not set isShowingInterstitial; only
            // deactivating the toast does.
            ads.CancelActionPhaseInterstitial();
            Assert.False(hud.lbCountdown.gameObject.activeSelf);
            Assert.False(ads.isShowingInterstitial);
            toast.gameObject.SetActive(false);
            Assert.True(ads.isShowingInterstitial);
        }

        [Fact]
        public void TheInGameStartInterstitialWaitsItsTimerFromTheFirstPlayAndNotWhilePaused()
        {
            // 181 s after boot is enough for the common interstitial but not for this one: nothing
            // shows before an ActionPhaseLogic exists.
            Engine.RunFor(181f);
            ads.TriggerStartActionPhaseInterstitial();
            Engine.Step();
            Assert.Null(Showing());

            ActionPhaseLogic phase = new GameObject("ActionPhaseLogic").AddComponent<ActionPhaseLogic>();
            // 20 s played and 20 s paused do not bring the interstitial, while 41 s more of play
            // does.
            Engine.RunFor(20f);
            phase.PauseGame();
            Engine.RunFor(20f);
            phase.ResumePause();
            ads.TriggerStartActionPhaseInterstitial();
            Engine.Step();
            Assert.Null(Showing());
            Engine.RunFor(41f);
            ads.TriggerStartActionPhaseInterstitial();
            Engine.Step();
            Assert.NotNull(Showing());
        }
    }
}
