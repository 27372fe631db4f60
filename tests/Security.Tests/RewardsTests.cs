/*
 * Drives the daily, time and distance rewards through full game restarts on a chosen game-clock
 * day, and builds the daily pop-up and the main-menu carousel by hand to check what they show.
 * Boot writes the clock value the game reads back, boots the managers and caches their reward
 * manager, so chained Boot calls move the game from day to day over the kept saves. DailyPopUp
 * wires a pop-up's private fields through reflection before activating it. Credits and Statuses
 * read the live player record and each day's checked status back for the asserts.
 */
using System;
using System.Reflection;
using Audio.ManagerAudio;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Security.Tests
{
    // The shipped calendar (Resources/RewardsQuery.json): 100, 200, car_002 or 1000, 500 credits;
    // a time reward of 50 after 600 s and a distance reward of 150 after 5000 m.
    public class RewardsTests : EngineTest
    {
        /// <summary>
        /// Replaced by every Boot with the freshly booted reward manager, so it must be read only
        /// after the latest Boot.
        /// </summary>
        ManagerRewards rewards;

        // A carousel card that is always shown.
        class OfferCard : UIEconomyScrollElement { public override bool IsActive() { return true; } }

        // The game started on the given day of the game clock (as it saved it), the saves kept.
        void Boot(DateTime now)
        {
            Engine.Reset();
            // The clock record is written before Managers.Instance is first touched, so the boot
            // that follows reads the chosen day from it.
            new ApplicationData_Persistent { applicationDataDAO = new DAO_ApplicationData { currentDateTime = now } }.SetDataToFileAndCloud();
            Managers boot = Managers.Instance;
            // Waits for the managers to report initialization, then lets one more frame run before
            // the reward manager is taken.
            RunUntil(() => boot.IsInitialized);
            Engine.Step();
            rewards = boot.managerRewards;
        }

        /// <summary>
        /// Reads the live player record, so a claim shows here at once without a reload.
        /// </summary>
        static int Credits { get { return ManagerDAO.Instance.PlayerInfo.totalCurrency; } }

        static DailyRewardStatus[] Statuses()
        {
            // Each status is computed by CheckDailyReward at call time, one per calendar day in
            // calendar order, rather than read from the stored record.
            return Array.ConvertAll(ManagerRewards.Instance.dailyRewards, daily => daily.CheckDailyReward());
        }

        static T Child<T>(GameObject parent, string name) where T : Component
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent.transform);
            // Every new GameObject already has a Transform, so that type is fetched rather than
            // added; any other requested type is added.
            return go.GetComponent<T>() ?? go.AddComponent<T>();
        }

        static void Set(object target, string field, object value)
        {
            // GetField with these flags finds only non-public instance fields declared on the
            // runtime type itself; a wrong name yields null and SetValue then throws.
            target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
        }

        // The daily reward pop-up as its scene holds it: the buttons, a tile per day and the reward popup.
        internal static UIDailyReward DailyPopUp(out UIDailyRewardComplete_PopUp complete)
        {
            GameObject go = new GameObject("UIDailyReward", typeof(Canvas), typeof(GraphicRaycaster));
            // Kept inactive while being wired so the components' Awake and OnEnable run only after
            // every field below is set.
            go.SetActive(false);
            UIDailyReward popUp = go.AddComponent<UIDailyReward>();
            GameObject buttons = new GameObject("Buttons");
            buttons.transform.SetParent(go.transform);
            // Each button's name is also the name of the pop-up's private field that receives it.
            foreach (string name in new[] { "closeButton", "claimButton", "claimButtonX2", "claimCarButton" })
                Set(popUp, name, Child<Transform>(buttons, name).gameObject);
            // The Image named Car goes under the claim-car button, found by its path under the
            // Buttons object built just above.
            Child<Image>(popUp.transform.Find("Buttons/claimCarButton").gameObject, "Car");
            // One tile per calendar day, so tile i stands for dailyRewards[i].
            var items = new UIDailyRewardElement[ManagerRewards.Instance.dailyRewards.Length];
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = Child<UIDailyRewardElement>(go, "Day" + i);
                foreach (string label in new[] { "lbReward", "lbDay", "lbDayReadyToClaim" })
                    Set(items[i], label, Child<TextMeshProUGUI>(items[i].gameObject, label));
                Set(items[i], "rewardMoneyImage", Child<RectTransform>(items[i].gameObject, "Money"));
            }
            Set(popUp, "dailyRewardItems", items);
            complete = Child<UIDailyRewardComplete_PopUp>(go, "Complete");
            complete.sp_car = Child<Image>(complete.gameObject, "Car");
            complete.sp_currency = Child<Image>(complete.gameObject, "Currency");
            complete.lb_currency = Child<Text>(complete.gameObject, "Amount");
            complete.ui_sound = complete.gameObject.AddComponent<UI_AudioEvent>();
            // The reward pop-up starts hidden, so its being shown after a claim can be asserted;
            // the root is activated last, once everything is in place.
            complete.gameObject.SetActive(false);
            go.SetActive(true);
            return popUp;
        }

        static bool Active(UIDailyReward popUp, string button)
        {
            // activeSelf counts only the button's own flag, not its parents'.
            return popUp.transform.Find("Buttons/" + button).gameObject.activeSelf;
        }

        [Fact]
        public void TheDailyRewardIsClaimedOnceADayFromItsPopUpSavedAndReadBackTheNextDayDoubled()
        {
            // Day one at noon: both claim buttons are offered and the first tile reads Day 1 and
            // 100 credits. A plain claim then adds 100, the reward pop-up shows +100, OK hides it,
            // and Refresh must neither pay again nor reopen it.
            Boot(new DateTime(2030, 1, 1, 12, 0, 0));
            UIDailyReward popUp = DailyPopUp(out UIDailyRewardComplete_PopUp complete);
            popUp.Setup();
            Assert.True(Active(popUp, "claimButton") && Active(popUp, "claimButtonX2"));
            Assert.Equal("Day 1", popUp.GetComponentsInChildren<UIDailyRewardElement>()[0].transform.Find("lbDay").GetComponent<TextMeshProUGUI>().text);
            Assert.Equal("100\ncredits", popUp.GetComponentsInChildren<UIDailyRewardElement>()[0].transform.Find("lbReward").GetComponent<TextMeshProUGUI>().text);

            popUp.ClaimReward(false);
            Assert.Equal(100, Credits);
            Assert.Equal("+100", complete.lb_currency.text);
            Assert.True(complete.gameObject.activeSelf);
            complete.RewardsSuccessPopUP_OkButton();
            Assert.False(complete.gameObject.activeSelf);
            popUp.Refresh();
            Assert.Equal((100, false), (Credits, complete.gameObject.activeSelf));

            // The same day: nothing more to claim, from the pop-up or the manager.
            popUp.Setup();
            // After the same-day Setup all three claim buttons are hidden, and the manager ignores
            // a claim of the second day because that day is still Blocked.
            Assert.False(Active(popUp, "claimButton") || Active(popUp, "claimButtonX2") || Active(popUp, "claimCarButton"));
            rewards.claimDailyReward(1, false);
            Assert.Equal(100, Credits);
            Assert.Equal(new[] { DailyRewardStatus.AlreadyClaimed, DailyRewardStatus.Blocked, DailyRewardStatus.Blocked, DailyRewardStatus.Blocked }, Statuses());

            // The next day, the second day's reward doubled after the rewarded ad.
            Boot(new DateTime(2030, 1, 2, 9, 0, 0));
            // Credits of 100 after the restart show the first claim was saved.
            Assert.Equal(100, Credits);
            Assert.Equal(new[] { DailyRewardStatus.AlreadyClaimed, DailyRewardStatus.ReadyToClaim, DailyRewardStatus.Blocked, DailyRewardStatus.Blocked }, Statuses());
            popUp = DailyPopUp(out complete);
            popUp.Setup();
            popUp.Refresh();
            // Setup and Refresh on a fresh pop-up pay the second day doubled: 200 × 2 = 400, added
            // to 100 gives 500, shown as +400.
            Assert.Equal(500, Credits);
            Assert.Equal("+400", complete.lb_currency.text);
        }

        [Fact]
        public void TheClockReachingTheNextDayMakesTheNextRewardReady()
        {
            // Booted three seconds before midnight; after claiming day one, day two stays Blocked
            // until the four seconds run past midnight.
            Boot(new DateTime(2030, 1, 1, 23, 59, 57));
            rewards.claimDailyReward(0, false);
            Assert.Equal(DailyRewardStatus.Blocked, Statuses()[1]);
            Engine.RunFor(4f);
            // The stored DAO status is read instead of calling CheckDailyReward, so the running
            // clock itself must have updated the record.
            Assert.Equal(DailyRewardStatus.ReadyToClaim, rewards.dailyRewards[1].DAO.dailyRewardStatus);
        }

        [Fact]
        public void AMissedDayStartsTheCalendarOver()
        {
            Boot(new DateTime(2030, 1, 1, 12, 0, 0));
            rewards.claimDailyReward(0, false);
            // The second day is skipped entirely, so the calendar starts over with only the first
            // day ready.
            Boot(new DateTime(2030, 1, 3, 12, 0, 0));
            Assert.Equal(new[] { DailyRewardStatus.ReadyToClaim, DailyRewardStatus.Blocked, DailyRewardStatus.Blocked, DailyRewardStatus.Blocked }, Statuses());
            // The second day is Blocked again and pays nothing; claiming the first day pays 100
            // once more: 100 + 100 = 200.
            rewards.claimDailyReward(1, false);
            rewards.claimDailyReward(0, false);
            Assert.Equal(200, Credits);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void TheCarDayGivesTheCarOrTheCurrencyWhenTheCarIsAlreadyOwned(bool owned)
        {
            Boot(new DateTime(2030, 1, 1, 12, 0, 0));
            // The owned flag is saved before the first claim so it survives the restarts below.
            ManagerDAO.Instance.GetCarInfo_Data(CarID.car_002).owned = owned;
            ManagerDAO.Instance.Save();
            // Days one and two are claimed on consecutive boots for 100 + 200 = 300 credits,
            // making the third boot the car day.
            rewards.claimDailyReward(0, false);
            Boot(new DateTime(2030, 1, 2, 12, 0, 0));
            rewards.claimDailyReward(1, false);
            Boot(new DateTime(2030, 1, 3, 12, 0, 0));
            (int, CarID) claimed = default;
            // Keeps the last (currency, car) pair raised by the claim event.
            Action<int, CarID> onClaim = (currency, car) => claimed = (currency, car);
            ManagerRewards.OnDailyRewardClaim += onClaim;
            try
            {
                UIDailyReward popUp = DailyPopUp(out UIDailyRewardComplete_PopUp complete);
                popUp.Setup();
                // The car button replaces the plain claim button only while the car is not owned.
                Assert.Equal(!owned, Active(popUp, "claimCarButton"));
                Assert.Equal(owned, Active(popUp, "claimButton"));
                popUp.ClaimReward(false);
                if (owned)
                {
                    // An owned car turns the day into 1000 currency with no car: 300 + 1000 =
                    // 1300.
                    Assert.Equal((1000, CarID.none), claimed);
                    Assert.Equal(1300, Credits);
                }
                else
                {
                    // An unowned car is given with zero currency, so credits stay at 300 and the
                    // car is marked owned.
                    Assert.Equal((0, CarID.car_002), claimed);
                    Assert.Equal(300, Credits);
                    Assert.True(ManagerDAO.Instance.GetCarInfo_Data(CarID.car_002).owned);
                    Engine.RunFor(1.5f);
                    complete.RewardsSuccessPopUP_OkButton();
                    Assert.Equal(CarID.car_002, ManagerDAO.Instance.PlayerInfo.selectedCar);
                }
            }
            finally
            {
                // The event is static, so the handler is removed even when an assert throws,
                // keeping it from firing in later tests.
                ManagerRewards.OnDailyRewardClaim -= onClaim;
            }
        }

        [Fact]
        public void TimeAndDistanceRewardsAreReachedByTheClockAndTheDistanceDrivenAndClaimedOnce()
        {
            Boot(new DateTime(2030, 1, 1, 12, 0, 0));
            RewardsInfo[] table = rewards.rewardsQuery.GetRewardInfo();
            // Array.Find picks the first reward of each type from the table.
            RewardsInfo time = Array.Find(table, reward => reward.rewardType == RewardType.time);
            RewardsInfo distance = Array.Find(table, reward => reward.rewardType == RewardType.distance);
            var ready = new System.Collections.Generic.List<RewardType>();
            Action<RewardType> onReady = ready.Add;
            RewardsInfo_DAO.RewardReadyToClaim += onReady;
            try
            {
                // 4000 m is short of the 5000 m goal, and the extra 1000 m reaches it exactly;
                // readiness follows the driven total at once, with no frame run.
                ManagerDAO.Instance.PlayerInfo.totalMetersDriven += 4000f;
                Assert.False(distance.rewardsInfo_DAO.readyToClaim);
                ManagerDAO.Instance.PlayerInfo.totalMetersDriven += 1000f;
                Assert.True(distance.rewardsInfo_DAO.readyToClaim);
                // The clock ticks a second of play at most once a frame.
                for (int i = 0; i < 590; i++)
                    Engine.Step(1.5f);
                // 590 frames of 1.5 s count as 590 s of play, not 885 s, so the 600 s reward is
                // not ready yet; 20 more frames make 610 s.
                Assert.False(time.rewardsInfo_DAO.readyToClaim);
                for (int i = 0; i < 20; i++)
                    Engine.Step(1.5f);
                Assert.True(time.rewardsInfo_DAO.readyToClaim);
                // Each reward raises the ready event once, distance first, in the order they were
                // reached.
                Assert.Equal(new[] { RewardType.distance, RewardType.time }, ready);
            }
            finally
            {
                RewardsInfo_DAO.RewardReadyToClaim -= onReady;
            }

            distance.Claim();
            // The second claim adds nothing, so credits hold the single 150.
            distance.Claim();
            Assert.Equal(150, Credits);
            ManagerDAO.Instance.PlayerInfo.totalMetersDriven += 300f;
            Engine.Pause(true);
            Boot(new DateTime(2030, 1, 1, 13, 0, 0));
            table = rewards.rewardsQuery.GetRewardInfo();
            // Distance left is 5000 − 300 = 4700, so the distance counter restarted at the claim
            // and the 300 m driven after it survived the restart.
            Assert.Equal((false, 4700f), (table[5].rewardsInfo_DAO.readyToClaim, ((DistanceRewardInfo_DAO)table[5].rewardsInfo_DAO).distanceLeft));
            // Index 4 is the time reward, following the four days in the calendar's order; 150 + 2
            // × 50 = 250, so passing true pays it double.
            table[4].Claim(true);
            Assert.Equal(250, Credits);
        }

        // The main menu's carousel: the daily card and the pack offer card as pages, a toggle per page.
        [Fact]
        public void TheMainMenuCarouselShowsTheDailyCardWhileDaysAreLeftPagesOnItsOwnAndOpensTheCalendar()
        {
            Boot(new DateTime(2030, 1, 1, 12, 0, 0));
            GameObject root = new GameObject("UINavigation", typeof(Canvas), typeof(CanvasGroup));
            UIDailyReward calendar = DailyPopUp(out _);
            calendar.transform.SetParent(root.transform);
            // The navigation manager is added only after the calendar pop-up sits under the root.
            root.AddComponent<UINavigationManager>();
            GameObject menu = new GameObject("Carousel", typeof(ScrollRect), typeof(HorizontalScrollSnap));
            menu.SetActive(false);
            menu.transform.SetParent(root.transform);
            UIEconomyScroll carousel = menu.AddComponent<UIEconomyScroll>();
            ScrollRect scroll = menu.GetComponent<ScrollRect>();
            scroll.content = Child<RectTransform>(menu, "Content");
            HorizontalScrollSnap snap = menu.GetComponent<HorizontalScrollSnap>();
            UIDailyCard daily = Child<UIDailyCard>(scroll.content.gameObject, "Daily");
            daily.lbDaysToClaim = Child<TextMeshProUGUI>(daily.gameObject, "Days");
            daily.carComponents = Child<Transform>(daily.gameObject, "Car").gameObject;
            daily.coinsComponents = Child<Transform>(daily.gameObject, "Coins").gameObject;
            daily.coinsAmount = Child<TextMeshProUGUI>(daily.gameObject, "Amount");
            UIPackCarOfferCard pack = Child<UIPackCarOfferCard>(scroll.content.gameObject, "Pack");
            (pack.lbPrice, pack.lbPriceOld, pack.lbCurrency, pack.lbTimer) = (Child<TextMeshProUGUI>(pack.gameObject, "Price"), Child<TextMeshProUGUI>(pack.gameObject, "Old"), Child<TextMeshProUGUI>(pack.gameObject, "Credits"), Child<TextMeshProUGUI>(pack.gameObject, "Timer"));
            Child<OfferCard>(scroll.content.gameObject, "Offer");
            // One toggle per card, in card order.
            carousel.toggles = new[] { Child<Toggle>(menu, "Toggle0"), Child<Toggle>(menu, "Toggle1"), Child<Toggle>(menu, "Toggle2") };
            carousel.togglesActiveParent = Child<Transform>(menu, "Toggles");
            carousel.togglesInActiveParent = Child<Transform>(menu, "HiddenToggles");
            carousel.disabledContentParent = Child<Transform>(menu, "Disabled");
            carousel.scrollPageTime = 5f;
            // The starter pack is marked consumed before the carousel is enabled, so the pack card
            // is set aside on enable.
            ManagerDAO.Instance.PlayerInfo.starterPackConsumed = true;
            menu.SetActive(true);

            // The daily card stays in the content while the pack card is moved to the disabled
            // parent.
            Assert.Equal((scroll.content, carousel.disabledContentParent), (daily.transform.parent, pack.transform.parent));
            // Two cards remain, so the first two toggles stay active and the third moves to the
            // hidden parent.
            Assert.Equal((carousel.togglesActiveParent, carousel.togglesActiveParent, carousel.togglesInActiveParent), (carousel.toggles[0].transform.parent, carousel.toggles[1].transform.parent, carousel.toggles[2].transform.parent));
            // All four days are left, and the first reward is 100 coins, shown with the coin parts
            // rather than the car parts.
            Assert.Equal(("4", "100", true, false), (daily.lbDaysToClaim.text, daily.coinsAmount.text, daily.coinsComponents.activeSelf, daily.carComponents.activeSelf));

            rewards.claimDailyReward(0, false);
            // A claim updates the card without re-enabling it: three days left, next reward 200.
            Assert.Equal(("3", "200"), (daily.lbDaysToClaim.text, daily.coinsAmount.text));

            // While dragging, 6 s passes the 5 s page time without a snap; after the drag ends,
            // 5.1 s is just past it and a snap starts.
            carousel.OnBeginDrag(null);
            Engine.RunFor(6f);
            Assert.False(snap._isLerping);
            carousel.OnEndDrag(null);
            Engine.RunFor(5.1f);
            Assert.True(snap._isLerping);

            // Clicking the daily card opens the calendar through the navigation manager, counted
            // two frames later.
            daily.ClickAction();
            Engine.RunFrames(2);
            Assert.Equal(1, UINavigationManager.Instance.ActivePopups);

            // Marks one challenge completed before the drive card reads the challenge data.
            ManagerChallenges.Instance.GetChallengeData().challengeStates.Add(new ManagerChallengeData.ChallengeStateData { state = ManagerChallengeData.ChallengeState.COMPLETED });
            UIDriveCard drive = Child<UIDriveCard>(menu, "Drive");
            drive.lbChallenges = Child<TextMeshProUGUI>(drive.gameObject, "Challenges");
            drive.Setup();
            // One of the table's challenges done.
            Assert.Equal("1/" + ManagerChallenges.Instance.challengeQuery.challenges.Length, drive.lbChallenges.text);
        }
    

        // The remote main-menu scroll config orders the carousel's cards and sets aside those it turns off.
        [Fact]
        public void TheCarouselOrdersAndShowsItsCardsAsTheRemoteConfigSays()
        {
            // The server value is set before Boot so the fetch during the boot sees it.
            Firebase.RemoteConfig.FirebaseRemoteConfig.DefaultInstance.SetServerValue("mainmenu_scroll", "[{\"item\":\"daily_reward\",\"position\":0,\"visible\":true},{\"item\":\"starter_pack\",\"position\":1,\"visible\":false},{\"item\":\"vip\",\"position\":2,\"visible\":true}]");
            Boot(new DateTime(2030, 1, 1, 12, 0, 0));
            GameObject menu = new GameObject("Carousel", typeof(ScrollRect), typeof(HorizontalScrollSnap));
            menu.SetActive(false);
            UIEconomyScroll carousel = menu.AddComponent<UIEconomyScroll>();
            ScrollRect scroll = menu.GetComponent<ScrollRect>();
            scroll.content = Child<RectTransform>(menu, "Content");
            // Cards are created in the reverse of the configured order, so only the positions can
            // put them in order.
            foreach (MainmenuScrollElementItem item in new[] { MainmenuScrollElementItem.vip, MainmenuScrollElementItem.starter_pack, MainmenuScrollElementItem.daily_reward })
                Child<OfferCard>(scroll.content.gameObject, item.ToString()).item = item;
            carousel.toggles = new[] { Child<Toggle>(menu, "Toggle0"), Child<Toggle>(menu, "Toggle1"), Child<Toggle>(menu, "Toggle2") };
            (carousel.togglesActiveParent, carousel.togglesInActiveParent, carousel.disabledContentParent) = (Child<Transform>(menu, "Toggles"), Child<Transform>(menu, "HiddenToggles"), Child<Transform>(menu, "Disabled"));
            menu.SetActive(true);

            // The two visible cards are ordered by position, daily_reward at 0 before vip at 2.
            Assert.Equal((2, "daily_reward", "vip"), (scroll.content.childCount, scroll.content.GetChild(0).name, scroll.content.GetChild(1).name));
            // The hidden starter pack card goes to the disabled parent, and only two toggles stay
            // active.
            Assert.Equal(("starter_pack", 2), (carousel.disabledContentParent.GetChild(0).name, carousel.togglesActiveParent.childCount));
        }
    }
}
