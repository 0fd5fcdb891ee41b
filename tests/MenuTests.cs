/*
 * Checks the menu scene by driving a Session: the defaults saved on a first start, how saved
 * ad-free and sound values change ads, music and buttons, loading the makeup scene, buying and
 * restoring ad-free through the list of owned products in the GoogleIAB test, the rate popup and
 * the back key. Ads, sounds, purchases and URLs are seen only as lines the stubs print and Run
 * returns. The tests also read ApplicationCommon's static fields and Engine.quit directly.
 */
using System.IO;
using System.Net.NetworkInformation;
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Scene "main": start, play, ad free purchase and restore, rate, back.
public class MenuTests
{
    static bool AdFreeButton() { return Session.Find("btn_adfree").GetComponent<Button>().interactable; }
    static bool Music() { return Session.Find("music").GetComponent<AudioSource>().isPlaying; }

    [Fact]
    public void FirstStartSavesDefaultsStartsAdsAndMusic()
    {
        using var game = new Session();
        // No command is given, so the text checked below is what the start itself printed.
        string printed = game.Run();

        // The prefs file holds ad free 0, sound 1 and ss index 100, in that order.
        Assert.Equal(new[] { "player_ad_free=0", "player_pref_sound=1", "player_ad_ss_index=100" }, File.ReadAllLines(game.prefsPath));
        Assert.Equal((0, 1, 100), (ApplicationCommon.ad_free, ApplicationCommon.sound_status, ApplicationCommon.ss_count));
        Assert.Contains("Heyzap: interstitial Menu shown", printed);
        Assert.Contains("AdMob: banner started", printed);
        // "bottom centre" is what the ad stub prints for a gravity with bit 2 and
        // CENTER_HORIZONTAL set.
        Assert.Contains("AdMob: banner at the bottom centre", printed);
        Assert.True(AdFreeButton());
        Assert.True(Music());
    }

    [Fact]
    public void LaterStartKeepsSavedAdFreeAndSoundOff()
    {
        using var game = new Session();
        PlayerPrefs.SetInt(Constants.PLAYER_AD_FREE, 1);
        PlayerPrefs.SetInt(Constants.PLAYER_PREF_SOUND, 0);
        PlayerPrefs.Save();
        game.Run();

        // The restart reads the values saved above instead of the first-start defaults.
        game.Start();

        // The substring "Ad" matches every AdMob and AdNetwork line, so none of them is printed.
        Assert.DoesNotContain("Ad", game.Run());
        Assert.Equal((1, 0), (ApplicationCommon.ad_free, ApplicationCommon.sound_status));
        Assert.False(AdFreeButton());
        Assert.False(Music());
    }

    [Fact]
    public void PlayLoadsTheMakeupScene()
    {
        using var game = new Session();

        Assert.Contains("sound click", game.Run("click btn_play"));
        Assert.Equal(1, Application.loadedLevel);
        Assert.Null(GameObject.Find("btn_play"));
        Assert.NotNull(GameObject.Find("face"));
    }

    [Fact]
    public void AdFreeIsBoughtOnlyWhenPaid()
    {
        using var game = new Session();

        // With no owned product the purchase fails, and ad free stays 0 with the button enabled.
        Assert.Contains("purchaseFailedEvent", game.Run("click btn_adfree"));
        Assert.Equal(0, PlayerPrefs.GetInt(Constants.PLAYER_AD_FREE));
        Assert.True(AdFreeButton());

        GoogleIAB.TestOwnedProducts.Add(AdNetworkID_Android.AD_FREE_INAPP_ID);
        // Once the product is owned, buying it stops the banner, saves 1 and disables the button.
        Assert.Contains("AdMob: banner stopped", game.Run("click btn_adfree"));
        Assert.Equal(1, PlayerPrefs.GetInt(Constants.PLAYER_AD_FREE));
        Assert.False(AdFreeButton());
    }

    [Fact]
    public void RestoreHandsOnOnlyAnOwnedAdFreeProduct()
    {
        using var game = new Session();
        StoreScript store = Session.Find("MainController").GetComponent<StoreScript>();

        // RestoreProduct is called directly, without a click, and with nothing owned it changes
        // nothing.
        store.RestoreProduct();
        Assert.Equal(0, PlayerPrefs.GetInt(Constants.PLAYER_AD_FREE));
        Assert.True(AdFreeButton());

        GoogleIAB.TestOwnedProducts.Add("another_product");
        GoogleIAB.TestOwnedProducts.Add(AdNetworkID_Android.AD_FREE_INAPP_ID);
        // Restore looks for the ad-free id among all owned products, so an unrelated product alone
        // would not unlock it.
        store.RestoreProduct();
        Assert.Equal(1, PlayerPrefs.GetInt(Constants.PLAYER_AD_FREE));
        Assert.False(AdFreeButton());
        Assert.Equal(NetworkInterface.GetIsNetworkAvailable(), store.isInternetConnected());
    }

    [Fact]
    public void RatePopupOpensTheStorePageOrCancels()
    {
        using var game = new Session();
        Transform popup = Session.Find("rateus_confirmation_popup");

        game.Run("click btn_rate");
        Assert.Equal(1, popup.localScale.x);
        // Confirming opens the store page built from PACKAGE_NAME and closes the popup.
        Assert.Contains("OpenURL market://details?id=" + AdNetworkID_Android.PACKAGE_NAME, game.Run("click btn_rate_confirm"));
        Assert.Equal(0, popup.localScale.x);

        game.Run("click btn_rate");
        Assert.DoesNotContain("OpenURL", game.Run("click btn_rate_cancel"));
        Assert.Equal(0, popup.localScale.x);
    }

    [Fact]
    public void BackClosesThePopupElseQuits()
    {
        using var game = new Session();

        game.Run("click btn_rate", "key Escape");
        Assert.Equal(0, Session.Find("rateus_confirmation_popup").localScale.x);
        // The first Escape only closes the open popup.
        Assert.False(Engine.quit);

        Assert.Contains("Application.Quit", game.Run("key Escape"));
        // With no popup open, Escape quits, and Engine.quit ends the host's command loop.
        Assert.True(Engine.quit);
    }
}
