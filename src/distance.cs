using UnityEngine;

public class distance : MonoBehaviour {
	Vector3 currentpos;
	// Use this for initialization
	void Start () {
		currentpos=transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Only the speed is logged, every frame.
		Debug.Log(rigidbody.velocity.magnitude);
	}
}
