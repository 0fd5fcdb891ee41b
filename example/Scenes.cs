// The game's two scenes, built in code as Unity's player would load them from the scene files:
// the objects, names and inspector values that the game's scripts look up.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    // Starts the game at scene "main" (index 0); "home_scene" is index 1.
    public static void Start(string prefsPath)
    {
        // The list's order gives each scene its index: Engine.Start builds entry 0 and runs one
        // frame, and Application.LoadLevel(int) and loadedLevel use this position, so moving an
        // entry changes which scene an index names.
        Engine.Start(prefsPath, ("main", BuildMain), ("home_scene", BuildHome));
    }

    static void BuildMain()
    {
        // Camera.main is the first active Camera, this one; its z of -10 only shifts the z of
        // WorldToScreenPoint and of rays, and x and y pass through unchanged.
        Make("Main Camera", 360, 640, -10).AddComponent<Camera>();
        Sound();
        GameObject controller = Make("MainController", 0, 0);
        Make("btn_play", 360, 700).AddComponent<Button>();
        Make("btn_adfree", 360, 560).AddComponent<Button>();
        Make("btn_rate", 360, 420).AddComponent<Button>();
        GameObject popup = Popup("rateus_confirmation_popup", "btn_rate_confirm", "btn_rate_cancel");
        // AddComponent calls OnEnable at once, before the popup is assigned; Start runs only in
        // the next Engine.Frame, when this field and every field set below are already in place.
        controller.AddComponent<MainController>().rateus_confirmation_popup = popup;
        controller.AddComponent<StoreScript>();
    }

    static void BuildHome()
    {
        Make("Main Camera", 360, 640, -10).AddComponent<Camera>();
        Sound();
        GameObject controller = Make("MainController", 0, 0);
        MainControllerHandler handler = controller.AddComponent<MainControllerHandler>();
        ui_handler ui = controller.AddComponent<ui_handler>();

        // Bottom navigation: pages of category buttons, five to a page
        bottom_navigation navigation = Make("BottomNavigation", 0, 0).AddComponent<bottom_navigation>();
        // Children are placed with worldPositionStays false, so these coordinates are offsets from
        // BottomNavigation at (0, 0).
        Make("btn_prev", 30, 180, 0, navigation.transform).AddComponent<Button>();
        Make("btn_next", 690, 180, 0, navigation.transform).AddComponent<Button>();
        // ItemsBar is one object held by both the handler and the navigation.
        handler.ItemsBar = navigation.items_panel = Make("ItemsBar", 0, 80, 0, navigation.transform);
        navigation.margin = -600;
        navigation.item_pages = 2;
        string[] categories = { "face_item", "eye_lense_item", "hairs_item", "eyebrows_item", "earrings_item", "crown_item",
            "tattoo_item", "liner_black", "eyeshadow_item", "mascara_black", "blushon_icon_item", "lipstick_cover" };
        // Category i sits at x = 120 + 120 i inside ItemsBar, from 120 (i = 0) to 1440 (i = 11),
        // at world y 80 from ItemsBar's offset; those past x 720 lie off the design screen.
        for (int i = 0; i < categories.Length; i++)
            TouchButton(categories[i], 120 + 120 * i, 0, handler.ItemsBar.transform);
        TouchButton("camera_item", 60, 1220, null);

        // Options bar, off the right edge until a category opens it; the option button prefab is not in the scene
        handler.OptionsBar = Make("OptionsBar", 782, 640);
        // RectObject returns the object's transform, which is the RectTransform, because adding
        // one replaces the plain Transform.
        handler._optionsCanvas = RectObject("options_canvas", handler.OptionsBar.transform);
        GameObject prefabs = Make("prefabs", 0, 0, 0, handler.OptionsBar.transform);
        // With prefabs inactive, option_item is inactive in hierarchy, so Find, Engine.Frame's
        // Start and Update calls, and raycasts all skip it; a copy made by Instantiate starts at
        // the root with option_item's own active flag and so is active.
        prefabs.SetActive(false);
        handler._optionsItem = RectObject("option_item", prefabs.transform);
        handler._optionsItem.gameObject.AddComponent<Image>();
        handler._optionsItem.gameObject.AddComponent<Button>();

        // Settings
        Make("btn_settings", 660, 1220).AddComponent<Button>();
        Make("btn_sound", 660, 1220).AddComponent<Toggle>();
        Make("btn_home", 660, 1220).AddComponent<Button>();
        Make("btn_reset", 540, 1220).AddComponent<Button>();
        ui.reset_confirmation_popup = Popup("reset_confirmation_popup", "btn_reset_confirm", "btn_reset_cancel");
        handler.screenshot_captured_popup = Popup("screenshot_captured_popup", "btn_captured_ok");
        Make("CaptureAndSave", 0, 0).AddComponent<CaptureAndSave>();

        // The character's parts and the options of each category
        handler.face = Part("face", "faces", 640);
        handler.eyebrow = Part("eyebrow", "eyebrows", 900);
        handler.eyes = Part("eyes", "eyes", 800);
        handler.earing = Part("earing", "earrings", 600);
        handler.hair = Part("hair", "hair", 1000);
        handler.tattoo = Part("tattoo", "tattoos", 500);
        handler.crown = Part("crown", "crown", 1100);
        (MAKEUP_ITEMS type, string name)[] options = {
            (MAKEUP_ITEMS.FACES, "faces"), (MAKEUP_ITEMS.EYE, "eyes"), (MAKEUP_ITEMS.HAIR, "hair"), (MAKEUP_ITEMS.EYEBROW, "eyebrows"),
            (MAKEUP_ITEMS.EARRING, "earrings"), (MAKEUP_ITEMS.CROWN, "crown"), (MAKEUP_ITEMS.TATTOOS, "tattoos"),
            (MAKEUP_ITEMS.EYELINER, "liner"), (MAKEUP_ITEMS.EYESHADOW, "eyeshadow"), (MAKEUP_ITEMS.EYELASH, "eyelashes"),
            (MAKEUP_ITEMS.BLUSHON, "blushon"), (MAKEUP_ITEMS.LIPS, "lips") };
        // Every category gets options 1 and 2 from 2D/<name>/, and options_count is 2 to match
        // those two sprites.
        handler.MakeupItemsList = options.Select(o => new MakeupItemOptions {
            ItemType = o.type, item_name = o.name, options_count = 2,
            option_sprites = new[] { Resources.Load<Sprite>("2D/" + o.name + "/1"), Resources.Load<Sprite>("2D/" + o.name + "/2") } }).ToArray();
        // Last() is the LIPS entry only while it stays the final tuple in options.
        handler.lipstickList = handler.MakeupItemsList.Last().option_sprites;

        // Makeup layers over the face, each as large as its paint colour, at the x that the game corrects by
        handler.blushonRect = new Rect(180, 560, 360, 100);
        handler.eyeShadowRect = new Rect(150, 820, 420, 80);
        handler.lipsRect = new Rect(320, 440, 80, 40);
        handler.eyeLashRect = new Rect(25, 780, 670, 40);
        handler.linerRect = new Rect(25, 740, 670, 40);
        handler.eyeshadow_texture = Layer("eyeshadow_texture", handler.eyeShadowRect);
        handler.eyelash_texture = Layer("eyelash_texture", handler.eyeLashRect);
        handler.blushon_texture = Layer("blushon_texture", handler.blushonRect);
        handler.lips_texture = Layer("lips_texture", handler.lipsRect);
        handler.eyeliner_texture = Layer("eyeliner_texture", handler.linerRect);
        // Each Load reads the file again into a new Texture2D, so these defaults share no pixels
        // with the sprites loaded earlier from the same paths.
        handler.default_eyeshadow = Resources.Load<Texture2D>("2D/eyeshadow/1");
        handler.default_eyelash = Resources.Load<Texture2D>("2D/eyelashes/1");
        handler.default_blushon = Resources.Load<Texture2D>("2D/blushon/1");
        handler.default_lips = Resources.Load<Texture2D>("2D/lips/1");
        handler.default_eyeliner = Resources.Load<Texture2D>("2D/liner/1");

        // Tools, dragged over the face to paint
        Tool("tool_blushon", MAKEUP_ITEMS.BLUSHON, 100);
        Tool("tool_eyeshadow", MAKEUP_ITEMS.EYESHADOW, 220);
        Tool("tool_eyelash", MAKEUP_ITEMS.EYELASH, 340);
        Tool("tool_eyeliner", MAKEUP_ITEMS.EYELINER, 460);
        handler.lipstick_item = Tool("lipstick_item", MAKEUP_ITEMS.LIPS, 580);
        // Only the lipstick tool gets a sprite, the first lipstick option; the other tools keep a
        // null one.
        handler.lipstick_item.GetComponent<SpriteRenderer>().sprite = handler.lipstickList[0];
    }

    static GameObject Make(string name, float x, float y, float z = 0, Transform parent = null)
    {
        var gameObject = new GameObject(name);
        // The parent is set before localPosition so that x, y and z are offsets from it; with a
        // null parent they are world coordinates.
        gameObject.transform.SetParent(parent, false);
        gameObject.transform.localPosition = new Vector3(x, y, z);
        return gameObject;
    }

    static Transform RectObject(string name, Transform parent)
    {
        var gameObject = new GameObject(name);
        gameObject.AddComponent<RectTransform>().SetParent(parent, false);
        return gameObject.transform;
    }

    static void Sound()
    {
        // Four AudioSources hang under one SoundController; only music loops, and Engine.Frame
        // marks each non-looping source stopped at the frame's end.
        SoundManager sound = Make("SoundController", 0, 0).AddComponent<SoundManager>();
        sound.BackgroundMusic = Make("music", 0, 0, 0, sound.transform).AddComponent<AudioSource>();
        sound.BackgroundMusic.loop = true;
        sound.ClickSounds = Make("click", 0, 0, 0, sound.transform).AddComponent<AudioSource>();
        sound.CameraSounds = Make("camera", 0, 0, 0, sound.transform).AddComponent<AudioSource>();
        sound.addingSounds = Make("adding", 0, 0, 0, sound.transform).AddComponent<AudioSource>();
    }

    static GameObject Popup(string name, params string[] buttons)
    {
        GameObject popup = Make(name, 360, 640);
        // The popup is hidden by zero scale rather than SetActive, so it stays active and Find and
        // click still reach its buttons.
        popup.transform.localScale = new Vector3(0, 0, 0);
        // Button i sits at x = 200 i - 100 and y -100 from the popup: a single button at -100, a
        // pair at -100 and 100.
        for (int i = 0; i < buttons.Length; i++)
            Make(buttons[i], 200 * i - 100, -100, 0, popup.transform).AddComponent<Button>();
        return popup;
    }

    static GameObject Touchable(string name, float x, float y, float size, Transform parent = null)
    {
        GameObject gameObject = Make(name, x, y, 0, parent);
        gameObject.AddComponent<SpriteRenderer>();
        // Physics.Raycast hits this box when the point lies within size / 2 of the object's x and
        // y, for example within 50 for the 100-wide category buttons.
        gameObject.AddComponent<BoxCollider>().size = new Vector3(size, size, 1);
        return gameObject;
    }

    // Laid out for the 720 x 1280 design screen
    static void TouchButton(string name, float x, float y, Transform parent)
    {
        button_click button = Touchable(name, x, y, 100, parent).AddComponent<button_click>();
        button.DefaultScreenWidth = 720;
        button.DefaultScreenHeight = 1280;
    }

    static GameObject Part(string name, string item_name, float y)
    {
        GameObject part = Make(name, 360, y, 1);
        part.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("2D/" + item_name + "/1");
        return part;
    }

    static GameObject Layer(string name, Rect rect)
    {
        GameObject layer = Make(name, rect.x + rect.width / 2, rect.y + rect.height / 2, 0.5f);
        layer.AddComponent<SpriteRenderer>();
        layer.AddComponent<render_mask>();
        return layer;
    }

    static GameObject Tool(string name, MAKEUP_ITEMS item_type, float x)
    {
        GameObject tool = Touchable(name, x, 260, 80);
        drag_item drag = tool.AddComponent<drag_item>();
        drag.item_type = item_type;
        // Read after Touchable has placed the tool, so it equals (x, 260, 0).
        drag.default_position = tool.transform.localPosition;
        drag.tap_rotation = new Vector3(0, 0, 30);
        return tool;
    }
}
