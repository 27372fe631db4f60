/*
 * Tests the store and its in-app purchase flow against a navigation canvas that the constructor
 * builds with the store screen, three packs and each result and offer pop-up. A purchase goes
 * through only after UnityPurchasing.ApproveNextPurchase; without it, the purchase fails with
 * PurchasingUnavailable. Each test drives a screen or pack, runs frames so the asynchronous
 * purchase completes, and checks the labels, credits, ownership and shown panels. SavedPlayer
 * resets the engine and boots again, so a test can check what was saved rather than what is in
 * memory. Dispose clears the static purchase events and restores the subscription term that one
 * test shortens.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

namespace Security.Tests
{
    public class StoreTests : EngineTest
    {
        readonly GameObject root;
        readonly UINavigationManager nav;
        readonly UIStore store;
        readonly InAppsManager inApps;
        readonly UIPurchaseFailed failed;
        readonly UIStoreSuccess success;
        readonly UIStoreSuccessStarterPack starterSuccess;
        readonly PlayerInfo_DAO player;
        readonly UIStarterPackPopUp starterPopUp;
        readonly NeedMoreCredits needMore;

        // The navigation canvas as the store's scene holds it: the store screen with a pack per
        // currency pack (name, price and reward labels) and its veil.
        public StoreTests()
        {
            CarInfo_DAO.CarOwned = null; // a garage of an earlier test listens still
            // The saved application data is written with a fixed current time before boot, so the
            // game clock and the starter-pack offer start from a known point.
            new ApplicationData_Persistent { applicationDataDAO = new DAO_ApplicationData { currentDateTime = new System.DateTime(2030, 1, 1, 12, 0, 0) } }.SetDataToFileAndCloud();
            Managers boot = Managers.Instance;
            RunUntil(() => boot.IsInitialized);
            inApps = boot.inAppsManager;
            root = new GameObject("UINavigation", typeof(Canvas), typeof(CanvasGroup));
            store = Panel<UIStore>();
            store.packsContainer = new GameObject("packs").transform;
            store.packsContainer.SetParent(store.transform);
            // Three packs, matched in order by the three prices and the three sprites the first
            // test checks.
            for (int i = 0; i < 3; i++)
                StorePack(store.packsContainer.gameObject, "pack" + i);
            // One sprite per pack, compared by reference with each pack's image.
            store.packImages = new[] { Sprite.Create(null, default, default, 100f), Sprite.Create(null, default, default, 100f), Sprite.Create(null, default, default, 100f) };
            store.whiteVeilBehaviour = Child<VeilActivation>(store.gameObject, "veil");
            failed = Panel<UIPurchaseFailed>();
            failed.lbTitle = Child<TextMeshProUGUI>(failed.gameObject, "title");
            failed.lbFailReasonText = Child<TextMeshProUGUI>(failed.gameObject, "reason");
            success = Panel<UIStoreSuccess>();
            success.lbAmount = Child<Text>(success.gameObject, "amount");
            success.moneySprite = new GameObject("money");
            success.audioFX = success.gameObject.AddComponent<Audio.ManagerAudio.UI_AudioEvent>();
            starterSuccess = Panel<UIStoreSuccessStarterPack>();
            starterSuccess.lbAmount = Child<Text>(starterSuccess.gameObject, "amount");
            starterSuccess.audioFX = starterSuccess.gameObject.AddComponent<Audio.ManagerAudio.UI_AudioEvent>();
            starterPopUp = Panel<UIStarterPackPopUp>();
            starterPopUp.lbTimer = Child<TextMeshProUGUI>(starterPopUp.gameObject, "timer");
            starterPopUp.lbCurrency = Child<TextMeshProUGUI>(starterPopUp.gameObject, "currency");
            starterPopUp.lbPrice = Child<TextMeshProUGUI>(starterPopUp.gameObject, "price");
            starterPopUp.lbPriceOld = Child<TextMeshProUGUI>(starterPopUp.gameObject, "priceOld");
            needMore = Panel<NeedMoreCredits>();
            needMore.lbRecommendationText = Child<TextMeshProUGUI>(needMore.gameObject, "text");
            needMore.firstRecommendedPack = StorePack(needMore.gameObject, "first");
            needMore.secondRecommendedPack = StorePack(needMore.gameObject, "second");
            player = ManagerDAO.Instance.PlayerInfo;
            // The navigation manager is added last, after every panel is already a child of the
            // root.
            nav = root.AddComponent<UINavigationManager>();
            Engine.Step();
        }

        // The purchase events are static: the next test starts with none of this test's listeners.
        public override void Dispose()
        {
            InAppsManager.PurchaseDone = null;
            InAppsManager.PurchaseFailed = null;
            InAppsManager.RestorePurchaseDone = null;
            // The subscription test sets the term to zero; restoring it to 30 days keeps the next
            // test's expected end date, 30 days ahead, correct.
            UnityPurchasing.SubscriptionTerm = System.TimeSpan.FromDays(30);
            base.Dispose();
        }

        T Panel<T>() where T : NavPanel
        {
            // Each panel gets its own Canvas and GraphicRaycaster and sits under the navigation
            // root.
            GameObject go = new GameObject(typeof(T).Name, typeof(Canvas), typeof(GraphicRaycaster));
            go.transform.SetParent(root.transform);
            return go.AddComponent<T>();
        }

        static UIStorePack StorePack(GameObject parent, string name)
        {
            UIStorePack pack = Child<UIStorePack>(parent, name);
            pack.packNameText = Child<TextMeshProUGUI>(pack.gameObject, "name");
            pack.packPriceText = Child<TextMeshProUGUI>(pack.gameObject, "price");
            pack.packRewardText = Child<TextMeshProUGUI>(pack.gameObject, "reward");
            pack.packImage = Child<Image>(pack.gameObject, "image");
            // Every pack buys at the IAP_shop placement, the same placement the tests pass to
            // BuyProduct.
            pack.Placement_Purchase = InAppsManager.Placements_Purchase.IAP_shop;
            return pack;
        }

        static T Child<T>(GameObject parent, string name) where T : Component
        {
            // Unlike the helper in the garage tests, this one always adds T when it creates the
            // object and then reads it back.
            GameObject go = new GameObject(name, typeof(T));
            go.transform.SetParent(parent.transform);
            return go.GetComponent<T>();
        }

        [Fact]
        public void TheStoreShowsThePacksWithTheirPrices()
        {
            nav.ShowScreen<UIStore>();
            Engine.RunFrames(5);
            string[] prices = store.packsContainer.GetComponentsInChildren<UIStorePack>().Select(p => p.packPriceText.text).ToArray();
            // The prices come out in child order, the same order as the packs the store lists.
            Assert.Equal(new[] { "$0.99", "$4.99", "$9.99" }, prices);
            Assert.Equal(store.packImages, store.packsContainer.GetComponentsInChildren<UIStorePack>().Select(p => p.packImage.sprite).ToArray());
        }

        /// <summary>
        /// Packs are found by their child index under the container, so Pack(1) is the second pack,
        /// priced at $4.99.
        /// </summary>
        UIStorePack Pack(int i) { return store.packsContainer.GetChild(i).GetComponent<UIStorePack>(); }

        static PlayerInfo_DAO SavedPlayer()
        {
            // After the reset, the managers load again from saved data, so the PlayerInfo returned
            // holds only what the purchase wrote to storage.
            Engine.Reset();
            Managers boot = Managers.Instance;
            RunUntil(() => boot.IsInitialized);
            return ManagerDAO.Instance.PlayerInfo;
        }

        [Fact]
        public void ABoughtPackGivesItsCreditsOnceSavesThemAndShowsTheSuccessPopUp()
        {
            nav.ShowScreen<UIStore>();
            Engine.RunFrames(5);
            UnityPurchasing.ApproveNextPurchase();
            // Buying the second pack gives 6000 credits, once.
            Pack(1).PurchasePack();
            Engine.RunFrames(5);
            Assert.Equal(6000, player.totalCurrency);
            Assert.True(success.IsShowed());
            Assert.Equal("6000", success.lbAmount.text);
            Assert.False(failed.IsShowed());
            // Init runs again after the purchase, and the pack still shows its price, so it can be
            // bought again.
            Pack(1).Init(InAppCurrency.GetPacks()[1]);
            Assert.Equal("$4.99", Pack(1).packPriceText.text);

            Assert.Equal(6000, SavedPlayer().totalCurrency);
        }

        [Fact]
        public void AnUnpaidPurchaseGivesNothingAndShowsWhyItFailed()
        {
            nav.ShowScreen<UIStore>();
            Engine.RunFrames(5);
            // No purchase was approved, so this purchase fails.
            Pack(0).PurchasePack();
            Engine.RunFrames(5);
            Assert.Equal(0, player.totalCurrency);
            Assert.True(failed.IsShowed());
            Assert.False(success.IsShowed());
            Assert.Equal(LocalizationManager.GetTranslation("str_iap_store_error_text_PurchasingUnavailable"), failed.lbFailReasonText.text);
            // The reason text is also expected to be non-empty, so an empty translation would not
            // make the previous check pass.
            Assert.NotEqual("", failed.lbFailReasonText.text);
        }

        [Fact]
        public void AFailureWithNoListenerYetGoesToTheListenerThatComesLater()
        {
            // With the failure pop-up destroyed, nothing listens when the purchase fails.
            Object.Destroy(failed.gameObject);
            Engine.RunFrames(1);
            inApps.BuyProduct(InAppsManager.Placements_Purchase.IAP_shop, StoreItem.minipack);
            Engine.RunFrames(5);
            PurchaseFailureReasonCustom? reason = null;
            // The listener is added only after the failure, and it still gets the reason within
            // two frames.
            InAppsManager.PurchaseFailed += r => reason = r;
            Engine.RunFrames(2);
            Assert.Equal(PurchaseFailureReasonCustom.PurchasingUnavailable, reason);
        }

        // The starter pack button opens its offer with the price, the price without discount and
        // the credits; buying it gives its credits and car and consumes it.
        [Fact]
        public void TheStarterPackGivesItsCreditsAndCarAndIsConsumed()
        {
            StarterPackButton button = Child<StarterPackButton>(root, "starterButton");
            button.storeItem = StoreItem.starter_pack;
            button.lbPrice = Child<Text>(button.gameObject, "price");
            // The button reads its product's price on its own within two frames.
            Engine.RunFrames(2);
            Assert.Equal("$1.99", button.lbPrice.text);
            button.ClickAction();
            Engine.RunFrames(5);
            Assert.True(starterPopUp.IsShowed());
            // The offer shows $1.99 now, $3.99 without the discount, and 5000 credits formatted
            // with N0.
            Assert.Equal(("$1.99", "$3.99", 5000.ToString("N0")), (starterPopUp.lbPrice.text, starterPopUp.lbPriceOld.text, starterPopUp.lbCurrency.text));
            // A day counted down from the offer's start, a boot of a varying number of frames ago.
            Assert.Matches("^(24:00:00|23:59:[0-5][0-9])$", starterPopUp.lbTimer.text);

            UnityPurchasing.ApproveNextPurchase();
            // The starter pack shows its own success pop-up, not the store's, with the 5000
            // credits.
            starterPopUp.PurchasePack();
            Engine.RunFrames(5);
            Assert.True(starterSuccess.IsShowed());
            Assert.Equal("5000", starterSuccess.lbAmount.text);
            Assert.False(success.IsShowed());
            PlayerInfo_DAO saved = SavedPlayer();
            // After a reboot, the saved player holds the 5000 credits and the starter pack marked
            // consumed, and car_001 is owned.
            Assert.Equal((5000, true), (saved.totalCurrency, saved.starterPackConsumed));
            Assert.True(ManagerCarInfo.Instance.GetCarInfoByCarID(CarID.car_001).IsOwned());
        }

        [Fact]
        public void RemoveAdsOnceBoughtIsOwnedAndSaved()
        {
            UnityPurchasing.ApproveNextPurchase();
            inApps.BuyProduct(InAppsManager.Placements_Purchase.IAP_shop, StoreItem.remove_ads);
            Engine.RunFrames(5);
            // Remove ads opens no success pop-up, but it turns on the ads flag, is saved, and is
            // listed among the owned in-app ids.
            Assert.True(ManagerAds.Instance.HasRemoveAds());
            Assert.False(success.IsShowed());
            Assert.True(SavedPlayer().hasRemoveAds);
            Assert.Contains("remove_ads", Managers.Instance.inAppsManager.persistentData.ownedInappsList);
        }

        [Fact]
        public void TheRestoreButtonChecksUntilTheStoreAnswers()
        {
            GameObject go = new GameObject("restore");
            // The object stays inactive while the private label and button are set by reflection,
            // so the component's Awake and OnEnable find them set.
            go.SetActive(false);
            RestorePurchasesButton button = go.AddComponent<RestorePurchasesButton>();
            TextMeshProUGUI label = Child<TextMeshProUGUI>(go, "label");
            Button uiButton = Child<Button>(go, "button");
            typeof(RestorePurchasesButton).GetField("restorePurchaseText", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(button, label);
            typeof(RestorePurchasesButton).GetField("restorePurchaseButton", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(button, uiButton);
            go.SetActive(true);
            uiButton.onClick.AddListener(button.ToggleRestorePurchaseButton);
            bool? restored = null;
            InAppsManager.RestorePurchaseDone += r => restored = r;
            uiButton.onClick.Invoke();
            Engine.RunFrames(3);
            // Within three frames the store has answered the restore, the button is clickable
            // again, and the label shows the PENDING_PURCHASE text.
            Assert.True(restored);
            Assert.True(uiButton.interactable);
            Assert.Equal(LocalizationManager.GetTranslation("PENDING_PURCHASE"), label.text);
        }

        // The subscription is offered at the store's subscription placement: its price until it is
        // bought, then the date it runs until; once its term is over it is offered again.
        [Fact]
        public void TheSubscriptionShowsItsPriceUntilBoughtThenItsEndUntilItExpires()
        {
            UIStorePack pack = Pack(0);
            InAppCurrency vip = (InAppCurrency)inApps.GetInappByItemID(StoreItem.vip_subscription);
            pack.Init(vip);
            // Before it is bought, the subscription shows its price, like any pack.
            Assert.Equal("$6.99", pack.packPriceText.text);

            UnityPurchasing.ApproveNextPurchase();
            pack.Init(vip);
            pack.PurchasePack();
            Engine.RunFrames(5);
            Assert.Equal(SubscriptionStatus.subscribed, inApps.persistentData.subscriptionStatus);
            pack.Init(vip);
            // Once subscribed, the price label shows the end of the term instead: 30 days from
            // now, as a local short date.
            Assert.Equal("Active until " + System.DateTime.UtcNow.AddDays(30).ToLocalTime().ToShortDateString(), pack.packPriceText.text);

            // A zero term makes the subscription already expired on the next Init, so its price
            // shows again, the VIP pass reads as not bought, and after a reboot the status is
            // unsubscribed.
            UnityPurchasing.SubscriptionTerm = System.TimeSpan.Zero;
            pack.Init(vip);
            Assert.Equal("$6.99", pack.packPriceText.text);
            Assert.False(inApps.HasPurchasedVipPass);
            SavedPlayer();
            Assert.Equal(SubscriptionStatus.unsubscribed, Managers.Instance.inAppsManager.persistentData.subscriptionStatus);
        }

        // Short of credits, the pop-up recommends the packs that cover the amount; buying one closes it.
        [Fact]
        public void NeedMoreCreditsRecommendsPacksAndClosesOnceOneIsBought()
        {
            nav.ShowPopUp(needMore);
            // Short by 3000 credits, the pop-up recommends the $4.99 and $9.99 packs.
            needMore.Setup(3000);
            Engine.RunFrames(5);
            Assert.Equal("You need 3000 more credits", needMore.lbRecommendationText.text);
            Assert.Equal(("$4.99", "$9.99"), (needMore.firstRecommendedPack.packPriceText.text, needMore.secondRecommendedPack.packPriceText.text));

            UnityPurchasing.ApproveNextPurchase();
            needMore.secondRecommendedPack.PurchasePack();
            Engine.RunFrames(5);
            Assert.False(needMore.IsShowed());
        }

        // The bundle pop-up as its scene holds it: title, value, buy button with its price, the
        // pack image, the arrows and a sprite per bundle p1..p7.
        UIBundleScreen BundleScreen()
        {
            UIBundleScreen screen = Panel<UIBundleScreen>();
            screen.lbPackTitle = Child<TextMeshProUGUI>(screen.gameObject, "title");
            screen.lbPackValue = Child<TextMeshProUGUI>(screen.gameObject, "value");
            screen.btnBuy = Child<UIBundleBuyButton>(screen.gameObject, "buy");
            screen.btnBuy.priceLabel = Child<TextMeshProUGUI>(screen.btnBuy.gameObject, "price");
            screen.carPackImage = Child<Image>(screen.gameObject, "pack");
            screen.btnLeft = Child<Button>(screen.gameObject, "left");
            screen.btnRight = Child<Button>(screen.gameObject, "right");
            // The bundle ids p1 to p7 are parsed from their names, each with its own image, so
            // bundleSprites[i] belongs to bundle p(i+1).
            screen.bundleSprites = Enumerable.Range(1, 7).Select(i => new BundleSprite { bundleId = (BundleID)System.Enum.Parse(typeof(BundleID), "p" + i), sprite = Child<Image>(screen.gameObject, "p" + i) }).ToArray();
            // The screen is registered as a pop-up, so ShowPopUp can open it.
            nav.AddPopUp(screen);
            return screen;
        }

        /// <summary>
        /// The expected price label: the atlas sprite tag, a space, and the credits formatted with
        /// N0, for example 15,000.
        /// </summary>
        static string Price(int credits) { return "<sprite=\"SpriteAtlas\" index=3> " + credits.ToString("N0"); }

        [Fact]
        public void ABundleBoughtWithCreditsGivesItsCarsAndTooFewCreditsOpenTheStore()
        {
            UIBundleScreen screen = BundleScreen();
            nav.ShowPopUp(screen);
            Engine.RunFrames(5);
            // The first bundle costs 15000 credits and its sprite is the one shown.
            Assert.Equal(Price(15000), screen.btnBuy.priceLabel.text);
            Assert.True(screen.bundleSprites[0].sprite.gameObject.activeSelf);

            // One credit short: the pop-up closes, the store becomes the current screen, and no
            // car is given.
            player.totalCurrency = 14999;
            screen.btnBuy.ClickBuyBundle();
            Engine.RunFrames(5);
            Assert.False(screen.IsShowed());
            Assert.Equal(store, nav.GetCurrentScreen());
            Assert.False(ManagerCarInfo.Instance.GetCarInfoByCarID(CarID.car_001).IsOwned());

            player.totalCurrency = 20000;
            nav.ShowPopUp(screen);
            Engine.RunFrames(5);
            screen.btnBuy.ClickBuyBundle();
            Engine.RunFrames(5);
            Assert.False(screen.IsShowed());
            // 20000 - 15000 = 5000 credits are saved, and the bundle gives car_001 and car_002.
            Assert.Equal(5000, SavedPlayer().totalCurrency);
            Assert.True(ManagerCarInfo.Instance.GetCarInfoByCarID(CarID.car_001).IsOwned());
            Assert.True(ManagerCarInfo.Instance.GetCarInfoByCarID(CarID.car_002).IsOwned());
        }

        // A bundle with a car the player owns is not offered: the arrows pass over it.
        [Fact]
        public void TheBundleArrowsPassOverBundlesWithAnOwnedCar()
        {
            // With car_003 owned, the bundle holding it is not offered.
            ManagerCarInfo.Instance.GetCarInfoByCarID(CarID.car_003).UnlockCar();
            UIBundleScreen screen = BundleScreen();
            nav.ShowPopUp(screen);
            Engine.RunFrames(5);
            // Next goes from p1 straight to p3, priced 6400, passing over the bundle with the
            // owned car.
            screen.SelectNextBundle();
            Assert.Equal(Price(6400), screen.btnBuy.priceLabel.text);
            Assert.True(screen.bundleSprites[2].sprite.gameObject.activeSelf);
            Assert.False(screen.bundleSprites[0].sprite.gameObject.activeSelf);
            screen.SelectPreviousBundle();
            Assert.Equal(Price(15000), screen.btnBuy.priceLabel.text);
            screen.SelectPreviousBundle();
            // From the first bundle, one more step back lands on the bundle priced 9000 * 85 / 100
            // = 7650.
            Assert.Equal(Price(9000 * 85 / 100), screen.btnBuy.priceLabel.text);
        }

        // The hut offers the starter pack's credits and hides the offer once a purchase is made.
        [Fact]
        public void TheCreditsHutOffersTheStarterCreditsUntilAPurchaseIsMade()
        {
            GameObject go = new GameObject("hut");
            go.SetActive(false);
            UIGetCreditsHut hut = go.AddComponent<UIGetCreditsHut>();
            hut.starterpackParent = new GameObject("starterpack");
            Child<TextMeshProUGUI>(hut.starterpackParent, "label");
            hut.lbGetCredits = new GameObject("getCredits");
            go.SetActive(true);
            // Before any purchase, the hut's starter-pack label mentions the 5000 credits.
            Assert.Contains("5000", hut.starterpackParent.GetComponentInChildren<TextMeshProUGUI>(true).text);

            UnityPurchasing.ApproveNextPurchase();
            // Any approved purchase, here the minipack, hides the hut's get-credits object.
            inApps.BuyProduct(InAppsManager.Placements_Purchase.IAP_shop, StoreItem.minipack);
            Engine.RunFrames(5);
            Assert.False(hut.lbGetCredits.activeSelf);
        }

        // The carousel card offers the starter pack with its prices and opens its offer until it is bought.
        [Fact]
        public void TheCarPackCardOffersTheStarterPackUntilItIsBought()
        {
            GameObject go = new GameObject("card");
            go.SetActive(false);
            UIPackCarOfferCard card = go.AddComponent<UIPackCarOfferCard>();
            card.lbTimer = Child<TextMeshProUGUI>(go, "timer");
            card.lbPrice = Child<TextMeshProUGUI>(go, "price");
            card.lbPriceOld = Child<TextMeshProUGUI>(go, "priceOld");
            card.lbCurrency = Child<TextMeshProUGUI>(go, "currency");
            go.SetActive(true);
            Assert.True(card.IsActive());
            Assert.Equal(("$1.99", "$3.99", 5000.ToString("N0")), (card.lbPrice.text, card.lbPriceOld.text, card.lbCurrency.text));

            card.ClickAction();
            Engine.RunFrames(5);
            Assert.True(starterPopUp.IsShowed());
            // IsActive reads the consumed flag directly, so no frame has to run before it turns
            // false.
            player.starterPackConsumed = true;
            Assert.False(card.IsActive());
        }

        // The starter-pack offer runs a day from the game clock's first run: it counts down with the
        // clock, and a start a day later finds it over.
        [Fact]
        public void TheStarterPackOfferCountsDownFromItsStartAndEndsADayLater()
        {
            // The clock runs for 2 s first, so the countdown has already started when it is read.
            Engine.RunFor(2f);
            nav.ShowPopUp<UIStarterPackPopUp>().Setup(InAppsManager.Placements_Purchase.scroll_main_menu);
            Engine.RunFrames(2);
            System.TimeSpan left = System.TimeSpan.Parse(starterPopUp.lbTimer.text);
            Engine.RunFor(3f);
            // Three seconds of running take exactly three seconds off the timer text.
            Assert.Equal((left - System.TimeSpan.FromSeconds(3)).ToString(), starterPopUp.lbTimer.text);

            var saved = new ApplicationData_Persistent { applicationDataDAO = new DAO_ApplicationData() };
            saved.GetDataFromFile();
            // The saved current time moves forward a day, so the next start finds the offer's day
            // over.
            saved.applicationDataDAO.currentDateTime = saved.applicationDataDAO.currentDateTime.AddDays(1);
            saved.SetDataToFileAndCloud();
            NextStart();
            Managers boot = Managers.Instance;
            RunUntil(() => boot.IsInitialized);
            Engine.Step();
            GameObject go = new GameObject("card");
            go.SetActive(false);
            Assert.False(go.AddComponent<UIPackCarOfferCard>().IsActive());
            // Both the new card and the time manager's flag show the offer has ended.
            Assert.False(TimeManagerImpl.instance.timeDataInfo.persistentData.isStarterPackActive);
        }
    }
}
