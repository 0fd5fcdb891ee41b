// Store and in-app ids of the Android build
public class AdNetworkID_Android
{
    public const string AD_FREE_INAPP_ID    = "unlock_all";
    public const string PACKAGE_NAME        = "com.philippines.makeup";

    // Google Play licence key of the app: not part of the sources, put the key here for a store build
    public const string INAPP_ID            = "GOOGLE_PLAY_LICENSE_KEY_NOT_SET";
}
