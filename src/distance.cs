using UnityEngine;

public class distance : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Only the speed is logged, every frame.
		Debug.Log(rigidbody.velocity.magnitude);
	}
}
