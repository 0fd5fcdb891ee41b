// PlayerPrefs keys
public class Constants
{
    /// <summary>
    /// Changing a key's text leaves values already saved under the old text unread.
    /// </summary>
    public const string PLAYER_AD_FREE      = "player_ad_free";
    public const string PLAYER_PREF_SOUND   = "player_pref_sound";
    public const string PLAYER_AD_SS_INDEX  = "player_ad_ss_index";
}
