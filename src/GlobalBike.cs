/*
 * Static tuning values and shared bike state: the stop flag, speed and steering limits, track
 * bounds, input flags and the player reference. PlayerIsOut stores its value in PlayerIsOutR. On
 * each change from false to true, it raises the skid sound event and vibrates the device when the
 * Vibration preference is 1, which is also its default.
 */
using UnityEngine;

public static class GlobalBike
{
    static public bool isStopped = true;
    static public bool PlayerIsOutR = false;

    //Speed
    static public float LateralSpeed = 8.0f;
    static public float minLateralSpeed = 10.0f;
    static public float MinSpeed = 25.0f;
    static public float MaxSpeed = 100.0f;
    //CurvaSensible
    static public float CurvaSensibility = 0.001f;
    //LimitingPositions
    static public float LimitX = 13.0f;
    static public float OutRange = 11.0f;

    //Control
    static public bool Der = false;
    static public bool Izq = false;
    static public bool Accel = false;
    static public bool Freno = false;
    static public IDMoto PlayerID;
    // Player Outside
    static public  bool PlayerIsOut
    {
        set
        {
            if (!PlayerIsOutR && value)
            {
                EventManager.CastDerrapin();
                if (PlayerPrefs.GetInt("Vibration", 1) == 1)
                {
                Handheld.Vibrate();
                }
            }
            PlayerIsOutR = value;
        }
        get
        {
            return PlayerIsOutR;
        }
    }    
}
