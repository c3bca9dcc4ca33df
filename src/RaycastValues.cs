/*
 * Holds default sensor settings in one lazily created, shared object.
 */
using UnityEngine;

public class RaycastValues {
	public static RaycastValues instance;
	public float distanceFromBody=2.6f;
	public float SensorLength=20F;
	public float RightAngle=14.8f;
	public float Leftangle=13.5f;
	public float Rightsensorlength=0.72f;
	public float leftSensorlength=0.78f;
	
	public static RaycastValues Instance
	{
		get {
			// The first read of Instance creates the object, and later reads return that same
			// object.
			if (instance == null) 
			{
				instance = new RaycastValues();
			}
			return instance;
		}
	}
}
