/*
 * Drives one bike's forward speed and sideways position from its IDMoto input, writing speed to
 * ID.Walker.Speed and moving the player object's local x. Start caches the IDMoto and halts the
 * bike. The OnCountEnd event then releases it at speed 61. Each FixedUpdate runs, in order:
 * centripetal drift, steering, throttle or brake, automatic braking after 2.5 seconds off the
 * throttle, and the off-track slowdown. Limits and shared flags live in GlobalBike, and only the
 * bike whose Id is 0 publishes itself and its out-of-track state there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ControlPlayer : MonoBehaviour
{
    IDMoto ID;
    public GameObject player;
    public bool isCol = false;
    public bool isOut = false;
    public bool DesAccel = false;
    public bool CentripetaIzq = false;
    public bool CentripetaDer = false;
    /// <summary>
    /// Handle of the pending AutoDesAccel timer, or null when none runs; AutoSpeed checks it so
    /// only one timer exists at a time.
    /// </summary>
    Coroutine autoDesAccel;

    /// <summary>
    /// Waits 2.5 seconds, switches automatic braking on, then clears its own handle so a later
    /// release of the throttle can start a fresh timer.
    /// </summary>
    IEnumerator AutoDesAccel()
    {
        yield return new WaitForSeconds(2.5f);
        DesAccel = true;
        autoDesAccel = null;
    }
    void OnEnable()
    {
        EventManager.OnCountEnd += InitAll;
    }
    void OnDisable()
    {
        EventManager.OnCountEnd -= InitAll;
    }
    void Start()
    {
        ID = gameObject.GetComponent<IDMoto>();
        // Start runs after OnEnable has subscribed, so the bike sits at speed 0 until the
        // countdown-end event releases it.
        StopAll();
    }

    void FixedUpdate()
    {
        if (ID.Id == 0)
        {
            GlobalBike.PlayerID = ID;
        }
        Centripeta();
        InputLR();
        InputSpeed();
        AutoSpeed();
        Reducir();
    }
    void InitAll()
    {
        GlobalBike.isStopped = false;
        // 61 lies between the default MinSpeed 25 and MaxSpeed 100, and gives the multiplicative
        // throttle and brake a nonzero base to scale.
        ID.Walker.Speed = 61.0f;
    }
    void StopAll()
    {
        GlobalBike.isStopped = true;
        ID.Walker.Speed = 0;
    }
    void InputLR()
    {
        if (ID.Inp.Der)
        {
            // Steering slows as forward speed rises. With the defaults it is 8 + 10 −
            // (speed/100)·8, so 18 at speed 0 and 10 at speed 100. Der passes "L", which increases
            // x.
            MoveLR("L", GlobalBike.LateralSpeed + GlobalBike.minLateralSpeed - ((ID.Walker.Speed / GlobalBike.MaxSpeed) * GlobalBike.LateralSpeed));
        }
        else if (ID.Inp.Izq)
        {
            MoveLR("R", GlobalBike.LateralSpeed + GlobalBike.minLateralSpeed - ((ID.Walker.Speed / GlobalBike.MaxSpeed) * GlobalBike.LateralSpeed));
        }
    }
    void MoveLR(string dir, float speed)
    {
        Vector3 pos = player.transform.localPosition;
        if (dir == "L")
        {
            // A step taken from inside ±LimitX can carry x past the limit. From there, a call in
            // the same direction leaves x as it is, and a call in the other direction first sets x
            // back to the limit.
            if (pos.x <= GlobalBike.LimitX && pos.x >= -GlobalBike.LimitX)
            {
                pos.x += speed * Time.deltaTime;
            }
            else if(pos.x < -GlobalBike.LimitX)
            {
                pos.x = -GlobalBike.LimitX;
            }
        }
        if (dir == "R")
        {
            if (pos.x <= GlobalBike.LimitX && pos.x >= -GlobalBike.LimitX)
            {
                pos.x -= speed * Time.deltaTime;
            }
            else if (pos.x > GlobalBike.LimitX)
            {
                pos.x = GlobalBike.LimitX;
            }
        }
        // Vector3 is a struct, so the edited copy must be assigned back for the move to take
        // effect.
        player.transform.localPosition = pos;
    }

    void InputSpeed()
    {
        if (!GlobalBike.isStopped)
        {
            if (ID.Inp.Acel)
            {
                Acelerar();
            }
            else if (ID.Inp.Frenar)
            {
                Frenar();
            }
        }
    }
    void Acelerar()
    {
        if (ID.Walker.Speed < GlobalBike.MaxSpeed)
        {
            // Each step raises speed by 0.5%, e.g. 61 → 61.305. The step after speed reaches or
            // passes MaxSpeed pins it at MaxSpeed.
            ID.Walker.Speed *= 1.005f;
        }
        else
        {
            ID.Walker.Speed = GlobalBike.MaxSpeed;
        }
    }
    void Frenar()
    {
        if (ID.Walker.Speed > GlobalBike.MinSpeed)
        {
            // Each step removes 0.1% of speed. The step after speed reaches or drops below
            // MinSpeed pins it at MinSpeed.
            ID.Walker.Speed *= 0.999f;
        }
        else
        {
            ID.Walker.Speed = GlobalBike.MinSpeed;
        }
    }
    void Reducir()
    {
        // Past OutRange (default 11, inside the LimitX of 13), the bike loses 5% speed per step
        // until it reaches MinSpeed.
        if (Mathf.Abs(player.transform.localPosition.x) > GlobalBike.OutRange)
        {
            if (ID.Walker.Speed > GlobalBike.MinSpeed)
            {
                ID.Walker.Speed *= 0.95f;
            }
            else
            {
                ID.Walker.Speed = GlobalBike.MinSpeed;
            }
            isOut = true;
            if (ID.Id == 0)
            {
                // The setter of this global flag fires the skid event and vibration only on a
                // change from false to true, so standing off-track does not repeat them.
                GlobalBike.PlayerIsOut = true;
            }
        }
        else
        {
            isOut = false;
            if (ID.Id == 0)
            {
                GlobalBike.PlayerIsOut = false;
            }
        }
    }
    void AutoSpeed()
    {
        if (!GlobalBike.isStopped)
        {
            // Releasing the throttle starts one 2.5 s timer. Pressing it again cancels the timer
            // or ends automatic braking. While DesAccel stays set, Frenar runs every step, in
            // addition to any brake input.
            if (!ID.Inp.Acel && !DesAccel && autoDesAccel == null)
            {
                autoDesAccel = StartCoroutine(AutoDesAccel());
            }
            if (ID.Inp.Acel && autoDesAccel != null)
            {
                StopCoroutine(autoDesAccel);
                autoDesAccel = null;
            }
            if (ID.Inp.Acel && DesAccel)
            {
                DesAccel = false;
            }
            if (DesAccel)
            {
                Frenar();
            }
        }
    }
    void Centripeta()
    {
        if (CentripetaDer)
        {
            // CentripetaDer pushes x upward and CentripetaIzq pushes it downward, scaled by
            // forward speed. Both can act in the same step.
            MoveLR("L", 9.5f * ID.Walker.Speed * Time.deltaTime);
        }
        if (CentripetaIzq)
        {
            MoveLR("R", 9.5f * ID.Walker.Speed * Time.deltaTime);
        }
    }
}
