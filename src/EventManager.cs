/// <summary>
/// Static hub of game events: pause, target choice, pilot and bike skins, level, selection arrows,
/// circuit start, countdown end, finish, and engine-sound cues. Only OnChangeTarget carries a
/// value. Each Cast method raises its event only when at least one handler is attached, so casting
/// with no subscribers does nothing. Handlers run synchronously, in the order they subscribed. The
/// events are static and keep references to their subscribers, so components such as ControlPlayer
/// unsubscribe in OnDisable to stop being called after they are disabled.
/// </summary>
public static class EventManager
{
    public delegate void ActivatorEventHandler();
    /// <summary>
    /// Signature used only by OnChangeTarget, which passes the newly chosen target.
    /// </summary>
    public delegate void ActivatorEventHandlerET(Enums.Targets target);
    public static event ActivatorEventHandler ActivePause;
    public static event ActivatorEventHandlerET OnChangeTarget;
    public static event ActivatorEventHandler OnChangePilotSkin;
    public static event ActivatorEventHandler OnChangeMotoSkin;
    public static event ActivatorEventHandler OnChangeLevel;
    public static event ActivatorEventHandler OnIzqMoto;
    public static event ActivatorEventHandler OnDerMoto;
    public static event ActivatorEventHandler OnIzqCir;
    public static event ActivatorEventHandler OnDerCir;
    public static event ActivatorEventHandler OnCircuitStart;
    /// <summary>
    /// ControlPlayer answers this event by clearing GlobalBike.isStopped and giving its bike a
    /// starting speed.
    /// </summary>
    public static event ActivatorEventHandler OnCountEnd;
    public static event ActivatorEventHandler OnFinish;
    //Event Sound
    public static event ActivatorEventHandler OnRalentin;
    public static event ActivatorEventHandler OnAcelerin;
    /// <summary>
    /// Raised from the GlobalBike.PlayerIsOut setter each time the player bike moves from inside to
    /// outside OutRange.
    /// </summary>
    public static event ActivatorEventHandler OnDerrapin;
    public static event ActivatorEventHandler OnFrenin;

    /// <summary>
    /// The null check is needed because invoking an event with no handlers throws
    /// NullReferenceException.
    /// </summary>
    public static void CastRalentin()
    {
        if (OnRalentin != null)
        {
            OnRalentin();
        }
    }
    public static void CastAcelerin()
    {
        if (OnAcelerin != null)
        {
            OnAcelerin();
        }
    }
    public static void CastDerrapin()
    {
        if (OnDerrapin != null)
        {
            OnDerrapin();
        }
    }
    public static void CastFrenin()
    {
        if (OnFrenin != null)
        {
            OnFrenin();
        }
    }



    public static void CastFinish()
    {
        if (OnFinish != null)
        {
            OnFinish();
        }
    }
    public static void CastCircuitStar()
    {
        if (OnCircuitStart != null)
        {
            OnCircuitStart();
        }
    }
    public static void CastCountEnd()
    {
        if (OnCountEnd != null)
        {
            OnCountEnd();
        }
    }
    /// <summary>
    /// GlobalGui's isPaused setter calls this after changing Time.timeScale, so handlers already
    /// see the new pause state.
    /// </summary>
    public static void CastActivePause()
    {
        if (ActivePause != null)
        {
            ActivePause();
        }
    }
    /// <summary>
    /// Passes the value given to GlobalGui.currentTarget's setter, unchanged, to every handler.
    /// </summary>
    public static void CastChangeTarget(Enums.Targets target)
    {
        if (OnChangeTarget != null)
        {
            OnChangeTarget(target);
        }
    }
    public static void CastChangePilotSkin()
    {
        if (OnChangePilotSkin != null)
        {
            OnChangePilotSkin();
        }
    }
    public static void CastChangeMotoSkin()
    {
        if (OnChangeMotoSkin != null)
        {
            OnChangeMotoSkin();
        }
    }
    public static void CastIzqMoto()
    {
        if (OnIzqMoto != null)
        {
            OnIzqMoto();
        }
    }
    public static void CastDerMoto()
    {
        if (OnDerMoto != null)
        {
            OnDerMoto();
        }
    }
    public static void CastChangeLevel()
    {
        if (OnChangeLevel != null)
        {
            OnChangeLevel();
        }
    }
    public static void CastIzqCir()
    {
        if (OnIzqCir != null)
        {
            OnIzqCir();
        }
    }
    public static void CastDerCir()
    {
        if (OnDerCir != null)
        {
            OnDerCir();
        }
    }
}
