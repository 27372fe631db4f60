/*
 * Boots the managers and watches store, analytics, sign-in, cloud, remote-config and menu
 * behaviour through Unity's log and the managers' static events. Each instance subscribes to
 * Application.logMessageReceived when built and unsubscribes in Dispose, so log holds only the
 * lines written during one test. Tests that need the Android sign-in path set Application.platform
 * before first touching Managers.Instance, then wait with RunUntil or fixed engine time for the
 * asynchronous steps.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class ServicesTests : EngineTest
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test starts with an empty log.
        /// </summary>
        readonly List<string> log = new List<string>();

        public ServicesTests()
        {
            Application.logMessageReceived += Log;
        }

        void Log(string message, string stackTrace, LogType type) { log.Add(message); }

        public override void Dispose()
        {
            // The log event is static, so without removing the handler this instance would keep
            // collecting later tests' lines.
            Application.logMessageReceived -= Log;
            base.Dispose();
        }

        [Fact]
        public void AnalyticsReportsTheStartWithItsInstallOriginAndHoldsBackTheGamesEventsOffTheStore()
        {
            Managers boot = Managers.Instance;
            RunUntil(() => boot.IsInitialized);
            // The boot reports start_app with is_legit false, as the install origin is not a
            // store.
            Assert.Contains("Amplitude: event start_app {is_legit=False}", log);

            InAppsManager.Instance.BuyProduct(InAppsManager.Placements_Purchase.IAP_shop, StoreItem.minipack);
            // Waits for a line about the minipack, then five more frames so any error event would
            // already be logged.
            RunUntil(() => log.Any(line => line.Contains("minipack")));
            Engine.RunFrames(5);

            Assert.Contains(log, line => line.Contains("minipack"));
            Assert.DoesNotContain(log, line => line.StartsWith("Amplitude: event iap_error"));
        }

        [Fact]
        public void AnalyticsConversorMapsEachIdToItsReportValue()
        {
            Assert.Equal(9.99, AnalyticsConversor.GetPriceReferenceFromProductID("com.game.mediumpack"));
            // An unknown product id maps to a price of 0.
            Assert.Equal(0, AnalyticsConversor.GetPriceReferenceFromProductID("unknown"));
            Assert.Equal(ChallengeType_Original.Crashable, AnalyticsConversor.ChallengeTypeToOriginal(ChallengeType.destruction));
            Assert.Equal(CarUnlockedBy_Original.challenges_Trial, AnalyticsConversor.ConvertChallengeCarUnlockedFromChallengeRMKtoOriginal(ChallengeID.trial_2));
            Assert.Equal(ManagerAnalytics.Camera_Use.hood, AnalyticsConversor.GetCameraUseFromCameraView(GameplayCameraView.HoodCamera));
            Assert.Equal(Rewards_Original.km, AnalyticsConversor.GetRewardsOriginal(RewardType.distance));
            Assert.Equal(PopupsQuery.PopupType.bundle_002, AnalyticsConversor.BundleId_To_PopUpID(BundleID.bundle_002));
            // A bundle with no matching pop-up maps to none.
            Assert.Equal(PopupsQuery.PopupType.none, AnalyticsConversor.BundleId_To_PopUpID(BundleID.bundle_004));
            // 12500 m maps to 12, dropping the half kilometre.
            Assert.Equal(12, AnalyticsConversor.ConvertMetersToWELDALORMilestones(12500f));
        }

        [Fact]
        public void OnGooglePlayTheSignInFailsAfterTheGameLoadsAndThePlayerRecordKeepsLoggedOut()
        {
            Application.platform = RuntimePlatform.Android;
            int failed = 0;
            ManagerSocial.OnUserAuthenticationFailed += () => failed++;
            Managers boot = Managers.Instance;
            RunUntil(() => boot.IsInitialized);
            // The sign-in failure does not arrive during initialization, only once the game has
            // run for a while.
            Assert.Equal(0, failed);

            Engine.RunFor(6f);

            Assert.Equal(1, failed);
            // After the failure no user id is kept, the player record stays logged out and the
            // install is not counted as legit.
            Assert.False(ManagerSocial.Instance.IsUserAuthenticated());
            Assert.Null(ManagerSocial.Instance.GetUserID());
            Assert.Equal(ManagerSocial.LoginSocialStatus.logged_out, ManagerDAO.Instance.PlayerInfo.logStatus);
            Assert.False(ManagerAnalytics.Instance.isLegit);
        }

        [Fact]
        public void TheCrashlyticsSampleReportsANonFatalEverySixtyFrames()
        {
            new GameObject("tester").AddComponent<CrashyliticsTester>();
            Engine.RunFrames(119);
            // By frame 119 exactly one non-fatal has been logged; the 120th frame brings the
            // second every-60-updates line.
            Assert.Single(log, line => line.StartsWith("Crashlytics non-fatal: System.Exception: aaa"));
            Engine.RunFrames(1);
            Assert.Equal(2, log.Count(line => line == "Crashlytics: Every 60 updates"));
        }

        [Fact]
        public void WithoutSignInTheCloudIsSkippedAndTheActionAfterASaveRunsOnceOnTheNextFrame()
        {
            Application.platform = RuntimePlatform.Android;
            Managers boot = Managers.Instance;
            RunUntil(() => boot.IsInitialized);
            CloudManager cloud = boot.cloudManager;
            // The Android platform gives the cloud manager a Google Play cloud controller.
            Assert.NotNull(cloud.GetComponent<GPCloudController>());
            int saved = 0;

            cloud.ReadData();
            cloud.StartSaveGame(() => saved++);

            Assert.True(cloud.GetComponent<GPCloudController>().isReadData);
            // Reading marks the data read even without sign-in, while the after-save action is
            // deferred rather than run at once.
            Assert.Equal(0, saved);
            Engine.RunFrames(3);
            Assert.Equal(1, saved);
        }

        [Fact]
        public void MoreGamesLeavesTheMenuOnALeftClickButNotWhileAPurchaseIsProcessing()
        {
            Managers boot = Managers.Instance;
            RunUntil(() => boot.IsInitialized);
            var button = new GameObject("MoreGames").AddComponent<UIMoreGamesBtn>();
            int requests = 0;
            UIMainMenuEvents.GoToMoreGames += () => requests++;
            var left = new PointerEventData(null) { button = PointerEventData.InputButton.Left };

            // A right click is ignored, and so is a left click while a purchase is processing;
            // once processing ends, one left click makes exactly one request.
            button.OnPointerClick(new PointerEventData(null) { button = PointerEventData.InputButton.Right });
            InAppsManager.Instance.BuyProduct(InAppsManager.Placements_Purchase.IAP_shop, StoreItem.minipack);
            button.OnPointerClick(left);
            Assert.Equal(0, requests);

            RunUntil(() => !InAppsManager.Instance.IsPurchaseProcessing);
            button.OnPointerClick(left);
            Assert.Equal(1, requests);
        }

        static T PopUp<T>(GameObject root) where T : NavPopUp
        {
            // Each pop-up gets its own Canvas and GraphicRaycaster and is parented under the root
            // before the navigation manager is added.
            GameObject go = new GameObject(typeof(T).Name, typeof(Canvas), typeof(GraphicRaycaster));
            go.transform.SetParent(root.transform);
            return go.AddComponent<T>();
        }

        [Fact]
        public void AGoodRatingOpensTheStorePageAPoorOneTheFeedbackMailAndBothThankThePlayer()
        {
            Managers boot = Managers.Instance;
            RunUntil(() => boot.IsInitialized);
            var root = new GameObject("UINavigation", typeof(Canvas), typeof(CanvasGroup));
            UIRateUs rate = PopUp<UIRateUs>(root);
            rate.stars = Enumerable.Range(0, 5).Select(i => new GameObject("star" + i)).ToArray();
            rate.submitBt = new GameObject("submit");
            rate.feedbackReceipients = new[] { "feedback@localhost" };
            UIRateUsThanks thanks = PopUp<UIRateUsThanks>(root);
            root.AddComponent<UINavigationManager>();
            // The navigation manager is added after both pop-ups, and one frame runs before they
            // are used.
            Engine.Step();

            rate.Set5Star();
            rate.AcceptButton();
            Engine.RunFrames(60);
            // Five stars open the store page for the app's identifier and show the thanks pop-up
            // within 60 frames.
            Assert.Contains("OpenURL market://details?id=" + Application.identifier, log);
            Assert.True(thanks.IsShowed());

            rate.Set2Star();
            // Two stars light only the first two stars, and accepting them opens a feedback mail
            // to the recipient instead.
            Assert.Equal(new[] { true, true, false, false, false }, rate.stars.Select(star => star.activeSelf));
            rate.AcceptButton();
            Assert.Contains(log, line => line.StartsWith("OpenURL mailto:feedback@localhost?subject="));
        }

        static ManagerResourcesRemoteConfig BootRemoteConfig()
        {
            ManagerResourcesRemoteConfig config = Managers.Instance.managerResourcesRemoteConfig;
            // Waits until the remote-config manager reports initialized before its data is read.
            RunUntil(() => config.initialized);
            Assert.True(config.initialized);
            return config;
        }

        [Fact]
        public void RemoteConfigServesTheGamesDefaultsWhenTheFetchBringsNothingNew()
        {
            var states = new List<FirebaseRemoteConfig.InnerState>();
            FirebaseRemoteConfig.StatusChanged += (old, current) => states.Add(current);
            int reads = 0;
            ManagerResourcesRemoteConfig.OnRemoteConfigReaded += () => reads++;

            RemoteData data = BootRemoteConfig().remoteData;

            // The fetch passes through Fetching and ends in HandledFetched, with exactly one read
            // event.
            Assert.Equal(FirebaseRemoteConfig.InnerState.HandledFetched, states[states.Count - 1]);
            Assert.Contains(FirebaseRemoteConfig.InnerState.Fetching, states);
            Assert.Equal(1, reads);
            // With nothing fetched, every parameter and scroll item keeps the game's default.
            Assert.Equal(180f, data.remoteParams.interstitial_first_time);
            Assert.False(data.remoteParams.weldalor_i_challenge_start);
            Assert.Equal(new[] { "US", "GB", "ES", "DE", "FR" }, data.remoteParams.amplitude_countries);
            Assert.False(new RemoteQuery().GetMainmenuScrollItemById(MainmenuScrollElementItem.vip).visible);
            Assert.Equal(2, new RemoteQuery().GetMainmenuScrollItemById(MainmenuScrollElementItem.daily_reward).position);
        }

        [Fact]
        public void AFetchedRemoteValueOverridesItsDefaultAndLeavesTheOthers()
        {
            // Both server values are set before the boot so its fetch receives them.
            Firebase.RemoteConfig.FirebaseRemoteConfig.DefaultInstance.SetServerValue("interstitial_first_time", "30");
            Firebase.RemoteConfig.FirebaseRemoteConfig.DefaultInstance.SetServerValue("cloud_enabled", "false");

            RemoteParamsIF remote = BootRemoteConfig().remoteData.remoteParams;

            Assert.Equal(30f, remote.interstitial_first_time);
            Assert.False(remote.cloud_enabled);
            // Keys not fetched keep their defaults.
            Assert.Equal(120f, remote.interstitial_generic_timer);
            Assert.Equal(1, remote.version);
        }

        [Fact]
        public void TheChallengeButtonShowsTheLeaderboardOfTheEntryPointTheCarIsInAfterTheSignIn()
        {
            Application.platform = RuntimePlatform.Android;
            int failed = 0;
            ManagerSocial.OnUserAuthenticationFailed += () => failed++;
            Managers boot = Managers.Instance;
            RunUntil(() => boot.IsInitialized);
            // Six seconds let the first sign-in failure arrive before the leaderboard button is
            // used.
            Engine.RunFor(6f);
            GameObject hud = new GameObject("ChallengeToast", typeof(RectTransform));
            UIChallengeToast toast = hud.AddComponent<UIChallengeToast>();
            toast.challengeIcon = new GameObject("Icon").AddComponent<Image>();
            toast.lbTrial = new GameObject("Trial").AddComponent<TMPro.TextMeshProUGUI>();
            toast.header = new GameObject("Header");
            toast.recordContainer = new GameObject("Record");
            toast.header.transform.SetParent(hud.transform);
            var entry = new GameObject("EntryPoint").AddComponent<ChallengeEntryPointTrigger>();
            entry.challenge = ChallengeID.radar_1;
            Button button = new GameObject("Leaderboard", typeof(Button)).AddComponent<UILeaderBoardButton>().GetComponent<Button>();
            Engine.Step();
            // Counts the handlers already waiting on OnUserAuthenticated, which must be non-null
            // here for GetInvocationList to work.
            int waiting = ManagerSocial.OnUserAuthenticated.GetInvocationList().Length;

            button.onClick.Invoke();
            // Outside any entry point, a click queues no leaderboard.
            Assert.Equal(waiting, ManagerSocial.OnUserAuthenticated.GetInvocationList().Length);
            // The collider on the Player layer entering the trigger puts the car in the entry
            // point; only the click made inside adds a handler.
            Collider car = new GameObject("Car") { layer = LayerMask.NameToLayer("Player") }.AddComponent<BoxCollider>();
            entry.SendMessage("OnTriggerEnter", car);
            button.onClick.Invoke();
            entry.SendMessage("OnTriggerExit", car);
            button.onClick.Invoke();

            System.Delegate[] shows = ManagerSocial.OnUserAuthenticated.GetInvocationList();
            Assert.Equal(waiting + 1, shows.Length);
            // The last handler's target is a leaderboard controller whose private leaderboardID is
            // the radar_1 leaderboard.
            Assert.Equal(GPGSIds.leaderboard_radar_1, typeof(GPLeaderboardController).GetField("leaderboardID", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(shows.Last().Target));
            Engine.RunFor(6f);
            // Six more seconds bring a second sign-in failure.
            Assert.Equal(2, failed);
        }
    }
}
