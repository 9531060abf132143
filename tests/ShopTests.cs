/*
 * Exercises the gun shop and the coin store by loading each in its own inactive scene and calling
 * their button methods. It checks PlayerPrefs, labels, panel visibility, ad calls and how long
 * alerts stay up. The gun shop keeps each gun's stats, upgrade costs and ownership in prefs keyed
 * by gun index, such as DamageText3 or is3purchased. It refreshes its display from them on later
 * frames, so tests write a pref and run a frame before reading labels. Store purchases find the
 * clicked button through the event system's current selection, which Click prepares.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>The gun shop (GunManager) and the store (WeaponCaches).</summary>
public class ShopTests : SceneTest
{
    /// <summary>
    /// Gun prices by index; gun 2 costs "0", which the shop shows as "Free" with no Buy button.
    /// </summary>
    static readonly string[] Prices = { "250", "300", "0", "800", "900", "1000", "1200" };
    GunManager shop;
    WeaponCaches store;
    AdmobAds admob;

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a key that was never set, so unset flags and stats read as
    /// 0.
    /// </summary>
    static int Pref(string key) { return PlayerPrefs.GetInt(key); }

    /// <summary>
    /// The seven guns carry index-tagged text stats (D3, A3, ...), so the labels show which gun's
    /// data was read. Models, images and select buttons are seven inactive objects each, with five
    /// rate lines and three lines per upgrade stat.
    /// </summary>
    void LoadGuns()
    {
        GameObject scene = Scene();
        shop = Wired<GunManager>(scene, g =>
        {
            g.GunCharacters = Enumerable.Range(0, 7).Select(i => new GunManager.gun
            {
                name = "Gun" + i, Damage = "D" + i, Accuracy = "A" + i, Capacity = "C" + i, price = Prices[i], RateofFire = "R" + i,
            }).ToArray();
            g.gunObject = Objects(scene, "Model", 7);
            g.ButtonsWithFun = Objects(scene, "Select", 7);
            g.GunObjectImages = Objects(scene, "Image", 7);
            g.RateOfFireLines = Objects(scene, "RateLine", 5);
            g.ZoomingLines = Objects(scene, "DamageLine", 3);
            g.AccuracyLines = Objects(scene, "AccuracyLine", 3);
            g.CapacityLines = Objects(scene, "CapacityLine", 3);
        });
        Load(scene);
    }

    /// <summary>
    /// The AdmobAds object and an EventSystem are added so the store can request ads and read the
    /// selected button; weapons 0 and 1 cost 0.
    /// </summary>
    void LoadStore()
    {
        GameObject scene = Scene();
        admob = Add<AdmobAds>(scene, "admob");
        Add<EventSystem>(scene);
        store = Wired<WeaponCaches>(scene, w =>
        {
            w.WeaponText = Enumerable.Range(0, 7).Select(i => Add<Text>(scene, "WeaponLabel" + i)).ToArray();
            w.HealthText = Enumerable.Range(0, 3).Select(i => Add<Text>(scene, "HealthLabel" + i)).ToArray();
            w.WeaponPrice = new[] { 0, 0, 100, 200, 300, 400, 500 };
            w.HealthPrice = new[] { 50, 80, 120 };
        });
        Load(scene);
    }

    /// <summary>
    /// Reuses an existing button with this name or adds one to the scene, then makes it the event
    /// system's selection, which is how the purchase methods learn which button to disable.
    /// </summary>
    static Button Click(string name)
    {
        Button button = GameObject.Find(name)?.GetComponent<Button>() ?? Add<Button>(GameObject.Find("Scene"), name);
        EventSystem.current.SetSelectedGameObject(button.gameObject);
        return button;
    }

    [Fact]
    public void SelectionShowsTheGunsModelStatsPriceAndOwnership()
    {
        // On first load the shop writes default stats for every gun and sets Context to 1; gun 6
        // starts at damage 10, capacity 8 and accuracy 5. Gun 2 is selected at start and, costing
        // 0, shows "Free" with no Buy button.
        LoadGuns();
        Run(0.1f);
        Assert.Equal(1, Pref("Context"));
        Assert.Equal((10, 8, 5), (Pref("DamageText6"), Pref("CapacityText6"), Pref("AccuracyText6")));
        Assert.True(shop.gunObject[2].activeSelf && shop.GunObjectImages[2].activeSelf && shop.RateOfFireLines[2].activeSelf);
        Assert.Equal(("10", "5", "8", "Free"), (shop.Damage.text, shop.Accuracy.text, shop.CapacityText.text, shop.priceText.text));
        Assert.False(shop.BuyButton.activeSelf);

        // Selecting gun 3 shows only its model, image and rate line and hides only its own select
        // button. It also shows its stat strings and price 800, and lights the third orange-lines
        // marker.
        shop.FourthButton();
        Run(0.1f);
        Assert.Equal(new[] { 3 }, Enumerable.Range(0, 7).Where(i => shop.gunObject[i].activeSelf));
        Assert.Equal(new[] { 3 }, Enumerable.Range(0, 7).Where(i => shop.GunObjectImages[i].activeSelf));
        Assert.Equal(new[] { 3 }, Enumerable.Range(0, 5).Where(i => shop.RateOfFireLines[i].activeSelf));
        Assert.Equal(new[] { 0, 1, 2, 4, 5, 6 }, Enumerable.Range(0, 7).Where(i => shop.ButtonsWithFun[i].activeSelf));
        Assert.Equal(("D3", "A3", "C3", "R3", "800"), (shop.Damage.text, shop.Accuracy.text, shop.CapacityText.text, shop.RateofFire.text, shop.priceText.text));
        Assert.True(shop.BuyButton.activeSelf && shop.GetStaticORangeLinesforCAZ3.activeSelf && !shop.GetStaticORangeLinesforCAZ1.activeSelf);

        // Once is3purchased is set, the next frames show "purchased", hide Buy, and read the
        // upgrade prices from Capacity3 and Accuracy3.
        PlayerPrefs.SetInt("is3purchased", 1);
        PlayerPrefs.SetInt("Capacity3", 600);
        PlayerPrefs.SetInt("Accuracy3", 500);
        Run(0.1f);
        Assert.Equal(("purchased", "600", "500"), (shop.priceText.text, shop.CapacityPriceText.text, shop.AccuracyPriceText.text));
        Assert.False(shop.BuyButton.activeSelf);

        // After selection passes through guns 5, 6 and 0, only gun 0's select button is hidden, so
        // each selection re-shows the others.
        shop.SixthButton();
        shop.SeventButton();
        shop.FirstButton();
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, Enumerable.Range(0, 7).Where(i => shop.ButtonsWithFun[i].activeSelf));
    }

    [Fact]
    public void LaterStartKeepsTheUpgradedStats()
    {
        // With Context already 1, the defaults are not written again: gun 2 keeps its stored
        // damage of 50, and gun 0's damage stays unset at 0.
        PlayerPrefs.SetInt("Context", 1);
        PlayerPrefs.SetInt("DamageText2", 50);
        LoadGuns();
        Assert.Equal("50", shop.Damage.text);
        Assert.Equal(0, Pref("DamageText0"));
    }

    [Fact]
    public void BuyTakesThePriceMarksTheGunOwnedAndWritesItsUpgradeCosts()
    {
        LoadGuns();
        // Buying gun 3 at 800 with 1000 cash leaves 200, sets is3purchased and writes its upgrade
        // costs of 400, 500 and 600. The message is still there at 2.9 s and cleared by 3.1 s.
        PlayerPrefs.SetInt("Cash", 1000);
        shop.FourthButton();
        shop.buy();
        Assert.Equal((200, 1), (Pref("Cash"), Pref("is3purchased")));
        Assert.Equal((400, 500, 600), (Pref("Damage3"), Pref("Accuracy3"), Pref("Capacity3")));
        Assert.Equal("200", shop.MoneyText.text);
        Assert.Equal("Congratulation! you have bought the gun ", shop.GunNotBuyed.text);
        Run(2.9f);
        Assert.NotEmpty(shop.GunNotBuyed.text);
        Run(0.2f);
        Assert.Empty(shop.GunNotBuyed.text);
    }

    [Fact]
    public void BuyIsRefusedWithoutTheCashOrWhenTheGunIsOwned()
    {
        LoadGuns();
        PlayerPrefs.SetInt("Cash", 799);
        shop.FourthButton();
        shop.buy();
        Assert.Equal((799, 0), (Pref("Cash"), Pref("is3purchased")));
        Assert.Equal("Not enough cash", shop.GunNotBuyed.text);

        shop.GunNotBuyed.text = "";
        // With 5000 cash but is4purchased already 1, the buy is refused with the same "Not enough
        // cash" text, and no upgrade cost is written.
        PlayerPrefs.SetInt("Cash", 5000);
        PlayerPrefs.SetInt("is4purchased", 1);
        shop.FifthButton();
        shop.buy();
        Assert.Equal((5000, 0), (Pref("Cash"), Pref("Damage4")));
        Assert.Equal("Not enough cash", shop.GunNotBuyed.text);
    }

    [Fact]
    public void GunZeroUpgradesChargeRaiseCostAndStatAndLightMilestonesAndUnlockKeys()
    {
        LoadGuns();
        // Three rounds of upgrades on gun 0. Damage costs 500, 2000 and 3500 (step 1500); accuracy
        // costs 5000, 5200 and 5400, and capacity 10000, 10200 and 10400 (step 200), each paid
        // before the stored cost rises. Each stat gains 10 per upgrade, from 10, 5 and 8 to 40, 35
        // and 38. Afterwards every milestone line is lit, LevelPhone, BoxingLevel and
        // Level11WillOn are 1, all three Maxed markers show, and the damage price text is empty.
        PlayerPrefs.SetInt("Cash", 100000);
        shop.FirstButton();
        shop.buy();
        for (int i = 0; i < 3; i++)
        {
            shop.DamageCut();
            shop.AccuracyCut();
            shop.CapacityCut();
            Run(0.05f);
        }
        Assert.Equal(100000 - 250 - (500 + 2000 + 3500) - (5000 + 5200 + 5400) - (10000 + 10200 + 10400), Pref("Cash"));
        Assert.Equal((40, 35, 38), (Pref("DamageText0"), Pref("AccuracyText0"), Pref("CapacityText0")));
        Assert.Equal((5000, 5600, 10600), (Pref("Damage0"), Pref("Accuracy0"), Pref("Capacity0")));
        Assert.Equal(("40", "35", "38"), (shop.Damage.text, shop.Accuracy.text, shop.CapacityText.text));
        Assert.All(shop.ZoomingLines.Concat(shop.AccuracyLines).Concat(shop.CapacityLines), line => Assert.True(line.activeSelf));
        Assert.Equal((1, 1, 1), (Pref("LevelPhone"), Pref("BoxingLevel"), Pref("Level11WillOn")));
        Assert.True(shop.MaxedButton.activeSelf && shop.MaxedButton2.activeSelf && shop.MaxedButton3.activeSelf);
        Assert.Equal("", shop.ZoomingPriceText.text);

        // The milestone lines follow the selected gun, so gun 1, with no upgrades, shows none of
        // the damage lines.
        shop.SecondButton();
        Run(0.05f);
        Assert.All(shop.ZoomingLines, line => Assert.False(line.activeSelf));
    }

    [Fact]
    public void GunZeroRefusesCashEqualToTheCostWhileGunOneIsNotChecked()
    {
        LoadGuns();
        // 750 cash buys gun 0 for 250, leaving 500. A damage upgrade costing exactly 500 is then
        // refused, so gun 0 needs strictly more cash than the cost.
        PlayerPrefs.SetInt("Cash", 250 + 500);
        shop.FirstButton();
        shop.buy();
        shop.DamageCut();
        Assert.Equal((500, 10), (Pref("Cash"), Pref("DamageText0")));
        Assert.Equal("Not enough cash", shop.GunNotBuyed.text);

        // Gun 1 bought with exactly 300 leaves 0, yet its damage and accuracy upgrades still go
        // through and cash ends at -1200. Its stats become 25 and 25, and its next costs 201 and
        // 1300.
        PlayerPrefs.SetInt("Cash", 300);
        shop.SecondButton();
        shop.buy();
        shop.DamageCut();
        shop.AccuracyCut();
        Assert.Equal(-1200, Pref("Cash"));
        Assert.Equal((25, 25, 201, 1300), (Pref("DamageText1"), Pref("AccuracyText1"), Pref("Damage1"), Pref("Accuracy1")));
    }

    [Fact]
    public void MaxedMarkersFollowTheSelectedGunsThresholdsAndMessagesClear()
    {
        LoadGuns();
        // For gun 1, damage 86 and capacity 41 show their Maxed markers while accuracy 70 does
        // not; gun 4 at its defaults shows none.
        PlayerPrefs.SetInt("DamageText1", 86);
        PlayerPrefs.SetInt("AccuracyText1", 70);
        PlayerPrefs.SetInt("CapacityText1", 41);
        shop.SecondButton();
        Run(0.05f);
        Assert.Equal((true, false, true), (shop.MaxedButton.activeSelf, shop.MaxedButton2.activeSelf, shop.MaxedButton3.activeSelf));
        shop.FifthButton();
        Run(0.05f);
        Assert.Equal((false, false, false), (shop.MaxedButton.activeSelf, shop.MaxedButton2.activeSelf, shop.MaxedButton3.activeSelf));

        shop.UpGradePAnel();
        Assert.True(shop.upgradelPanel.activeSelf);
        // The " Maxed" message lasts about 2 s, against the 3 s of the purchase message.
        shop.Maxtext();
        Assert.Equal(" Maxed", shop.GunNotBuyed.text);
        Run(1.9f);
        Assert.Equal(" Maxed", shop.GunNotBuyed.text);
        Run(0.2f);
        Assert.Empty(shop.GunNotBuyed.text);
    }

    [Fact]
    public void StoreLabelsItemsTogglesPanelsAndGoesBackOrOn()
    {
        // Prices of 0 read "Free" and owned items read "Purchased"; the rest show their price.
        // Loading requests one interstitial and opens the weapon panel.
        PlayerPrefs.SetInt("isWeapon3Purchased", 1);
        PlayerPrefs.SetInt("isHealth1Purchased", 1);
        LoadStore();
        Assert.Equal(new[] { "Free", "Free", "100", "Purchased", "300", "400", "500" }, store.WeaponText.Select(t => t.text));
        Assert.Equal(new[] { "50", "Purchased", "120" }, store.HealthText.Select(t => t.text));
        Assert.Equal(new[] { "RequestInterstitial" }, admob.Calls);
        Assert.True(store.gos_WeaponSystem.activeSelf && !store.gos_HealthSystem.activeSelf);

        // Panel switching takes effect after a frame.
        store.Btn_Controller("Health");
        Run(0.05f);
        Assert.True(!store.gos_WeaponSystem.activeSelf && store.gos_HealthSystem.activeSelf);
        store.Btn_Controller("Weapon");
        Run(0.05f);
        Assert.True(store.gos_WeaponSystem.activeSelf && !store.gos_HealthSystem.activeSelf);

        // Next shows Loading at once and swaps it for SceneSelection between 1.4 and 1.6 s.
        store.BtnNext();
        Assert.True(store.Loading.activeSelf && !store.WeapoSelection.activeSelf);
        Run(1.4f);
        Assert.False(store.SceneSelection.activeSelf);
        Run(0.2f);
        Assert.True(!store.Loading.activeSelf && store.SceneSelection.activeSelf);

        // Back shows the interstitial requested at load and returns to the menu, hiding both
        // selection screens.
        store.Btn_Controller("Back");
        Assert.Equal(new[] { "RequestInterstitial", "ShowInterstitial" }, admob.Calls);
        Assert.True(store.gos_Menu.activeSelf && !store.SceneSelection.activeSelf && !store.WeapoSelection.activeSelf);
    }

    [Fact]
    public void PurchasesSpendCoinsSetTheFlagsAndDisableTheClickedButton()
    {
        LoadStore();
        // Weapon 3 costs 200, so 500 coins become 300. The weapon is marked owned and equipped as
        // Gun 3, its label reads "Purchased", and the selected button is disabled. The alert
        // clears within about a second.
        PlayerPrefs.SetInt("TotalCoins", 500);
        Button buyWeapon = Click("BuyWeapon3");
        store.PurchaseWeapons("3");
        Assert.Equal((300, 1, 3), (Pref("TotalCoins"), Pref("isWeapon3Purchased"), Pref("Gun")));
        Assert.Equal(("Purchased", "Buy Successfully!"), (store.WeaponText[3].text, store.buyAlert.text));
        Assert.False(buyWeapon.enabled);
        Run(1.05f);
        Assert.Empty(store.buyAlert.text);

        Button buyHealth = Click("BuyHealth1");
        // Health 1 costs 80, leaving 220, and raises Health from 10 to 40.
        PlayerPrefs.SetInt("Health", 10);
        store.PurchaseHealths("1");
        Assert.Equal((220, 1, 40), (Pref("TotalCoins"), Pref("isHealth1Purchased"), Pref("Health")));
        Assert.False(buyHealth.enabled);
    }

    [Fact]
    public void PurchaseWithoutEnoughCoinsChangesNothing()
    {
        LoadStore();
        // 399 coins are one short of weapon 5's 400, so coins, flag, label and button stay
        // unchanged and only the alert shows.
        PlayerPrefs.SetInt("TotalCoins", 399);
        Button buyWeapon = Click("BuyWeapon5");
        store.PurchaseWeapons("5");
        Assert.Equal((399, 0), (Pref("TotalCoins"), Pref("isWeapon5Purchased")));
        Assert.Equal(("400", "Not Enough Cash!"), (store.WeaponText[5].text, store.buyAlert.text));
        Assert.True(buyWeapon.enabled);
        Run(1.05f);
        Assert.Empty(store.buyAlert.text);
    }

    [Fact]
    public void FinishedVideoPaysAndOpensTheCongratulation()
    {
        LoadStore();
        // A finished rewarded video adds the 50 passed in to the 10 already held, and opens the
        // congratulation panel.
        PlayerPrefs.SetInt("TotalCoins", 10);
        store.WatchVideo(50);
        Assert.Equal(new[] { "rewardedVideo" }, Advertisement.Shown);
        Assert.Equal((60, "60"), (Pref("TotalCoins"), store.TotalCoins.text));
        Assert.True(store.gos_Cong.activeSelf);
        store.CloseDialogue();
        Assert.False(store.gos_Cong.activeSelf);
    }

    [Fact]
    public void SkippedVideoPaysNothingAndNoAdOpensNotAvailable()
    {
        LoadStore();
        // A skipped video still counts as one shown ad but pays nothing. With no ads available,
        // nothing more is shown and the not-available panel opens instead.
        Advertisement.NextResult = ShowResult.Skipped;
        store.WatchVideo(50);
        Assert.Single(Advertisement.Shown);
        Assert.Equal(0, Pref("TotalCoins"));
        Assert.False(store.gos_Cong.activeSelf);

        Advertisement.AdsAvailable = false;
        store.WatchVideo(50);
        Assert.Single(Advertisement.Shown);
        Assert.True(store.gos_VideoNotAvaiable.activeSelf);
        store.VideoNotShowClose();
        Assert.False(store.gos_VideoNotAvaiable.activeSelf);
    }
}
