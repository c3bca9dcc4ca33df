using UnityEngine;

public class ThiefController : MonoBehaviour {
	private NavMeshAgent NM;
	public Transform Target;
	[SerializeField]float Delaytime;
	float StartTime;
	bool check;
	// Use this for initialization
	void Start () {
		NM = GetComponent<NavMeshAgent>();
		StartTime=Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if(!VehicleControl.IsCollided&&!GameController.isGameover&&NM.enabled==true)
		{
			NM.SetDestination(Target.transform.position);

		}
		// Within 8 units of the target the agent is switched off so it stops pathing; beyond that
		// it is switched back on.
		if((Target.position-transform.position).magnitude<8f)
		{
			NM.enabled=false;
		}
		else
		{
			NM.enabled=true;
		}
		// The check flag makes the collision reaction run once: reverse and restart the timer.
		if(VehicleControl.IsCollided&&check==false)
		{
			StartTime=Time.time;
			check=true;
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
			check=false;
			VehicleControl.IsCollided=false;
			GetComponent<AutoCarController>().AcceLvalue=1F;
		} 
	}
}
