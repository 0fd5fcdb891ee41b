// Stand-in for the Fader plug-in: no fading to draw; LoadLevel loads the level.
using UnityEngine;

public class Fader
{
    public static Fader Instance;

    public static Fader SetupAsStripesFader(int stripes)
    {
        Instance = new Fader();
        return Instance;
    }

    public Fader FadeIn(float time) { return this; }
    public Fader Pause(float time) { return this; }
    public Fader FadeOut(float time) { return this; }

    public Fader LoadLevel(string level)
    {
        Application.LoadLevel(level);
        return this;
    }
}
