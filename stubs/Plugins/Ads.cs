// Stand-ins for the ad plug-ins (AdMob, the Heyzap network) and CaptureAndSave:
// they show and save nothing, they print what they would do.
using UnityEngine;

public static class Gravity
{
    public const int BOTTOM_LEFT = 6;   // bottom 2 | left 4
    public const int CENTER_HORIZONTAL = 16;
}

public static class AdMob
{
    public static void StartAdMob() { Debug.Log("AdMob: banner started"); }
    public static void StopAdMob() { Debug.Log("AdMob: banner stopped"); }
    public static void showInterstitial() { Debug.Log("AdMob: interstitial shown"); }

    public static void SetLayoutPosition(int gravity)
    {
        string across = (gravity & Gravity.CENTER_HORIZONTAL) != 0 ? "centre" : (gravity & 4) != 0 ? "left" : "right";
        Debug.Log("AdMob: banner at the " + ((gravity & 2) != 0 ? "bottom " : "top ") + across);
    }
}

public static class AdNetwork
{
    public static void loadAdNetwork() { Debug.Log("AdNetwork: loaded"); }
}

public static class HZInterstitialAd
{
    public static void show(string tag) { Debug.Log("Heyzap: interstitial " + tag + " shown"); }
}

public class CaptureAndSave : MonoBehaviour
{
    public void CaptureAndSaveToAlbum() { Debug.Log("CaptureAndSave: screenshot saved to the album"); }
}
