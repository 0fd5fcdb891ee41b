/*
 * Drives a face makeup screen with two kinds of items. For items such as hair, eyes or earrings,
 * picking an option swaps a whole sprite. For blush, eyeshadow, liner, lashes and lips, the user
 * paints by copying pixels from a chosen source texture into editable copies under the finger.
 * Start caches renderers, clones the default textures, builds scaled hit rectangles and wires the
 * named scene buttons. Each feature button writes the shared ApplicationCommon.SelectedMakeupItem,
 * rebuilds the option bar from MakeupItemsList and slides the bar open; an option click then
 * routes on that same selection and closes the bar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One inspector entry for a selectable feature. LoadMakeupItemOptions uses the first entry whose
/// ItemType matches the current selection, shows option_sprites[0] to option_sprites[options_count
/// - 1] as buttons, and builds resource paths "2D/&lt;item_name&gt;/&lt;n&gt;" with n starting at
/// 1, so options_count must not exceed option_sprites.Length.
/// </summary>
[System.Serializable]
public class MakeupItemOptions {

    public MAKEUP_ITEMS             ItemType;                   // Item Type to Be loaded
    public string                   item_name;                  // Folder name to be loaded from Resources
    public int                      options_count;              // How many Object we want to show
    public Sprite[]                 option_sprites;             // options item for the makeup types;

}

/// <summary>
/// Start must run before any button click or HandleMakeupControl call, since both use the
/// renderers, texture copies and scaled rects set there.
/// </summary>
public class MainControllerHandler : MonoBehaviour {

    [Header("CharacterAppearenceOptions")]
    public MakeupItemOptions[]      MakeupItemsList;

    /// <summary>
    /// lipstickList is read at option_index - 1 when a lips option is clicked, so its order must
    /// match the lips option numbering that starts at 1.
    /// </summary>
    [Header("TextureItems")]
    // Also is the Full scale only for texture
    public Sprite[]                 lipstickList;

    public GameObject               eyeshadow_texture;
    public GameObject               eyelash_texture;
    public GameObject               blushon_texture;
    public GameObject               lips_texture;
    public GameObject               eyeliner_texture;

    /// <summary>
    /// Defaults are never painted directly: Start clones each one with Instantiate and all painting
    /// goes to the clones, so the asset textures stay unchanged.
    /// </summary>
    public Texture                  default_eyeshadow;
    public Texture                  default_eyelash;
    public Texture                  default_lips;
    public Texture                  default_blushon;
    public Texture                  default_eyeliner;

    public Texture                  temp_updated_bluson;

    private SpriteRenderer          faceSpriteRederer;
    private SpriteRenderer          eyeShadowSpriteRederer;
    private SpriteRenderer          eyeLashSpriteRederer;
    private SpriteRenderer          blushonSpriteRederer;
    private SpriteRenderer          lipsSpriteRederer;
    private SpriteRenderer          eyeLinerSpriteRederer;

    /// <summary>
    /// Runtime clones of the defaults; the sprites built in Start wrap these, and
    /// HandleTextureRender reads them back through sprite.texture.
    /// </summary>
    private Texture2D               blushonTexture;
    private Texture2D               eyeshadowTexture;
    private Texture2D               eyelashTexture;
    private Texture2D               eyelinerTexture;
    private Texture2D               lipsTexture;

    /// <summary>
    /// Texture-space regions: width and height size each sprite in Start, and y is subtracted from
    /// the touch y when painting, while the horizontal offset used when painting comes from the
    /// xCorrect arguments in HandleMakeupControl.
    /// </summary>
    public Rect                     blushonRect;
    public Rect                     eyeShadowRect;
    public Rect                     eyeLashRect;
    public Rect                     lipsRect;
    public Rect                     linerRect;

    /// <summary>
    /// The same rects converted with Utils.getX and Utils.getY in Start, used only to hit-test
    /// incoming touch coordinates.
    /// </summary>
    private Rect                    blushonRectScaled;
    private Rect                    eyeShadowRectScaled;
    private Rect                    eyeLashRectScaled;
    private Rect                    lipsRectScaled;
    private Rect                    linerRectScaled;

    /// <summary>
    /// Brush source for painted items: UpdateTexturePixels copies its pixels at identical
    /// coordinates into the target, so a stroke reproduces whatever this texture holds at that
    /// spot; it must be readable for GetPixel.
    /// </summary>
    private Texture2D               SelectedTexture;

    [Header("OptionsBar")]
    public Transform                _optionsCanvas;
    public Transform                _optionsItem;

    public GameObject               OptionsBar;

    // Actual GameObjects    
    public GameObject               face;
    public GameObject               eyebrow;
    public GameObject               eyes;
    public GameObject               earing;
    public GameObject               hair;
    public GameObject               tattoo;
    public GameObject               crown;

    private SpriteRenderer          eyebrowSpriteRenderer;
    private SpriteRenderer          eyeSpriteRenderer;
    private SpriteRenderer          earingSpriteRenderer;
    private SpriteRenderer          hairSpriteRenderer;
    private SpriteRenderer          tattooSpriteRenderer;
    private SpriteRenderer          crownSpriteRenderer;

    // Items Bar
    public GameObject               ItemsBar;

    // Bottom Navigation
    private bottom_navigation       bottomNavigation;

    /// <summary>
    /// IsNavOpen records whether OptionsBar is slid in; right_nav_margin is the slide distance,
    /// given unscaled and converted once in Start.
    /// </summary>
    private bool                    IsNavOpen;
    private float                   right_nav_margin = 125f;

    /// <summary>
    /// Its sprite is replaced from lipstickList whenever a lips option is clicked.
    /// </summary>
    public GameObject               lipstick_item;

    // Sound Manager
    private SoundManager            soundManager;

    // Screenshot
    private CaptureAndSave          snapShot;

    /// <summary>
    /// Scaled from 0 to 1 after a capture and back to 0 by the OK button.
    /// </summary>
    public GameObject               screenshot_captured_popup;
    private MakeupItemOptions       selectedMakeupOption;

    // runtime vars
    private int update;

    // Use this for initialization
    void Start () {

        snapShot = FindObjectOfType<CaptureAndSave>();

        // Converted before the bar can move, so opening and closing always use the same distance.
        right_nav_margin = Utils.getX(right_nav_margin);

        soundManager = GameObject.Find("SoundController").GetComponent<SoundManager>();

        // IsNavOpen starts false, so this call moves nothing; the bar is treated as starting
        // closed.
        AnimateSideBar(false);

        eyeShadowSpriteRederer  = eyeshadow_texture.GetComponent<SpriteRenderer>();
        eyeLashSpriteRederer    = eyelash_texture.GetComponent<SpriteRenderer>();
        blushonSpriteRederer    = blushon_texture.GetComponent<SpriteRenderer>();
        lipsSpriteRederer       = lips_texture.GetComponent<SpriteRenderer>();
        eyeLinerSpriteRederer   = eyeliner_texture.GetComponent<SpriteRenderer>();
        faceSpriteRederer       = face.GetComponent<SpriteRenderer>();
        eyebrowSpriteRenderer   = eyebrow.GetComponent<SpriteRenderer>();
        eyeSpriteRenderer       = eyes.GetComponent<SpriteRenderer>();
        earingSpriteRenderer    = earing.GetComponent<SpriteRenderer>();
        hairSpriteRenderer      = hair.GetComponent<SpriteRenderer>();
        tattooSpriteRenderer    = tattoo.GetComponent<SpriteRenderer>();
        crownSpriteRenderer     = crown.GetComponent<SpriteRenderer>();

        // Instantiate makes a separate copy of each texture so painting alters only the copy; the
        // cast requires each default to be a Texture2D.
        blushonTexture           = (Texture2D)Instantiate(default_blushon);
        eyeshadowTexture         = (Texture2D)Instantiate(default_eyeshadow);
        eyelinerTexture          = (Texture2D)Instantiate(default_eyeliner);
        eyelashTexture           = (Texture2D)Instantiate(default_eyelash);
        lipsTexture              = (Texture2D)Instantiate(default_lips);

        // Each sprite spans from the texture origin to the rect's width and height with a centered
        // pivot; UpdateTexturePixels later rebuilds sprites with this same rect.
        blushonSpriteRederer.sprite   = Sprite.Create(blushonTexture, new Rect(0, 0, blushonRect.width, blushonRect.height), new Vector2(0.5f, 0.5f));
        eyeShadowSpriteRederer.sprite = Sprite.Create(eyeshadowTexture, new Rect(0, 0, eyeShadowRect.width, eyeShadowRect.height), new Vector2(0.5f, 0.5f));
        eyeLashSpriteRederer.sprite   = Sprite.Create(eyelashTexture, new Rect(0, 0, eyeLashRect.width, eyeLashRect.height), new Vector2(0.5f, 0.5f));
        lipsSpriteRederer.sprite      = Sprite.Create(lipsTexture, new Rect(0, 0, lipsRect.width, lipsRect.height), new Vector2(0.5f, 0.5f));
        eyeLinerSpriteRederer.sprite  = Sprite.Create(eyelinerTexture, new Rect(0, 0, linerRect.width, linerRect.height), new Vector2(0.5f, 0.5f));

        // Horizontal position and width pass through Utils.getX and vertical ones through
        // Utils.getY, putting the rects in the same space as the touch coordinates.
        blushonRectScaled   = new Rect(Utils.getX(blushonRect.x), Utils.getY(blushonRect.y), Utils.getX(blushonRect.width), Utils.getY(blushonRect.height));
        eyeShadowRectScaled = new Rect(Utils.getX(eyeShadowRect.x), Utils.getY(eyeShadowRect.y), Utils.getX(eyeShadowRect.width), Utils.getY(eyeShadowRect.height));
        lipsRectScaled      = new Rect(Utils.getX(lipsRect.x), Utils.getY(lipsRect.y), Utils.getX(lipsRect.width), Utils.getY(lipsRect.height));
        eyeLashRectScaled   = new Rect(Utils.getX(eyeLashRect.x), Utils.getY(eyeLashRect.y), Utils.getX(eyeLashRect.width), Utils.getY(eyeLashRect.height));
        linerRectScaled     = new Rect(Utils.getX(linerRect.x), Utils.getY(linerRect.y), Utils.getX(linerRect.width), Utils.getY(linerRect.height));

        // Show InterestialAd
        ShowInterstitialAd();

        // Wire Items Events
        WireItemsEvents();

        // Builds the bar for whatever selection ApplicationCommon holds at startup; if no entry
        // matches, the bar is left empty.
        LoadMakeupItemOptions();

        // Looked up after WireItemsEvents, but the camera listener only reads it at click time,
        // when it is already set.
        bottomNavigation = GameObject.Find("BottomNavigation").GetComponent<bottom_navigation>();

        // PlayBackgroundMusic skips a track that is already playing, so this does not restart
        // music SoundManager.Start may have begun.
        soundManager.PlayBackgroundMusic();
    }

    // Wire Items events to actual handler
    private void WireItemsEvents()
    {
        // Eyes Event
        GameObject.Find("eye_lense_item").GetComponent<button_click>().TouchDown_Click_Event += (GameObject obj) => {

            // Rebuilding only on change keeps the current bar when the same button is tapped
            // again; a repeat tap still clicks and opens the bar.
            if(ApplicationCommon.SelectedMakeupItem != MAKEUP_ITEMS.EYE)
            {
                ApplicationCommon.SelectedMakeupItem = MAKEUP_ITEMS.EYE;
                LoadMakeupItemOptions();
            }

            soundManager.PlayClickSound();
            AnimateSideBar(true);
        };

        //Hair Events
        GameObject.Find("hairs_item").GetComponent<button_click>().TouchDown_Click_Event += (GameObject obj) => {

            if(ApplicationCommon.SelectedMakeupItem != MAKEUP_ITEMS.HAIR)
            {
                ApplicationCommon.SelectedMakeupItem = MAKEUP_ITEMS.HAIR;
                LoadMakeupItemOptions();
            }

            soundManager.PlayClickSound();
            AnimateSideBar(true);
        };

        // Eye Brow Event
        GameObject.Find("eyebrows_item").GetComponent<button_click>().TouchDown_Click_Event += (GameObject obj) => {

            if(ApplicationCommon.SelectedMakeupItem != MAKEUP_ITEMS.EYEBROW)
            {
                ApplicationCommon.SelectedMakeupItem = MAKEUP_ITEMS.EYEBROW;
                LoadMakeupItemOptions();
                SelectedTexture = Resources.Load<Texture2D>("2D/eyebrows/1");
            }

            soundManager.PlayClickSound();
            AnimateSideBar(true);
        };

        // Liner Event
        GameObject.Find("liner_black").GetComponent<button_click>().TouchDown_Click_Event += (GameObject obj) => {

            if(ApplicationCommon.SelectedMakeupItem != MAKEUP_ITEMS.EYELINER)
            {
                // Set Selected Make Item
                ApplicationCommon.SelectedMakeupItem = MAKEUP_ITEMS.EYELINER;
                LoadMakeupItemOptions();
                // Painted items preload option 1 as the brush source, so strokes work before any
                // option is tapped.
                SelectedTexture = Resources.Load<Texture2D>("2D/liner/1");
            }

            soundManager.PlayClickSound();
            AnimateSideBar(true);
        };

        // Shadow Event
        GameObject.Find("eyeshadow_item").GetComponent<button_click>().TouchDown_Click_Event += (GameObject obj) => {

            // Set Selected Make Item
            ApplicationCommon.SelectedMakeupItem = MAKEUP_ITEMS.EYESHADOW;
            // Unlike the other buttons, this one has no change check, so every tap rebuilds the
            // bar and resets the brush source to option 1.
            LoadMakeupItemOptions();
            SelectedTexture = Resources.Load<Texture2D>("2D/eyeshadow/1");

            soundManager.PlayClickSound();
            AnimateSideBar(true);
        };

        // Mascara Event
        GameObject.Find("mascara_black").GetComponent<button_click>().TouchDown_Click_Event += (GameObject obj) => {

            if(ApplicationCommon.SelectedMakeupItem != MAKEUP_ITEMS.EYELASH)
            {
                // Set Selected Make Item
                ApplicationCommon.SelectedMakeupItem = MAKEUP_ITEMS.EYELASH;
                LoadMakeupItemOptions();
                SelectedTexture = Resources.Load<Texture2D>("2D/eyelashes/1");
            }

            soundManager.PlayClickSound();
            AnimateSideBar(true);
        };

        // Blushon Event
        GameObject.Find("blushon_icon_item").GetComponent<button_click>().TouchDown_Click_Event += (GameObject obj) => {

            if(ApplicationCommon.SelectedMakeupItem != MAKEUP_ITEMS.BLUSHON)
            {
                // Set Selected Make Item
                ApplicationCommon.SelectedMakeupItem = MAKEUP_ITEMS.BLUSHON;
                LoadMakeupItemOptions();
                SelectedTexture = Resources.Load<Texture2D>("2D/blushon/1");
            }

            soundManager.PlayClickSound();
            AnimateSideBar(true);
        };

        // Lips Event
        GameObject.Find("lipstick_cover").GetComponent<button_click>().TouchDown_Click_Event += (GameObject obj) => {

            if(ApplicationCommon.SelectedMakeupItem != MAKEUP_ITEMS.LIPS)
            {
                // Set Selected Make Item
                ApplicationCommon.SelectedMakeupItem = MAKEUP_ITEMS.LIPS;
                LoadMakeupItemOptions();
                SelectedTexture = Resources.Load<Texture2D>("2D/lips/1");
            }

            soundManager.PlayClickSound();
            AnimateSideBar(true);
        };

        // Earing Event
        GameObject.Find("earrings_item").GetComponent<button_click>().TouchDown_Click_Event += (GameObject obj) => {

            if(ApplicationCommon.SelectedMakeupItem != MAKEUP_ITEMS.EARRING)
            {
                ApplicationCommon.SelectedMakeupItem = MAKEUP_ITEMS.EARRING;
                LoadMakeupItemOptions();
            }

            soundManager.PlayClickSound();
            AnimateSideBar(true);
        };

        // Crown Item Event
        GameObject.Find("crown_item").GetComponent<button_click>().TouchDown_Click_Event += (GameObject obj) => {

            if(ApplicationCommon.SelectedMakeupItem != MAKEUP_ITEMS.CROWN)
            {
                ApplicationCommon.SelectedMakeupItem = MAKEUP_ITEMS.CROWN;
                LoadMakeupItemOptions();
            }

            soundManager.PlayClickSound();
            AnimateSideBar(true);
        };

        // Tattoo Event
        GameObject.Find("tattoo_item").GetComponent<button_click>().TouchDown_Click_Event += (GameObject obj) => {

            if(ApplicationCommon.SelectedMakeupItem != MAKEUP_ITEMS.TATTOOS)
            {
                ApplicationCommon.SelectedMakeupItem = MAKEUP_ITEMS.TATTOOS;
                LoadMakeupItemOptions();
            }

            soundManager.PlayClickSound();
            AnimateSideBar(true);
        };

        // CharacterEvents
        GameObject.Find("face_item").GetComponent<button_click>().TouchDown_Click_Event += (GameObject obj) => {

            if (ApplicationCommon.SelectedMakeupItem != MAKEUP_ITEMS.FACES)
            {
                ApplicationCommon.SelectedMakeupItem = MAKEUP_ITEMS.FACES;
                LoadMakeupItemOptions();
            }

            soundManager.PlayClickSound();
            AnimateSideBar(true);
        };

        // Camera Event
        GameObject.Find("camera_item").GetComponent<button_click>().TouchDown_Click_Event += (GameObject obj) => {

            // Hide other UI buttons
            GetComponent<ui_handler>().HideUIButtons();

            // UI is hidden here, before the capture coroutine starts, so it can be restored after
            // the shot.
            soundManager.PlayCamersSound();
            ItemsBar.SetActive(false);
            bottomNavigation.HideUIButtons();

            ShowInterstitialAd();

            // Runs as a coroutine so the waits around the capture do not block the frame.
            StartCoroutine(TakeScreenshot());
        };

        // Shrinks the saved-screenshot popup back to zero scale over one second.
        GameObject.Find("btn_captured_ok").GetComponent<Button>().onClick.AddListener(() => {
            iTween.ScaleTo(screenshot_captured_popup, new Vector3(0, 0, 0), 1.0f);
        });
    }

    private IEnumerator TakeScreenshot()
    {
        // Lets frames render with the UI hidden before the capture is taken.
        yield return new WaitForSeconds(0.2f);

        // Take screenshot
        snapShot.CaptureAndSaveToAlbum();

        // Second pause after saving before the UI and items bar come back.
        yield return new WaitForSeconds(0.2f);

        // Show other UI buttons
        GetComponent<ui_handler>().ShowUIButtons();
        bottomNavigation.ShowUIButtons();
        ItemsBar.SetActive(true);

        ShowInterstitialAd();

        // Show Captured Screenshot Saved
        iTween.ScaleTo(screenshot_captured_popup, new Vector3(1, 1, 1), 1.0f);
    }

    // Rebuild the option bar for the selected makeup item
    private void LoadMakeupItemOptions()
    {
        // Destroy Older Ones
        foreach(Transform child in _optionsCanvas)
        {
            // Destroy is deferred to the end of the frame, so removing children while enumerating
            // the transform does not disturb the loop; the old buttons still exist beside the new
            // ones for the rest of this frame.
            Destroy(child.gameObject);
        }

        MakeupItemOptions selectedOptions = null;

        // The first matching entry wins; later entries with the same ItemType are ignored.
        foreach(MakeupItemOptions item in MakeupItemsList)
        {
            if(item.ItemType == ApplicationCommon.SelectedMakeupItem)
            {
                selectedOptions = item;
                break;
            }
        }

        // The old buttons are already scheduled for removal, so with no matching entry the bar
        // ends up empty.
        if (selectedOptions == null) return;

        int optionStepY = -100;
        int optionPosY = -40, optionPosX = 0;

        // Content height changes by 100 units per option relative to six. With 10 options offsetY
        // is 400 and offsetMin.y becomes -400, extending the area 400 below its anchors. With 4
        // options offsetY is -200 and offsetMin.y becomes 200, raising the bottom by 200.
        float offsetY = (selectedOptions.options_count * 100) - 600;

        _optionsCanvas.GetComponent<RectTransform>().offsetMax = new Vector2(0f, 0f);
        _optionsCanvas.GetComponent<RectTransform>().offsetMin = new Vector2(20f, -offsetY);

        for(int i = 0; i < selectedOptions.options_count; i++) {
            Transform imgContainer = Instantiate(_optionsItem);
            // Set while unparented, this equals the local position; SetParent with
            // worldPositionStays false keeps it, so the buttons sit at y -40, -140, -240 and so
            // on, 100 apart inside the canvas.
            imgContainer.position = new Vector3(optionPosX, optionPosY, 0);
            imgContainer.localScale = new Vector3(1, 1, 1);
            // Named by the 0-based index.
            imgContainer.name = i.ToString();

            imgContainer.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 1.0f);
            imgContainer.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 1.0f);
            imgContainer.GetComponent<RectTransform>().sizeDelta = new Vector2(80f, 80f);

            imgContainer.SetParent(_optionsCanvas, false);

            // Fetch and set Sprite
            imgContainer.GetComponent<Image>().sprite = selectedOptions.option_sprites[i];

            // The index passed is i + 1 because resource files are numbered from 1: the third
            // button (i = 2) loads "2D/<item_name>/3".
            RegisterImageButton(imgContainer.GetComponent<Button>(),
                                selectedOptions.item_name,
                                i+1);

            optionPosY += optionStepY;
        }
    }

    private void RegisterImageButton(Button imgButton, string makeup_type, int index)
    {
        // The listener captures this method's parameters, so each button keeps its own type and
        // index instead of sharing the loop counter.
        imgButton.onClick.AddListener(delegate ()
        {
            soundManager.PlayAddingSound();
            HandleImageClickedEvent(makeup_type, index);
           
        });
    }

    /// <summary>
    /// Routing uses the current global selection rather than anything stored on the button, and the
    /// bar closes after every click, even for a selection with no branch here.
    /// </summary>
    private void HandleImageClickedEvent(string makeup_type, int option_index)
    {
        if(ApplicationCommon.SelectedMakeupItem == MAKEUP_ITEMS.FACES)
        {
            HandleFaceMakeupEvent(makeup_type, option_index);
        }
        else if(ApplicationCommon.SelectedMakeupItem == MAKEUP_ITEMS.EYE)
        {
            HandleEyeMakeupEvent(makeup_type, option_index);
        }
        else if(ApplicationCommon.SelectedMakeupItem == MAKEUP_ITEMS.HAIR)
        {
            HandleHairMakeupEvent(makeup_type, option_index);
        }
        else if(ApplicationCommon.SelectedMakeupItem == MAKEUP_ITEMS.EARRING)
        {
            HandleEaringMakeupEvent(makeup_type, option_index);
        }
        else if (ApplicationCommon.SelectedMakeupItem == MAKEUP_ITEMS.EYEBROW)
        {
            HandleEyebrowMakeupEvent(makeup_type, option_index);
        }
        else if(ApplicationCommon.SelectedMakeupItem == MAKEUP_ITEMS.CROWN)
        {
            HandleCrownMakeupEvent(makeup_type, option_index);
        }
        else if(ApplicationCommon.SelectedMakeupItem == MAKEUP_ITEMS.TATTOOS)
        {
            HandleTattooMakeupEvent(makeup_type, option_index);
        }
        else if(ApplicationCommon.SelectedMakeupItem == MAKEUP_ITEMS.BLUSHON ||
                ApplicationCommon.SelectedMakeupItem == MAKEUP_ITEMS.EYESHADOW ||
                ApplicationCommon.SelectedMakeupItem == MAKEUP_ITEMS.EYELINER ||
                ApplicationCommon.SelectedMakeupItem == MAKEUP_ITEMS.LIPS ||
                ApplicationCommon.SelectedMakeupItem == MAKEUP_ITEMS.EYELASH)
        {
            HandleMaskedMakeupEvent(makeup_type, option_index);
        }

        // for any of the event handling also should animate side bar out
        AnimateSideBar(false);
    }

    private void HandleFaceMakeupEvent(string makeup_type, int option_index)
    {
        // Loads "2D/<makeup_type>/<index>"; Resources.Load returns null when no such sprite
        // exists, which leaves the renderer without a sprite.
        faceSpriteRederer.sprite = Resources.Load<Sprite>("2D" + "/" + makeup_type + "/" + option_index.ToString());
    }

    private void HandleEyeMakeupEvent(string makeup_type, int option_index)
    {
        eyeSpriteRenderer.sprite = Resources.Load<Sprite>("2D" + "/" + makeup_type + "/" + option_index.ToString());
    }

    private void HandleHairMakeupEvent(string makeup_type, int option_index)
    {
        hairSpriteRenderer.sprite = Resources.Load<Sprite>("2D" + "/" + makeup_type + "/" + option_index.ToString());
    }

    private void HandleEaringMakeupEvent(string makeup_type, int option_index)
    {
        earingSpriteRenderer.sprite = Resources.Load<Sprite>("2D" + "/" + makeup_type + "/" + option_index.ToString());
    }

    private void HandleEyebrowMakeupEvent(string makeup_type, int option_index)
    {
        eyebrowSpriteRenderer.sprite = Resources.Load<Sprite>("2D" + "/" + makeup_type + "/" + option_index.ToString());

    }

    private void HandleCrownMakeupEvent(string makeup_type, int option_index)
    {
        crownSpriteRenderer.sprite = Resources.Load<Sprite>("2D" + "/" + makeup_type + "/" + option_index.ToString());
    }

    private void HandleTattooMakeupEvent(string makeup_type, int option_index)
    {
        tattooSpriteRenderer.sprite = Resources.Load<Sprite>("2D" + "/" + makeup_type + "/" + option_index.ToString());
    }

    private void HandleMaskedMakeupEvent(string makeup_type, int option_index)
    {
        // For painted items a click only swaps the brush source; nothing changes on the face until
        // HandleMakeupControl receives touches.
        SelectedTexture = Resources.Load<Texture2D>("2D" + "/" + makeup_type + "/" + option_index.ToString());

        // Compares the folder name, not the enum, so this depends on the lips entry's item_name
        // being exactly "lips".
        if(makeup_type == "lips")
        {
            // Converts the 1-based option index to a 0-based array index.
            lipstick_item.GetComponent<SpriteRenderer>().sprite = lipstickList[option_index-1];
        }
    }

    // Makeup the character properly via touch control
    public void HandleMakeupControl(float x, float y)
    {

        // Each painted item has its own target texture, rects, brush half-size (margin) and
        // horizontal offset (xCorrect), and touches during any other selection do nothing; the
        // casts truncate fractional coordinates toward zero.
        if(ApplicationCommon.SelectedMakeupItem == MAKEUP_ITEMS.BLUSHON)
        {
            HandleTextureRender((int)x, (int)y, blushonSpriteRederer, blushonTexture, blushonRect, blushonRectScaled, 35, 180);
        }else if(ApplicationCommon.SelectedMakeupItem == MAKEUP_ITEMS.EYESHADOW)
        {
            HandleTextureRender((int)x, (int)y, eyeShadowSpriteRederer, eyeshadowTexture, eyeShadowRect, eyeShadowRectScaled, 25, 150);
        }else if(ApplicationCommon.SelectedMakeupItem == MAKEUP_ITEMS.LIPS)
        {
            HandleTextureRender((int)x, (int)y, lipsSpriteRederer, lipsTexture, lipsRect, lipsRectScaled, 25, 320);
        }else if(ApplicationCommon.SelectedMakeupItem == MAKEUP_ITEMS.EYELASH)
        {
            HandleTextureRender((int)x, (int)y, eyeLashSpriteRederer, eyelashTexture, eyeLashRect, eyeLashRectScaled, 25, 25);
        }else if(ApplicationCommon.SelectedMakeupItem == MAKEUP_ITEMS.EYELINER)
        {
            HandleTextureRender((int)x, (int)y, eyeLinerSpriteRederer, eyelinerTexture, linerRect, linerRectScaled, 25, 25);
        }

    }

    private void HandleTextureRender(int x, int y, SpriteRenderer targetSpriteRenderer, Texture2D targetTexture, Rect textureRect, Rect textureScaledRect ,int margin, int xCorrect)
    {
        // The test is inclusive on all edges, so only touches over the painted region's scaled
        // rect change pixels.
        if(x >= textureScaledRect.x && x <= textureScaledRect.x + textureScaledRect.width &&
           y >= textureScaledRect.y && y <= textureScaledRect.y + textureScaledRect.height)
        {
            // Reads the texture from the renderer's current sprite; UpdateTexturePixels builds
            // each new sprite from that same texture, so this remains the clone made in Start.
            targetTexture = targetSpriteRenderer.sprite.texture;
            // Example for blushon: an inverse-scaled touch at (300, 500) with blushonRect.y 400
            // gives texX 300 - 180 = 120 and texY 100, and with margin 35 the square from (85, 65)
            // to (154, 134) is copied.
            int texX = (int)Utils.getXInverseScaled(x);
            int texY = (int)Utils.getYInverseScaled(y);
            texX -= xCorrect;
            texY -= (int)textureRect.y;
            UpdateTexturePixels(texX, texY, targetSpriteRenderer, targetTexture, margin);
        }

    }

    /// <summary>
    /// Copies a square of side 2 * margin from SelectedTexture into the target at identical
    /// coordinates. Clamping only the low edges shifts the square rather than shrinking it: x 10
    /// with margin 25 covers 0 to 49 instead of -15 to 34.
    /// </summary>
    private void UpdateTexturePixels(int x, int y, SpriteRenderer targetSpriteRenderer, Texture2D targetTexture, int margin)
    {
        int fromX = x - margin < 0 ? 0 : x - margin;
        int fromY = y - margin < 0 ? 0 : y - margin;

        int count = margin * 2;

        for(int i = fromX; i < fromX + count; i++)
        {
            for(int k = fromY; k < fromY + count; k++)
            {
                Color pixelColor = SelectedTexture.GetPixel(i, k);
                targetTexture.SetPixel(i, k, pixelColor);
            }
        }

        // A single Apply after the loop uploads every changed pixel at once; the SetPixel changes
        // are not shown until Apply runs.
        targetTexture.Apply();
        // The new sprite reuses the old sprite's rect, so its size and centered pivot stay as set
        // in Start.
        targetSpriteRenderer.sprite = Sprite.Create(targetTexture, targetSpriteRenderer.sprite.rect, new Vector2(0.5f, 0.5f));
    }

    private void AnimateSideBar(bool isOpen)
    {
        // The IsNavOpen check turns repeated opens or closes into no-ops; MoveBy is relative, so
        // each unguarded extra call would shift the bar a further margin.
        if(isOpen && !IsNavOpen)
        {
            IsNavOpen = true;
            // Opening slides left by the margin and closing slides right by the same amount, each
            // over one second.
            iTween.MoveBy(OptionsBar, new Vector3(-right_nav_margin, 0, 0), 1f);            
        }
        else if(!isOpen && IsNavOpen)
        {
            IsNavOpen = false;
            iTween.MoveBy(OptionsBar, new Vector3(+right_nav_margin, 0, 0), 1f);
        }
    }

    private void ShowInterstitialAd()
    {
        // Ads show only when ad_free is 0; any other value skips them.
        if (ApplicationCommon.ad_free == 0)
            AdMob.showInterstitial();
    }
}
