/*
 * Runs the main menu scene. On start it finds the sound manager and store components, seeds
 * default preferences and copies them into shared static fields, and wires the menu buttons. It
 * then either starts ads or disables the ad-free button, depending on the stored ad-free flag. The
 * rate buttons and the Escape handler share the isPopupOpen flag, so Escape closes the rate popup
 * before it quits the app.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainController : MonoBehaviour
{
    /// <summary>
    /// Tracks whether the rate popup is scaled open; the rate button, its confirm and cancel
    /// buttons and the Escape key all read or reset it.
    /// </summary>
    bool isPopupOpen;
    public GameObject rateus_confirmation_popup;

    Button btnAdfree;

    StoreScript storeScript;
    SoundManager soundManager;

    // Use this for initialization
    void Start()
    {
        soundManager = GameObject.Find("SoundController").GetComponent<SoundManager>();
        storeScript = this.GetComponent<StoreScript>();
        Fader.SetupAsStripesFader(10);

        LoadGameValues();

        //UI elements
        btnAdfree = GameObject.Find("btn_adfree").GetComponent<Button>();
        // btnAdfree has to be found before this call, because WireUIEvents attaches its click
        // listener to it.
        WireUIEvents();

        // Any successful purchase disables the ad-free button. Only the ad-free product id also
        // stores the flag and stops the banner, so the next start skips ads.
        storeScript.SuccessfullPurchase_Event += delegate (string obj)
        {
            btnAdfree.interactable = false;
            if (obj == AdNetworkID_Android.AD_FREE_INAPP_ID)
            {
                PlayerPrefs.SetInt(Constants.PLAYER_AD_FREE, 1);

                //AdMob Banner
                AdMob.StopAdMob();
                btnAdfree.interactable = false;
            }

        };

        //run ads
        int ad_count = PlayerPrefs.GetInt(Constants.PLAYER_AD_FREE, 0);
        // Zero means no ad-free purchase is stored; LoadGameValues has already written 0 for this
        // key on a first run.
        if (ad_count == 0)
        {
            AdNetwork.loadAdNetwork();  //Load Hyper Adnetwork
            HZInterstitialAd.show("Menu");    //Start Hyper Interstitial ads
            AdMob.StartAdMob();    //Start Admob banner ad
            AdMob.SetLayoutPosition(Gravity.BOTTOM_LEFT | Gravity.CENTER_HORIZONTAL);     //Center at the bottom
        }
        else {
            btnAdfree.interactable = false;
        }


        soundManager.PlayBackgroundMusic();

    }

    private void LoadGameValues() {

        // Defaults are written only when a key is missing, so stored choices survive. A first run
        // stores ad-free 0, sound 1 and index 100, then copies those values into
        // ApplicationCommon.
        if (!PlayerPrefs.HasKey(Constants.PLAYER_AD_FREE))
        {
            PlayerPrefs.SetInt(Constants.PLAYER_AD_FREE, 0);
        }
        if (!PlayerPrefs.HasKey(Constants.PLAYER_PREF_SOUND))
        {
            PlayerPrefs.SetInt(Constants.PLAYER_PREF_SOUND, 1);
        }
        if (!PlayerPrefs.HasKey(Constants.PLAYER_AD_SS_INDEX))
        {
            PlayerPrefs.SetInt(Constants.PLAYER_AD_SS_INDEX, 100);
        }


        ApplicationCommon.ad_free = PlayerPrefs.GetInt(Constants.PLAYER_AD_FREE, 0);
        ApplicationCommon.sound_status = PlayerPrefs.GetInt(Constants.PLAYER_PREF_SOUND, 1);
        ApplicationCommon.ss_count = PlayerPrefs.GetInt(Constants.PLAYER_AD_SS_INDEX, 100);

        PlayerPrefs.Save();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            // With the popup open, Escape shrinks it to zero scale, as the cancel button does,
            // instead of quitting.
            if (isPopupOpen)
            {
                soundManager.PlayClickSound();
                isPopupOpen = false;
                iTween.ScaleTo(rateus_confirmation_popup, new Vector3(0, 0, 0), 0.5f);
            }
            else
            {
                soundManager.PlayClickSound();
                Application.Quit();
            }
        }
    }

    /**
     *  Wire events
     */
    private void WireUIEvents()
    {

        GameObject.Find("btn_play").GetComponent<Button>().onClick.AddListener(() =>
        {
            soundManager.PlayClickSound();
            // Fades in over one second, holds for one second, loads the home scene, then fades out
            // over one second.
            Fader.Instance.FadeIn(1f).Pause(1f).LoadLevel("home_scene").FadeOut(1f);
        });

        btnAdfree.onClick.AddListener(() =>
        {
            soundManager.PlayClickSound();
            storeScript.PurchaseProduct(AdNetworkID_Android.AD_FREE_INAPP_ID);
        });


        GameObject.Find("btn_rate").GetComponent<Button>().onClick.AddListener(() =>
        {
            soundManager.PlayClickSound();
            // Repeat taps while the popup is open are ignored, so the open tween is not restarted.
            if (!isPopupOpen)
            {
                isPopupOpen = true;
                iTween.ScaleTo(rateus_confirmation_popup, new Vector3(1, 1, 1), 0.5f);
            }
        });


        GameObject.Find("btn_rate_confirm").GetComponent<Button>().onClick.AddListener(() =>
        {
            soundManager.PlayClickSound();
            isPopupOpen = false;
            RateHandler();
            iTween.ScaleTo(rateus_confirmation_popup, new Vector3(0, 0, 0), 0.5f);
        });

        GameObject.Find("btn_rate_cancel").GetComponent<Button>().onClick.AddListener(() =>
        {
            soundManager.PlayClickSound();
            isPopupOpen = false;
            iTween.ScaleTo(rateus_confirmation_popup, new Vector3(0, 0, 0), 0.5f);
        });
    }

    /**
     * Opens the store page for rating
     */
    private void RateHandler()
    {
        // The market scheme with the package id opens this app's page in the device's store app.
        Application.OpenURL("market://details?id=" + AdNetworkID_Android.PACKAGE_NAME);
    }
}
