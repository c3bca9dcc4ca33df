/*
 * Plays level 1 through the host's commands (waits, touches, clicks, collisions, moves, gizmo
 * drawing) and checks fixed values on the scene's wheels, agents and lights and in the printed
 * output. Every test begins with StartLevel, which loads scene index level + 1 and already plays
 * 0.1 s before the test's own commands run.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class DrivingTests : HostTest
{
    [Fact]
    public void ArrowsSteerTheFrontWheelsAndTheHandbrakeBrakesWhileHeld()
    {
        StartLevel(1);
        WheelCollider front = Get<WheelCollider>("PoliceCarWheel0"), rear = Get<WheelCollider>("PoliceCarWheel2");
        Run("wait 5", "touch began 50 100", "wait 0.04");
        // Precision 3 compares the angles rounded to three decimals: steering starts at -3, grows
        // while the touch is held, and the rear wheels never steer.
        Assert.Equal(-3f, front.steerAngle, 3);
        Run("wait 0.2");
        Assert.True(front.steerAngle < -3f);
        Assert.Equal(0f, rear.steerAngle);
        // Lifting the left touch and pressing at x 200 turns the wheels the other way while the
        // rear wheels drive at 200.
        Run("touch ended 50 100", "touch began 200 100", "wait 0.1");
        Assert.True(front.steerAngle > 0f);
        Assert.Equal(200f, rear.motorTorque);

        // Holding (700, 200) brakes the rear wheels at once and the front ones within the next
        // half second; lifting frees the rear.
        Run("touch began 700 200", "wait 0.04");
        Assert.Equal(1000f, rear.brakeTorque);
        Run("wait 0.5");
        Assert.Equal(1000f, front.brakeTorque);
        Run("touch ended 700 200", "wait 0.04");
        Assert.Equal(0f, rear.brakeTorque);

        // A finger slid off an arrow or the handbrake still releases it when lifted.
        Run("touch began 50 100", "touch ended 400 300", "touch began 700 200", "touch ended 400 300", "wait 0.5");
        Assert.Equal(0f, front.steerAngle);
        Assert.Equal(0f, rear.brakeTorque);

        Assert.Contains("gui Handbrake", Run("show"));
        Assert.DoesNotContain("gui ", Run("click Pause", "show"));
    }

    [Fact]
    public void ThiefReversesAfterAHitAndStopsNearItsTarget()
    {
        StartLevel(1);
        WheelCollider wheel = Get<WheelCollider>("ThiefWheel0");
        Transform thief = GameObject.Find("Thief").transform, target = GameObject.Find("ThiefTarget").transform;
        Assert.Equal(150f, wheel.motorTorque);
        // A hit flips the thief's torque to -150, and two seconds later it drives forward again.
        Run("collide PoliceCar Thief", "wait 0.1");
        Assert.Equal(-150f, wheel.motorTorque);
        Run("wait 2");
        Assert.Equal(150f, wheel.motorTorque);

        Run("wait 10");
        // Ten seconds on, the thief sits 7 to 8 units from its target with its agent off, and one
        // more second leaves that distance exactly the same.
        float near = (target.position - thief.position).magnitude;
        Assert.InRange(near, 7f, 8f);
        Assert.False(Get<NavMeshAgent>("Thief").enabled);
        Run("wait 1");
        Assert.Equal(near, (target.position - thief.position).magnitude);
    }

    [Fact]
    public void TrafficDrivesItsWaypointsAndWraps()
    {
        StartLevel(1);
        TrafficCarController car = Get<TrafficCarController>("TrafficCar");
        Assert.Equal(60f, Get<WheelCollider>("TrafficCarWheel0").motorTorque, 3);
        // Each move puts the car 3 units from a point in the gizmo lines below: (100, 0, 27) from
        // (100, 0, 30), (127, 0, 30) from (130, 0, 30), and (130, 0, 3) from (130, 0, 0), where
        // the index wraps to 0.
        Run("move TrafficCar 100 0 27", "wait 0.1");
        Assert.Equal(1, car.waypoint);
        Assert.True(car.transform.forward.x > 0f);
        Run("move TrafficCar 127 0 30", "wait 0.1");
        Assert.Equal(2, car.waypoint);
        Run("move TrafficCar 130 0 3", "wait 0.1");
        Assert.Equal(0, car.waypoint);

        string gizmos = Run("gizmos");
        Assert.Contains("gizmo: line (100, 0, 30) (130, 0, 30)", gizmos);
        Assert.Contains("gizmo: line (130, 0, 30) (130, 0, 0)", gizmos);
    }

    [Fact]
    public void TrafficBrakesForAnObstacleAhead()
    {
        StartLevel(1);
        WheelCollider wheel = Get<WheelCollider>("TrafficCarWheel0");
        // The police car set at (100, 0, 6) cuts the traffic car's drive and brakes it at 500, and
        // moving it to the origin frees the brake.
        Run("move PoliceCar 100 0 6", "wait 0.1");
        Assert.Equal(0f, wheel.motorTorque);
        Assert.Equal(500f, wheel.brakeTorque);
        Run("move PoliceCar 0 0 0", "wait 0.1");
        Assert.Equal(0f, wheel.brakeTorque);
    }

    [Fact]
    public void SensorsLogWhatIsAhead()
    {
        StartLevel(1);
        Assert.DoesNotContain("log: TrafficCar", Run("wait 0.1"));
        Assert.Contains("log: TrafficCar", Run("move TrafficCar -100 0 12", "wait 0.04"));
    }

    [Fact]
    public void ReverseLightsAreOffForTheFirstSixSeconds()
    {
        StartLevel(1);
        Light reverse = Get<Light>("ReverseLightL");
        Assert.False(reverse.enabled);
        reverse.enabled = true;
        Run("wait 0.04");
        Assert.False(reverse.enabled);
        // StartLevel's 0.1 s plus 0.04 s plus 6 s makes 6.14 s, past the six seconds, so a light
        // switched on now stays on.
        Run("wait 6");
        reverse.enabled = true;
        Run("wait 0.04");
        Assert.True(reverse.enabled);
    }

    [Fact]
    public void SpeedIsLoggedEachFrame()
    {
        StartLevel(1);
        string log = Run("move PoliceCar 0 0 3", "wait 0.04");
        // Every log line here must parse as an invariant-culture number, and the largest must be
        // 90 to one decimal.
        float speed = log.Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("log: ")).Select(l => float.Parse(l.Substring(5), CultureInfo.InvariantCulture)).Max();
        Assert.Equal(90f, speed, 1);
    }
}
