using UnityEngine;

public class distance : MonoBehaviour {
	Vector3 currentpos;
	// Use this for initialization
	void Start () {
		currentpos=transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// dis is computed but never used; only the speed is logged, every frame.
		Vector3 dis=transform.position-currentpos;
		Debug.Log(rigidbody.velocity.magnitude);
	}
}
