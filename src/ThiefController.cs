using UnityEngine;

public class ThiefController : MonoBehaviour {
	private NavMeshAgent agent;
	public Transform Target;
	[SerializeField]float Delaytime;
	float StartTime;
	bool reversing;
	// Use this for initialization
	void Start () {
		agent = GetComponent<NavMeshAgent>();
		StartTime=Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if(!VehicleControl.IsCollided&&!GameController.isGameover&&agent.enabled==true)
		{
			agent.SetDestination(Target.transform.position);

		}
		// Within 8 units of the target the agent is switched off so it stops pathing; beyond that
		// it is switched back on.
		if((Target.position-transform.position).magnitude<8f)
		{
			agent.enabled=false;
		}
		else
		{
			agent.enabled=true;
		}
		// The reversing flag makes the collision reaction run once: reverse and restart the timer.
		if(VehicleControl.IsCollided&&reversing==false)
		{
			StartTime=Time.time;
			reversing=true;
			GetComponent<AutoCarController>().AcceLvalue=-1F;
		}
		Delaytimer();
	}
	void Delaytimer()
	{
		// After Delaytime seconds the shared collision flag is cleared and forward throttle
		// restored; this also runs every frame with no collision.
		if(StartTime+Delaytime<Time.time)
		{
			reversing=false;
			VehicleControl.IsCollided=false;
			GetComponent<AutoCarController>().AcceLvalue=1F;
		} 
	}
}
