using UnityEngine;

/// <summary>
/// The thief's drive. AcceLvalue is the throttle: 1 drives on, -1 reverses (ThiefController sets it).
/// </summary>
public class AutoCarController : MonoBehaviour
{
    public float AcceLvalue = 1f;
    public WheelCollider[] wheels;
    public float enginePower = 150f;

    void Update()
    {
        foreach (WheelCollider wheel in wheels)
        {
            wheel.motorTorque = AcceLvalue * enginePower;
        }
    }
}
