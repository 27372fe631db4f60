/*
 * Checks that a placement's pop-up is shown through the navigation manager, is counted, and is
 * refused again until its interval has passed. It also checks that no pop-up shows for a placement
 * with no entry, while another pop-up is open, after the player has rated, or once ads are
 * removed. The constructor puts one offer pop-up under a navigation root before the game boots, so
 * that panel is shown for whatever pop-up type the test gives it. The placement table is replaced
 * by JSON with a single weighted entry, so every roll picks the same pop-up.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using WELDALOR;
using Xunit;

namespace Security.Tests
{
    public class PopupsTests : EngineTest
    {
        // A monetization pop-up as its scene holds it: a panel under the navigation canvas.
        class OfferPopUp : NavPopUp { }

        readonly OfferPopUp offer;
        readonly UINavigationManager nav;
        readonly ManagerPopups popups;

        public PopupsTests()
        {
            GameObject root = new GameObject("UINavigation", typeof(Canvas), typeof(CanvasGroup));
            GameObject panel = new GameObject("OfferPopUp", typeof(Canvas), typeof(GraphicRaycaster));
            panel.transform.SetParent(root.transform);
            offer = panel.AddComponent<OfferPopUp>();
            // Changed later in a test, so this one panel can serve as another pop-up.
            offer.popupType = PopupsQuery.PopupType.daily_reward;
            nav = root.AddComponent<UINavigationManager>();
            Managers boot = Managers.Instance;
            // Waits for every manager to start, so managerPopups and the game's pop-up table exist
            // before a test runs.
            RunUntil(() => boot.IsInitialized);
            popups = boot.managerPopups;
        }

        // The main menu rolls the daily reward pop-up every time.
        static void OnlyDailyRewardAtMainMenu()
        {
            GameManager.Instance.Popups.places = new List<PopupsQuery.Places> { JsonUtility.FromJson<PopupsQuery.Places>(
                "{\"name\":2,\"popupPlacements\":[{\"popupWeights\":[{\"probability\":100,\"popupType\":3}],\"useAuxProbabilities\":false}]}") };
        }

        [Fact]
        public void APlacementShowsItsPopUpOncePerInterval()
        {
            OnlyDailyRewardAtMainMenu();
            Engine.RunFrames(2);

            // The main menu asks for its placement's pop-up once it has shown.
            UIMainMenu menu = new GameObject("UIMainMenu").AddComponent<UIMainMenu>();
            (menu.freeModeLocked, menu.freeModeUnlocked) = (new GameObject("locked"), new GameObject("unlocked"));
            menu.lbDistanceUnlock = new GameObject("distance").AddComponent<TMPro.TextMeshProUGUI>();
            // Added by hand, because the menu was created after the manager gathered its panels.
            nav.AddScreen(menu);
            nav.ShowScreen<UIMainMenu>();
            Engine.RunFrames(2);
            Assert.Same(menu, nav.GetCurrentScreen());
            Assert.Equal(1, nav.ActivePopups);
            // The placement's pop-up opened along with the menu, and its show count went up by
            // one.
            Assert.Equal(1, GameManager.Instance.Popups.GetPopupBehaviour(PopupsQuery.PopupType.daily_reward).timesShowed);
            offer.ClosePopup();
            Engine.RunFrames(2);
            Assert.Equal(0, nav.ActivePopups);

            // Asked again at once, the placement refuses and records the active trigger type.
            Assert.False(popups.ShowPopupIfNeeded(PopupsQuery.Placements.main_menu));
            Assert.Equal(ManagerPopups.TriggerType.active, popups.lastTriggerType);

            // After 121 s the interval has passed, and the same placement shows again.
            Engine.RunFor(121f);
            Assert.True(popups.ShowPopupIfNeeded(PopupsQuery.Placements.main_menu));
        }

        [Fact]
        public void NoPopUpForAnUnknownPlacementAnOpenPopUpARatedPlayerOrAPlayerWhoRemovedAds()
        {
            OnlyDailyRewardAtMainMenu();
            Engine.RunFrames(2);
            // The table has no entry for the pause placement, so nothing is shown.
            Assert.False(popups.ShowPopupIfNeeded(PopupsQuery.Placements.pause));

            nav.ShowPopUp(offer);
            Engine.RunFrames(2);
            // With a pop-up already open, the placement refuses.
            Assert.False(popups.ShowPopupIfNeeded(PopupsQuery.Placements.main_menu));
            offer.ClosePopup();
            Engine.RunFrames(2);

            // The rate-us pop-up waits for more than its 5000 m driven, and shows no more once the player has rated.
            GameManager.Instance.Popups.places = new List<PopupsQuery.Places> { JsonUtility.FromJson<PopupsQuery.Places>(
                "{\"name\":2,\"popupPlacements\":[{\"popupWeights\":[{\"probability\":100,\"popupType\":0}],\"useAuxProbabilities\":false}]}") };
            offer.popupType = PopupsQuery.PopupType.rate_us;
            popups.ShowPopupIfNeeded(PopupsQuery.Placements.main_menu);
            Engine.RunFrames(2);
            Assert.Equal(0, nav.ActivePopups);
            // 6000 m passes the 5000 m threshold, so the rate-us pop-up now shows.
            ManagerDAO.Instance.PlayerInfo.totalMetersDriven = 6000;
            popups.ShowPopupIfNeeded(PopupsQuery.Placements.main_menu);
            Engine.RunFrames(2);
            Assert.Equal(1, nav.ActivePopups);
            offer.ClosePopup();
            // After RateUsClick, the rate-us pop-up stays away even once 121 s have passed.
            popups.RateUsClick();
            Engine.RunFor(121f);
            popups.ShowPopupIfNeeded(PopupsQuery.Placements.main_menu);
            Engine.RunFrames(2);
            Assert.Equal(0, nav.ActivePopups);

            // Once ads are removed, the placement refuses and nothing opens.
            Managers.Instance.managerAds.NotifyHasRemovedAds();
            Assert.False(popups.ShowPopupIfNeeded(PopupsQuery.Placements.main_menu));
            Assert.Equal(0, nav.ActivePopups);
        }
    }
}
