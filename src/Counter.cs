using UnityEngine;

/// <summary>
/// The level's opening and finish. After OpeningTime seconds the camera animation is over and the
/// Main Camera gets "CameraMove", as an animation event would send it. Each new hit on the thief
/// counts; at HitsToWin the level is complete.
/// </summary>
public class Counter : MonoBehaviour
{
    // Statics outlive scene loads, so Start resets them.
    public static bool Complete;
    public static bool IsCameraAnimated;

    public float OpeningTime = 5f;
    public int HitsToWin = 3;
    int hits;
    bool wasCollided;

    void Start()
    {
        Complete = false;
        IsCameraAnimated = false;
    }

    void Update()
    {
        if (!IsCameraAnimated && Time.timeSinceLevelLoad >= OpeningTime)
        {
            IsCameraAnimated = true;
            GameObject.Find("Main Camera").SendMessage("CameraMove");
        }
        // A hit counts when IsCollided turns true; ThiefController clears it after its delay.
        if (IsCameraAnimated && !Complete && !GameController.isGameover && VehicleControl.IsCollided && !wasCollided)
        {
            hits++;
            if (hits >= HitsToWin)
            {
                Complete = true;
                GameObject.Find("Main Camera").GetComponent<GameController>().GameOverMessage(2);
            }
        }
        wasCollided = VehicleControl.IsCollided;
    }
}
