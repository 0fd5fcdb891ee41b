// Values shared by the scenes while the game runs
public class ApplicationCommon
{
    public static int               ad_free;
    public static int               sound_status;
    public static int               ss_count;

    public static MAKEUP_ITEMS      SelectedMakeupItem = MAKEUP_ITEMS.NONE;
}
