/*
 * Exercises the makeup scene by driving a Session: each test reaches it by clicking btn_play on
 * the menu, sends the host's command lines (click, drag, key, show) through Run, and then checks
 * positions, sprites, painted pixels, printed lines and the prefs file. Sounds, ads and captures
 * are seen only as lines the stubs print, which the tests search for in Run's returned text. Each
 * test disposes its Session with using. The test that changes the static Screen.height puts it
 * back in finally, so later tests keep the 720 x 1280 screen.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Scene "home_scene", reached from the menu: categories, options, painting, photo, pages, settings, masks.
public class HomeTests
{
    /// <summary>
    /// The click queues level 1, which loads at the end of that frame, so every caller starts on
    /// the makeup scene.
    /// </summary>
    static Session Home()
    {
        var game = new Session();
        game.Run("click btn_play");
        return game;
    }

    static string[] Options()
    {
        // Lists each child of options_canvas in order as "name sprite", for example "0
        // 2D/faces/1".
        return Session.Find("options_canvas").Cast<Transform>().Select(t => t.name + " " + t.GetComponent<Image>().sprite.name).ToArray();
    }

    static string SpriteName(string name) { return Session.Find(name).GetComponent<SpriteRenderer>().sprite.name; }
    static bool Interactable(string name) { return Session.Find(name).GetComponent<Button>().interactable; }

    [Fact]
    public void CategoryFillsTheOptionsBarAndSlidesItIn()
    {
        using Session game = Home();
        // The bar's x before any category is chosen, used as the closed place.
        float closed = Session.Find("OptionsBar").position.x;

        game.Run("click face_item");
        Assert.Equal(MAKEUP_ITEMS.FACES, ApplicationCommon.SelectedMakeupItem);
        Assert.Equal(new[] { "0 2D/faces/1", "1 2D/faces/2" }, Options());
        // Choosing a category slides the bar 125 to the left; the tween stub sets end values at
        // once, so the check can follow the click directly.
        Assert.Equal(closed - 125, Session.Find("OptionsBar").position.x);

        game.Run("click hairs_item");
        Assert.Equal(new[] { "0 2D/hair/1", "1 2D/hair/2" }, Options());
        // A second category refills the bar but leaves it where it is, still 125 left of closed
        // and not 250.
        Assert.Equal(closed - 125, Session.Find("OptionsBar").position.x);
    }

    [Fact]
    public void SpriteOptionSwapsThePartAndSlidesTheBarOut()
    {
        using Session game = Home();
        float closed = Session.Find("OptionsBar").position.x;

        // Option "1" is the second option, so the face takes 2D/faces/2 and the sound named adding
        // plays.
        Assert.Contains("sound adding", game.Run("click face_item", "click 1"));
        Assert.Equal("2D/faces/2", SpriteName("face"));
        Assert.Equal(closed, Session.Find("OptionsBar").position.x);
    }

    [Fact]
    public void LipsOptionChoosesTheColourAndTheLipstick()
    {
        using Session game = Home();
        // The colour a lips option paints is taken from pixel (0, 0) of its texture.
        Color chosen = Resources.Load<Texture2D>("2D/lips/2").GetPixel(0, 0);

        // The drag presses at the lipstick's place, moves to (360, 460) and releases there,
        // applying the colour chosen by option 1.
        game.Run("click lipstick_cover", "click 1", "drag lipstick_item 360 460");
        Assert.Equal("2D/lips/2", SpriteName("lipstick_item"));
        Assert.Equal(chosen, Session.Find("lips_texture").GetComponent<SpriteRenderer>().sprite.texture.GetPixel(40, 20));
    }

    [Fact]
    public void DraggingTheChosenToolPaintsInsideItsRegionOnly()
    {
        using Session game = Home();
        Color colour = Resources.Load<Texture2D>("2D/blushon/1").GetPixel(0, 0);

        game.Run("click blushon_icon_item", "drag tool_blushon 300 600");
        // The blushon region is 70 by 70, so a full stroke gives 4900 visible pixels.
        Assert.Equal(70 * 70, game.Visible("blushon_texture"));
        Assert.Equal(colour, Session.Find("blushon_texture").GetComponent<SpriteRenderer>().sprite.texture.GetPixel(120, 60));
        // After release the tool ends at (100, 260, 0) and not at the drop point.
        Assert.Equal(new Vector3(100, 260, 0), Session.Find("tool_blushon").position);

        game.Run("drag tool_blushon 100 600 300 450");
        // Painting through (100, 600) and (300, 450) adds nothing, because the count can't rise
        // above the region's 4900 pixels.
        Assert.Equal(70 * 70, game.Visible("blushon_texture"));

        game.Run("drag tool_eyeshadow 300 850");
        // tool_eyeshadow was not picked from the bar, so dragging it leaves its layer with no
        // visible pixel.
        Assert.Equal(0, game.Visible("eyeshadow_texture"));
    }

    [Fact]
    public void PaintLandsAtTheTouchedHeightWhenTheScreenScalesUnevenly()
    {
        // With width 720 and height 640, Utils scales x by 1 but y by 0.5, so the touch's height
        // has to be mapped back to design units.
        Screen.height = 640;
        try
        {
            using Session game = Home();
            Color colour = Resources.Load<Texture2D>("2D/blushon/1").GetPixel(0, 0);

            // a first frame lets the buttons place themselves for this screen
            game.Run("show", "click blushon_icon_item", "drag tool_blushon 300 310");
            Assert.Equal(colour, Session.Find("blushon_texture").GetComponent<SpriteRenderer>().sprite.texture.GetPixel(120, 90));
        }
        finally
        {
            // Screen is static, so the height is restored even when an assert fails.
            Screen.height = 1280;
        }
    }

    [Fact]
    public void PhotoIsSavedAndTheButtonsComeBack()
    {
        using Session game = Home();

        string printed = game.Run("click camera_item");
        Assert.Contains("sound camera", printed);
        Assert.Contains("AdMob: interstitial shown", printed);
        Assert.Contains("CaptureAndSave: screenshot saved to the album", printed);
        // Before the capture is reported, the hidden buttons and the items bar are found again.
        foreach (string name in new[] { "btn_settings", "btn_sound", "btn_home", "btn_reset", "btn_next", "btn_prev", "ItemsBar" })
            Assert.NotNull(GameObject.Find(name));
        // The popups show with x scale 1 and hide with 0.
        Assert.Equal(1, Session.Find("screenshot_captured_popup").localScale.x);

        game.Run("click btn_captured_ok");
        Assert.Equal(0, Session.Find("screenshot_captured_popup").localScale.x);
    }

    [Fact]
    public void PhotoShowsNoInterstitialWhenAdFree()
    {
        using var game = new Session();
        PlayerPrefs.SetInt(Constants.PLAYER_AD_FREE, 1);
        // Saving puts the ad-free value in the prefs file, so the restart below reads it back.
        PlayerPrefs.Save();
        game.Start();
        game.Run("click btn_play");

        string printed = game.Run("click camera_item");
        Assert.Contains("CaptureAndSave", printed);
        Assert.DoesNotContain("interstitial", printed);
    }

    [Fact]
    public void PagesMoveTheItemsAndStopAtTheEnds()
    {
        using Session game = Home();
        Transform items = Session.Find("ItemsBar");

        game.Run("click btn_next");
        // Each page moves the bar 600 to the left, and leaving the first page enables btn_prev.
        Assert.Equal(-600, items.position.x);
        Assert.True(Interactable("btn_prev"));

        game.Run("click btn_next", "click btn_next");
        Assert.Equal(-1200, items.position.x);
        // Three pages give 0, -600 and -1200; at -1200 btn_next is disabled, so the third click
        // does nothing.
        Assert.False(Interactable("btn_next"));

        game.Run("click btn_prev", "click btn_prev");
        Assert.Equal(0, items.position.x);
        Assert.False(Interactable("btn_prev"));
        // Back at 0, btn_prev is disabled and btn_next enabled again.
        Assert.True(Interactable("btn_next"));
    }

    [Fact]
    public void SettingsSlideTheSoundAndHomeButtonsOutAndBack()
    {
        using Session game = Home();

        game.Run("click btn_settings");
        // From y 1220, the first click moves btn_sound down 117 and btn_home down 235; a second
        // click puts both back.
        Assert.Equal(1220 - 117, Session.Find("btn_sound").position.y);
        Assert.Equal(1220 - 235, Session.Find("btn_home").position.y);

        game.Run("click btn_settings");
        Assert.Equal(1220, Session.Find("btn_sound").position.y);
        Assert.Equal(1220, Session.Find("btn_home").position.y);
    }

    [Fact]
    public void SoundToggleSavesTheChoiceAndStopsOrPlaysTheMusic()
    {
        using Session game = Home();
        AudioSource music = Session.Find("music").GetComponent<AudioSource>();

        game.Run("click btn_sound");
        // The file is read without PlayerPrefs.Save here, so the toggle itself must save the
        // choice.
        Assert.Contains("player_pref_sound=0", File.ReadAllLines(game.prefsPath));
        Assert.False(music.isPlaying);

        game.Run("click btn_sound");
        Assert.Contains("player_pref_sound=1", File.ReadAllLines(game.prefsPath));
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void ResetPopupReloadsTheSceneOrCloses()
    {
        using Session game = Home();
        // Painting first lets the reload be seen below as an empty layer again.
        game.Run("click blushon_icon_item", "drag tool_blushon 300 600");

        game.Run("click btn_reset");
        Assert.Equal(1, Session.Find("reset_confirmation_popup").localScale.x);
        game.Run("click btn_reset_cancel");
        Assert.Equal(0, Session.Find("reset_confirmation_popup").localScale.x);
        game.Run("click btn_reset", "key Escape");
        Assert.Equal(0, Session.Find("reset_confirmation_popup").localScale.x);
        // Escape only closes the popup, and the scene stays at level 1.
        Assert.Equal(1, Application.loadedLevel);

        game.Run("click btn_reset", "click btn_reset_confirm");
        Assert.Equal(1, Application.loadedLevel);
        // Level 1 is loaded again, so the level number stays the same; only the cleared paint
        // shows that the scene was rebuilt.
        Assert.Equal(0, game.Visible("blushon_texture"));
    }

    [Fact]
    public void HomeAndBackGoToTheMenu()
    {
        using Session game = Home();

        game.Run("click btn_home");
        Assert.Equal(0, Application.loadedLevel);

        // Escape on the makeup scene goes back to the menu just as btn_home does.
        game.Run("click btn_play", "key Escape");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void MakeupLayersStartTransparent()
    {
        using Session game = Home();

        // Each of the five paint layers starts with no pixel whose alpha is above 0.
        foreach (string layer in new[] { "eyeshadow_texture", "eyelash_texture", "blushon_texture", "lips_texture", "eyeliner_texture" })
            Assert.Equal(0, game.Visible(layer));
    }
}
