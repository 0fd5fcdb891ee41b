/*
 * Four static, parameterless events; outside code can only subscribe to them, because only this
 * class may invoke them.
 */
using System;

// Game-wide events
public class EventBroadcaster
{
    public static event Action TouchDown_Click_Event;
    public static event Action GameOver_Event;
    public static event Action GamePaused_Event;
    public static event Action LevelCompleted_Event;
}
