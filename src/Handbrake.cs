/*
 * Draws a handbrake button and calls BrakeCar on the scene's VehicleControl for touches on it,
 * only while the game is neither paused nor over. brakeFinger remembers the finger that began on
 * the button, with -1 meaning none.
 */
using UnityEngine;

public class Handbrake : MonoBehaviour
{
    public Texture2D Handbrakes;
    Rect BrakeRect;
    VehicleControl Vc;
    int brakeFinger = -1;

    void Start()
    {
        BrakeRect = new Rect(  Screen.width - Utils.getX(130f), Utils.getY(240), Handbrakes.width, Handbrakes.height);
        Vc = FindObjectOfType(typeof(VehicleControl)) as VehicleControl;
    }

    void OnGUI()
    {
        if (!GameController.isPaused && !GameController.isGameover)
        {
            GUI.DrawTexture(BrakeRect, Handbrakes);
        }
    }

    void Update()
    {
        if (!GameController.isPaused && !GameController.isGameover)
        {
            for (int i = 0; i < Input.touchCount; ++i)
            {
                Touch t = Input.GetTouch(i);
                // Touch y counts up from the bottom but GUI rects count down from the top, so y is
                // flipped; on a 720-pixel screen a touch at y = 700 becomes 20.
                Vector3 guiPoint = new Vector3(t.position.x,(Screen.height- t.position.y));
                if (t.phase == TouchPhase.Began)
                {
                    // BrakeCar is called both when a touch starts inside the rect and when it ends
                    // inside it or that touch's finger lifts.
                    if (BrakeRect.Contains(guiPoint))
                    {
                        Vc.BrakeCar();
                        brakeFinger = t.fingerId;
                    }
                }
                if (t.phase == TouchPhase.Ended)
                {
                    if (BrakeRect.Contains(guiPoint) || t.fingerId == brakeFinger)
                    {
                        Vc.BrakeCar();
                        brakeFinger = -1;
                    }

                }
            }
        }
    }
}
