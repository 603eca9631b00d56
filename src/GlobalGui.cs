/*
 * Static UI state. Each setter stores the value and then broadcasts the change through
 * EventManager, so listeners read the new value when they are notified. Assigning the same value
 * again still raises the event.
 */
using UnityEngine;

public static class GlobalGui
{
    static bool isPausedR = false;
    static Enums.Targets currentTargetR;
    static int currentTexPilotR;
    static int currentTexMotoR;
    static int currentLevelR;

    static public bool isPaused
    {
        set
        {
            isPausedR = value;
            if (value)
            {
                // Pausing sets a tiny nonzero timeScale rather than 0, so game time nearly halts.
                // Unpausing restores 1, and the pause event fires on both transitions.
                Time.timeScale = 0.0000001f;
            }
            else
            {
                Time.timeScale = 1;
            }

            EventManager.CastActivePause();
        }
        get
        {
            return isPausedR;
        }
    }
    static public Enums.Targets currentTarget
    {
        set
        {
            currentTargetR = value;
            // Passes the new target along with the event, so handlers need not read currentTarget
            // back.
            EventManager.CastChangeTarget(value);
        }
        get
        {
            return currentTargetR;
        }
    }
    static public int currentTexPilot
    {
        set
        {
            currentTexPilotR = value;
            EventManager.CastChangePilotSkin();
        }
        get
        {
            return currentTexPilotR;
        }
    }
    static public int currentTexMoto
    {
        set
        {
            currentTexMotoR = value;
            EventManager.CastChangeMotoSkin();
        }
        get
        {
            return currentTexMotoR;
        }
    }
    static public int currentLevel
    {
        set
        {
            currentLevelR = value;
            EventManager.CastChangeLevel();
            // Writes each level change to the Unity console.
            Debug.Log("Level " + value);
        }
        get
        {
            return currentLevelR;
        }
    }


}
