using UnityEngine;

public class RotateArrow : MonoBehaviour {
	public Texture2D lefttex;
	public Texture2D Right;
	private Rect LeftRect;
	private Rect RightRect;
	private float steering;
	private bool steerRight;
	private bool steerLeft;
	private int steerFinger;
	public static float  SteeringEular;
	// Use this for initialization
	void Start () {
		SteeringEular=0;
	
	}
	// Update is called once per frame
	void Update ()
	{

		for(int i=0;i<Input.touchCount;i++)
		{
			
			
			Touch t=Input.GetTouch(i);
			// Touch positions have their origin at the bottom left while GUI rects use the top
			// left, so y is flipped before the hit test.
			Vector3 vec=new Vector3(t.position.x,Screen.height-t.position.y);
			if(t.phase==TouchPhase.Began)
			{
				
				// The left button steers left, to negative values, and the right button steers right.
				if(LeftRect.Contains(vec))
				{
					steerLeft=true;
					steerRight=false;
					steerFinger=t.fingerId;
				}
				if(RightRect.Contains(vec))
				{
					steerRight=true;
					steerLeft=false;
					steerFinger=t.fingerId;
				}
			}
			
			// A release resets steering if it ends inside a button or is the finger that steers,
			// so a finger slid off the button stops steering too.
			if(t.phase==TouchPhase.Ended)
			{
				if(LeftRect.Contains(vec)||t.fingerId==steerFinger)
				{
					steerLeft=false;
					steering=0;
					SteeringEular=0;
				}
				if(RightRect.Contains(vec)||t.fingerId==steerFinger)
				{
					steerRight=false;
					steering=0;
					SteeringEular=0;
				}
				
				
			}
		}

		// Steers by 0.1 per frame; the check runs before adding, so the value can pass the bound
		// by one step, about 1.1 or -1.1.
		if(steerRight&&steering<=1)
		{
			steering+=0.1f;
			SteeringEular=steering;
		}
		if(steerLeft&&steering>-1)
		{
			steering-=0.1f;
			SteeringEular=steering;
		}
	}


	/// <summary>
	/// The button rects are only rebuilt while drawn, so during pause or game over touches are
	/// tested against the last rects.
	/// </summary>
	void OnGUI()
	{
		if(!GameController.isPaused&&!GameController.isGameover)
		{
			// Offsets are in an 800x480 layout and scaled to the screen, while the size stays the
			// raw texture size.
			LeftRect=new Rect ((Screen.width)-Utils.getX(780F),(Screen.height)-Utils.getY(150F),lefttex.width ,lefttex.height );
			GUI.DrawTexture(LeftRect,lefttex);
			RightRect=new Rect ((Screen.width)-Utils.getX(650F),(Screen.height)-Utils.getY(150F),Right.width ,Right.height );
			GUI.DrawTexture(RightRect,Right);
		}
	}
}
