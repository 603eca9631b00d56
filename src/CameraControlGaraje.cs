/*
 * Keeps the assigned camera turned toward Target on every physics step.
 */
using UnityEngine;

public class CameraControlGaraje : MonoBehaviour
{
    public Transform Target;
    public Camera cam;
    // Use this for initialization
    void Start()
    {

    }

    void FixedUpdate()
    {
        cam.transform.LookAt(Target);
    }
}
