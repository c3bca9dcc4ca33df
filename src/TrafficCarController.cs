/*
 * Drives a car around a looping list of target waypoints using four wheel colliders. Each frame a
 * forward ray and two angled side rays look up to 10 units ahead. A hit brakes the car; otherwise
 * motor torque is applied and the tyre meshes spin. SteerTheCar then advances the waypoint when
 * the car is close and turns the transform toward it. apply_gas is set back to true at the end of
 * each Update, so braking lasts only while a ray still hits.
 */
using UnityEngine;

public class TrafficCarController : MonoBehaviour {
	public Transform[] wheels; 
	public Transform[]  frdisks;
	public Transform[] tyre;
	public float maxSteer = 30.0f;
	public float divider = 30.0f;
	public float enginePower;
	public float power;
	public float brake;
	public float steer;
	public bool isForwardGear;
	private bool apply_gas; 
	private bool apply_brakes; 
	public Vector3 CenterOfMAss;
	[HideInInspector]
	public int waypoint;
	public Transform[] target;
	public Quaternion rotation;
	public Transform temp;//the next point to which the car should move
	private RaycastHit hit;//vector and position for Raycast
	public float AreaforChangePAth;//Radius at which the waypoint changes
	public float Rayheight;//Height at whcich the vehicle will be placed so that Raycast does not hit the ground 
	public float RightSensorlength;
	public float distancrFromBody;
	public float LeftSensorlength;
	public float RightAngle;
	public float LeftAngle;
	// Use this for initialization
	void Start () {

		apply_gas = true;
		apply_brakes = false;
		// With the default of 15, this gives 270/15 = 18.
		divider =270F/PlayerPrefs.GetInt("steer",15);
		rigidbody.centerOfMass = CenterOfMAss;
		
		
		
	}
	
	// Update is called once per frame
	void Update () {

		// The side rays are cast only when the forward ray misses. Any forward hit brakes the car,
		// while side hits on objects tagged Grass or Street are ignored.
		if(Physics.Raycast(transform.position + (transform.up*Rayheight), transform.forward , out hit, 10F)) 
		{
			Debug.DrawLine(transform.position + (transform.up*Rayheight),hit.point,Color.red);
			if(hit.collider.gameObject)
			{
				apply_gas = false;
			}
			
		}
		else if(Physics.Raycast(transform.position + (transform.right*RightSensorlength)+ (transform.forward*distancrFromBody)+transform.up*Rayheight,Quaternion.AngleAxis(RightAngle, transform.up) *transform.forward,out hit,10F))
		{
			Debug.DrawLine(transform.position + (transform.right*RightSensorlength)+ (transform.forward*distancrFromBody)+transform.up*Rayheight,hit.point,Color.red);
			if(hit.collider.tag !="Grass" && hit.collider.tag!="Street")
			{
				apply_gas = false;
			}
		}
		else if (Physics.Raycast(transform.position + (-transform.right*LeftSensorlength)+ (transform.forward*distancrFromBody)+transform.up*Rayheight,Quaternion.AngleAxis(-LeftAngle, transform.up) *transform.forward,out hit,10F))
		{
			Debug.DrawLine(transform.position + (-transform.right*LeftSensorlength)+ (transform.forward*distancrFromBody)+transform.up*Rayheight,hit.point,Color.red);
			if(hit.collider.tag !="Grass" &&hit.collider.tag!="Street")
			{
				apply_gas = false;
			}
		}
		

		if(apply_gas == false)
		{
			BrakeTheCar();
		}
		
		if(apply_gas == true)
		{
			// CollidersPower multiplies this by enginePower, so an enginePower of 500 gives 300
			// motor torque on each wheel.
			power =  0.6f;
			CollidersPower();
			WheelRotation();
			temp=target[waypoint];//Point on which the vehicle should take Waypoint
		
		}
		apply_gas = true;
		SteerTheCar();
		
	}
	
	WheelCollider GetCollider(int n)
	{
		//accessing colliders associated with wheels
		return wheels[n].gameObject.GetComponent<WheelCollider>();
	}
	
	void SteerTheCar()
	{

				
	

		// Using the car's own height keeps the distance to the waypoint horizontal, so a point 3
		// units to the side and 4 ahead is 5 away.
		Vector3 flatTarget=new Vector3(target[waypoint].transform.position.x,transform.position.y,target[waypoint].transform.position.z);
		Vector3 relativeVect = transform.InverseTransformPoint(flatTarget);
		float newSteer = (relativeVect.x / relativeVect.magnitude) * 25F;
		if(relativeVect.magnitude< AreaforChangePAth)
		{ 
			// The index wraps to 0 on reaching target.Length, so with 4 targets waypoint 3 becomes
			// 0 and the route loops.
			if(waypoint<target.Length)
			{
				waypoint++;
				
			}
			if(waypoint==target.Length)
			{
				waypoint=0;
			}
						
		}
		//Slowly rotating the vehicle so that it does not rotate abruptly
		Quaternion rot = Quaternion.LookRotation(target[waypoint].transform.position - transform.position);
		// At 60 frames per second the blend factor is about 0.033, which closes roughly 3 percent
		// of the remaining turn each frame.
		transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * 2);


	}
	
	void CollidersPower() 
	{
		//Adding power to vehicle
		power = power * enginePower;
		// Brake torque set by BrakeTheCar stays on the colliders until it is cleared here.
		GetCollider(0).brakeTorque = 0F;
		GetCollider(1).brakeTorque = 0F; 
		GetCollider(2).brakeTorque = 0F; 
		GetCollider(3).brakeTorque = 0F;

		GetCollider(0).motorTorque = power;
		GetCollider(1).motorTorque = power;
		GetCollider(2).motorTorque = power;
		GetCollider(3).motorTorque = power;
	}
	
	void BrakeTheCar()
	{
		//Braking for applied for vehicle
		GetCollider(0).motorTorque = 0F;
		GetCollider(1).motorTorque = 0F;
		GetCollider(2).motorTorque = 0F;
		GetCollider(3).motorTorque = 0F;
		
		// Brake torque is half the body mass, so a car with a mass of 1500 gets 750 on each wheel.
		GetCollider(0).brakeTorque = rigidbody.mass*0.5F;
		GetCollider(1).brakeTorque = rigidbody.mass*0.5F; 
		GetCollider(2).brakeTorque = rigidbody.mass*0.5F; 
		GetCollider(3).brakeTorque = rigidbody.mass*0.5F;
	
	}
	
	void WheelRotation()
	{
		//ROtating wheels when the vehicle moves
		tyre[0].Rotate(GetCollider(0).rpm*6*Time.deltaTime,0,0);
		tyre[1].Rotate(GetCollider(1).rpm*6*Time.deltaTime,0,0);
		tyre[2].Rotate(GetCollider(2).rpm*6*Time.deltaTime,0,0);
		tyre[3].Rotate(GetCollider(3).rpm*6*Time.deltaTime,0,0);
	}
	
	

}
