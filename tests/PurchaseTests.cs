/*
 * Tests for in-app purchases against the test store. Shop loads the menu scene with GameControl,
 * IAPManager and a PurchaseButtonScript, and by default steps one frame so the store starts.
 * UnityPurchasing.Approve marks a product id as payable before a buy, and Store captures what a
 * call writes to Console so log messages can be checked. Tests cover pack flags on GameControl,
 * the saved records file, the bundle rules between pack 7 and packs 2 to 6, Apple product ids, the
 * single IAPManager and restoring purchases. Later tests also cover how menu panels and the
 * buy-all button respond to owned packs.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class PurchaseTests : GameTest
{
    PurchaseButtonScript buttons;

    /// <summary>
    /// Swaps Console.Out for a StringWriter while act runs. The finally block restores the real
    /// console even if act throws.
    /// </summary>
    string Store(Action act)
    {
        var log = new StringWriter();
        var console = Console.Out;
        Console.SetOut(log);
        try { act(); } finally { Console.SetOut(console); }
        return log.ToString();
    }

    /// <summary>
    /// Passing false skips the first frame, leaving the store not yet initialised for the tests
    /// that expect "Not initialized".
    /// </summary>
    void Shop(bool startStore = true)
    {
        Load("CompleteGameMenu", () =>
        {
            Make("GameControl").AddComponent<GameControl>();
            Make("IAPManager").AddComponent<IAPManager>();
            buttons = Make("Buy").AddComponent<PurchaseButtonScript>();
        });
        if (startStore) Frames(1);
    }

    [Fact]
    public void AnApprovedPackIsBoughtAndSaved()
    {
        Shop();
        UnityPurchasing.Approve("game_pack4");
        buttons.BuyPack4();

        // The flag is cleared and then reloaded, so it coming back true shows the purchase was
        // saved.
        Assert.True(GameControl.control.pack4Purchased);
        GameControl.control.pack4Purchased = false;
        GameControl.control.Load();
        Assert.True(GameControl.control.pack4Purchased);
    }

    [Fact]
    public void UnpaidPurchasesFailAndChangeNothing()
    {
        Shop();
        // None of these products was approved, so every buy is expected to fail.
        string log = Store(() => { buttons.BuyPack2(); buttons.BuyPack7(); buttons.BuyPack9(); });
        Assert.Contains("OnPurchaseFailed: FAIL. Product: 'game_pack2'", log);
        Assert.False(GameControl.control.pack2Purchased || GameControl.control.pack7Purchased || GameControl.control.pack9Purchased);
        // No records file is expected, so a failed purchase saves nothing.
        Assert.False(File.Exists(Path.Combine(dataPath, "records.dat")));
    }

    [Fact]
    public void BeforeTheStoreStartsAPurchaseOnlyLogs()
    {
        Shop(startStore: false);
        // Even an approved product is only logged when the store has not started.
        UnityPurchasing.Approve("game_pack3");
        string log = Store(() => buttons.BuyPack3());
        Assert.Contains("BuyProductID FAIL. Not initialized.", log);
        Assert.False(GameControl.control.pack3Purchased);
    }

    [Fact]
    public void PackSevenOwnsTwoToSixAndTheLastOfTwoToSixOwnsSeven()
    {
        Shop();
        UnityPurchasing.Approve("game_pack7");
        buttons.BuyPack7();
        // Buying pack 7 is expected to mark packs 2 and 6 as owned too.
        Assert.True(GameControl.control.pack2Purchased && GameControl.control.pack6Purchased && GameControl.control.pack7Purchased);

        // With 7 and 2 cleared but 3 to 6 still owned, buying pack 2 completes the set, so pack 7
        // is expected to be owned again.
        GameControl.control.pack2Purchased = GameControl.control.pack7Purchased = false;
        UnityPurchasing.Approve("game_pack2");
        buttons.BuyPack2();
        Assert.True(GameControl.control.pack7Purchased);

        // Pack 4 is also cleared, so after buying pack 3 the set of 2 to 6 is still incomplete and
        // pack 7 stays unowned.
        GameControl.control.pack3Purchased = GameControl.control.pack7Purchased = false;
        GameControl.control.pack4Purchased = false;
        UnityPurchasing.Approve("game_pack3");
        buttons.BuyPack3();
        Assert.True(GameControl.control.pack3Purchased);
        Assert.False(GameControl.control.pack7Purchased);
    }

    [Fact]
    public void AppleIdsAreUsedOnAppleAndAnUnknownProductIsLogged()
    {
        // On iPhone, products go by ids of the form "gamePack5" rather than "game_pack5".
        Application.platform = RuntimePlatform.IPhonePlayer;
        Shop();
        UnityPurchasing.Approve("gamePack5");
        buttons.BuyPack5();
        Assert.True(GameControl.control.pack5Purchased);

        UnityPurchasing.Approve("gamePack8");
        // The purchase is approved, but pack 8 is an id ProcessPurchase does not recognise, so it
        // is logged and no flag is set.
        string log = Store(() => IAPManager.iapManager.BuyPack8());
        Assert.Contains("ProcessPurchase: FAIL. Unrecognized product: 'gamePack8'", log);
        Assert.False(GameControl.control.pack8Purchased);
    }

    [Fact]
    public void ASecondIAPManagerIsDestroyed()
    {
        Shop();
        var first = IAPManager.iapManager;
        Load("CreditsAndInfo", () => Make("IAPManager (copy)").AddComponent<IAPManager>());
        Frames(1);
        Assert.Same(first, IAPManager.iapManager);
        // Find returns no object once the copy is destroyed. Assert.False relies on Unity's bool
        // conversion of UnityEngine.Object.
        Assert.False(GameObject.Find("IAPManager (copy)"));
    }

    [Fact]
    public void RestoringWaitsForTheStoreWorksOnAppleOnlyAndSaves()
    {
        Shop(startStore: false);
        var restore = Make("Restore").AddComponent<RestorePurchaseButtonEnable>();
        // Before the first frame the store has not started, so restoring only logs.
        Assert.Contains("RestorePurchases FAIL. Not initialized.", Store(restore.RestorePurchases));

        Frames(1);
        // The test platform is expected to report LinuxPlayer, where restoring is not supported
        // and nothing is saved.
        Assert.Contains("Not supported on this platform. Current = LinuxPlayer", Store(buttons.RestorePurchases));
        Assert.False(File.Exists(Path.Combine(dataPath, "records.dat")));

        // On macOS, restoring is expected to go ahead and write the records file.
        Application.platform = RuntimePlatform.OSXPlayer;
        string log = Store(restore.RestorePurchases);
        Assert.Contains("RestorePurchases continuing: True", log);
        Assert.True(File.Exists(Path.Combine(dataPath, "records.dat")));
    }
}

public class PackUnlockTests : GameTest
{
    [Fact]
    public void PanelsOfUnownedPacksAreGreyAndOwnedOnesPlain()
    {
        var grey = new Material();
        var plain = new Material();
        PanelScript owned = null, unowned = null, free = null;
        // Builds a panel with four Image children. The fourth (index 3) is the background whose
        // material the test checks.
        PanelScript Panel(int pack)
        {
            var panel = Make("Pack" + pack).AddComponent<PanelScript>();
            for (int i = 0; i < 4; i++) Make("Child" + i, panel.gameObject).AddComponent<Image>();
            panel.partOfPack = pack;
            panel.UIDefault = plain;
            panel.UITransparentGreyscaleMat = grey;
            return panel;
        }
        // Writes a records file with pack 3 owned before the scene loads, so GameControl reads it
        // on start.
        SaveRecords(c => c.pack3Purchased = true);
        Load("CompleteGameMenu", () =>
        {
            Make("GameControl").AddComponent<GameControl>();
            owned = Panel(3);
            unowned = Panel(6);
            free = Panel(1);
        });
        Frames(1);
        Image Background(PanelScript p) => p.transform.GetChild(3).GetComponent<Image>();
        Assert.Same(plain, Background(owned).material);
        Assert.Same(grey, Background(unowned).material);
        // Pack 1 needs no purchase, so its panel is expected plain.
        Assert.Same(plain, Background(free).material);

        var unlock = Make("Unlock").AddComponent<UnlockAllGames>();
        // Unlocking all is expected to turn the unowned panel plain within one frame.
        unlock.Unlock();
        Frames(1);
        Assert.Same(plain, Background(unowned).material);
        // Locking is expected to clear pack ownership in the saved file, shown by reloading. The
        // owned panel then turns grey on the next frame.
        unlock.Lock();
        GameControl.control.Load();
        Assert.False(GameControl.control.pack3Purchased);
        Frames(1);
        Assert.Same(grey, Background(owned).material);
    }

    [Fact]
    public void BuyAllButtonHidesOncePackSevenIsOwned()
    {
        GameObject buyAll = null;
        Load("CompleteGameMenu", () =>
        {
            Make("GameControl").AddComponent<GameControl>();
            buyAll = Make("BuyAll");
            buyAll.AddComponent<BuyAllButtonDisappear>();
        });
        Frames(1);
        Assert.True(buyAll.activeSelf);
        // With pack 7 set, the buy-all button is expected to hide itself on the next frame.
        GameControl.control.pack7Purchased = true;
        Frames(1);
        Assert.False(buyAll.activeSelf);
    }
}
