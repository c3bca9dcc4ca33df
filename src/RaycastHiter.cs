/*
 * Casts three obstacle rays every frame, each SensorLength long and starting distancrFromBody
 * ahead of the object: one straight forward, one shifted right by RightSensorlength and one
 * shifted left by LeftSensorlength. Each hit is drawn as a red debug line and its collider name is
 * logged. All three casts write into the one hit field in turn.
 */
using UnityEngine;

public class RaycastHiter : MonoBehaviour {
	private RaycastHit hit;
	public float distancrFromBody;
	public float SensorLength;
	private Vector3 pos;
	public float RightAngle;
	public float LeftAngle;
	public float RightSensorlength;
	public float LeftSensorlength;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		CenterSensor();
	}

	void CenterSensor()
	{
		pos=transform.forward;

		if(Physics.Raycast(transform.position + (transform.forward*distancrFromBody),pos,out hit,SensorLength))
		{
			Debug.DrawLine(transform.position + (transform.forward*distancrFromBody),hit.point,Color.red);
			Debug.Log(hit.collider.name);
		}
		// A positive angle about transform.up turns forward toward transform.right, so a
		// RightAngle of 14.8 aims this ray 14.8 degrees to the right, and the left ray uses the
		// negated LeftAngle.
		if(Physics.Raycast(transform.position + (transform.right*RightSensorlength)+ (transform.forward*distancrFromBody),Quaternion.AngleAxis(RightAngle, transform.up) *transform.forward,out hit,SensorLength))
		{
			Debug.DrawLine(transform.position + (transform.right*RightSensorlength)+ (transform.forward*distancrFromBody),hit.point,Color.red);
			Debug.Log(hit.collider.name);
		}
		if (Physics.Raycast(transform.position + (-transform.right*LeftSensorlength)+ (transform.forward*distancrFromBody),Quaternion.AngleAxis(-LeftAngle, transform.up) *transform.forward,out hit,SensorLength))
		{
			Debug.DrawLine(transform.position + (-transform.right*LeftSensorlength)+ (transform.forward*distancrFromBody),hit.point,Color.red);
			Debug.Log(hit.collider.name);
		}

	}
}
