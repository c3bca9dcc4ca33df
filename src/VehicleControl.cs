using UnityEngine;
using System.Collections;

/// <summary>
/// The police car's drive. Once the opening is over and while the level is live, its wheels get
/// motor torque, the front wheels (0 and 1) steer by RotateArrow.SteeringEular and the handbrake
/// brakes while it is on. Hitting the thief sets IsCollided; hitting a traffic car runs Hb.
/// </summary>
public class VehicleControl : MonoBehaviour
{
    public delegate IEnumerator HealthBar(float time);
    public static HealthBar Hb;
    public static bool IsCollided;

    public WheelCollider[] wheels;
    public float motorTorque = 200f;
    public float maxSteer = 30f;
    public float brakeTorque = 1000f;
    bool handbrakeOn;

    void Update()
    {
        if (!Counter.IsCameraAnimated || GameController.isPaused || GameController.isGameover)
        {
            return;
        }
        foreach (WheelCollider wheel in wheels)
        {
            wheel.motorTorque = motorTorque;
            wheel.brakeTorque = handbrakeOn ? brakeTorque : 0f;
        }
        wheels[0].steerAngle = RotateArrow.SteeringEular * maxSteer;
        wheels[1].steerAngle = RotateArrow.SteeringEular * maxSteer;
    }

    /// <summary>
    /// Handbrake calls this when a touch on it begins and again when it ends, so each call switches
    /// the handbrake.
    /// </summary>
    public void BrakeCar()
    {
        handbrakeOn = !handbrakeOn;
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.GetComponent<ThiefController>() != null)
        {
            IsCollided = true;
        }
        if (collision.gameObject.GetComponent<TrafficCarController>() != null && Hb != null)
        {
            StartCoroutine(Hb(Time.time));
        }
    }
}
