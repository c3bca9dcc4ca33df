/*
 * For each render of this camera during the first six seconds after Start, switches off every
 * light in reverseLight; afterwards it leaves them as they are.
 */
using UnityEngine;

public class LightEnabled : MonoBehaviour {
    public Light []reverseLight;
    float startTime;
	
	void Start ()
    {
        startTime = Time.time;
	}

	void Update ()
    {
       
	}
    void OnPreRender(){
        DisableTheLights();
    }
    void DisableTheLights()
    {
        if (startTime +6  > Time.time)
        {
            foreach(Light l in reverseLight)
            {
                l.enabled = false;
            }
        }
    }
}
