using UnityEngine;

// Scales from the 720 x 1280 design screen to the device's screen, and back
public class Utils
{
    const float DESIGN_WIDTH    = 720f;
    const float DESIGN_HEIGHT   = 1280f;

    public static float getX(float x)
    {
        // With Screen.width 360, x = 300 gives 300 * 360 / 720 = 150.
        return x * Screen.width / DESIGN_WIDTH;
    }

    public static float getY(float y)
    {
        return y * Screen.height / DESIGN_HEIGHT;
    }

    public static float getXInverseScaled(float x)
    {
        // Undoes getX: on that screen 150 gives back 300.
        return x * DESIGN_WIDTH / Screen.width;
    }

    public static float getYInverseScaled(float y)
    {
        return y * DESIGN_HEIGHT / Screen.height;
    }
}
