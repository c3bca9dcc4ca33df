/*
 * Counts seconds since level load, minus paused time, and shows the time left in the TimerDisplay
 * text mesh. The time limit for the current level comes from GameController.timePerLevel. Each
 * frame Toggle refreshes the elapsed seconds, and once timeDelay has passed the game-over message
 * is shown. The elapsed whole seconds are also saved to PlayerPrefs under "time". SetTimeDuration
 * sets timeDelay, and if it is left at 0, Toggle fires on the first unpaused frame.
 */
using UnityEngine;
public class Timer : MonoBehaviour {
	

	bool isStarted = false;
	bool isPaused = false;
	private double start = -1;
	private double startTime = -1;
	private double seconds = -1;
	private double start_paused_seconds = -1;
	private double paused_seconds = -1;
	float timeDelay;
	GameObject TimeForDisplay;
	TextMesh  TM;
	// Use this for initialization
	public void Start () {
		TimeForDisplay=GameObject.Find("TimerDisplay");
		TM=TimeForDisplay.GetComponent<TextMesh>();
		TM.color=Color.white;
		reset();
		startTime = 0;
		start = Time.timeSinceLevelLoad;
		isStarted = true;
		isPaused=false;
	}
	public void reset()
	{
		isStarted=false;
		start_paused_seconds=0;
		paused_seconds=0;
		isPaused=false;
		start = Time.timeSinceLevelLoad;
		startTime = 0;
	}
	//Timer for displaying time in UI & to set time limit for levels
	void Update()
	{
		if(Toggle()&&!GameController.isGameover)
		{
			PlayerPrefs.SetInt("time",(int)seconds);
			GameObject.Find("Main Camera").GetComponent<GameController>().GameOverMessage(1);
		}
		if(!isPaused&&!GameController.isGameover)
		{
			// The level index minus 2 picks the entry, so with a limit of 90 and 12.7 elapsed
			// seconds this shows 78.
			TM.text=(GameController.timePerLevel[Application.loadedLevel-2]-(int)seconds).ToString();
			
			PlayerPrefs.SetInt("time",(int)seconds);
		
		}
	}

	public void pause()
	{
		start_paused_seconds=Time.timeSinceLevelLoad;
		isPaused=true;
	}
	public void resume()
	{
		isPaused=false;
		Debug.Log("Resume Called");
		// Pausing at 30 and resuming at 35 adds 5, which later elapsed readings subtract.
		paused_seconds+=Time.timeSinceLevelLoad-start_paused_seconds;
	}
	public void SetTimeDuration(float t)
	{
		timeDelay=t;
	}
	public void Increment(float t)
	{
		// Moving start later cuts the elapsed time by t, and if start passes the current level
		// time, the timer restarts from zero.
		start=start+t;
		if (start > Time.timeSinceLevelLoad)
		{
			reset();
		}

	}
	public void Decrement(float t)
	{
		start=start-t;
		if (start > Time.timeSinceLevelLoad)
			
		{
			reset();
		}
		
	}
	public int GetElapsedTime()
	{
		if(!isPaused)
		{
			seconds = Time.timeSinceLevelLoad - start-paused_seconds;
			return (int)seconds;
		}
		return (int)seconds;
	}
	public float GetElapsedSeconds()
	{
		if(!isPaused)
		{
			seconds = Time.timeSinceLevelLoad - start-paused_seconds;
			return (float)seconds;
		}
		return (float)seconds;
	}


	public bool Toggle()
	{
		if(!isPaused)
		{
			seconds = Time.timeSinceLevelLoad - start-paused_seconds;
			if ((seconds - startTime) >= timeDelay)
			{
				// The next trigger comes only after another full timeDelay from this point.
				startTime = seconds;
				return true;
			}
			else
			{
				return false;
			}
		}
		return false;
	}

}
