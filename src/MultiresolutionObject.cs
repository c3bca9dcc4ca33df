/*
 * Forces landscape, then multiplies this object's x scale and x position by 480/800 times the
 * screen's aspect ratio. On a 1280x720 screen that is 0.6 × 1.778 ≈ 1.067. MultiScaleX applies the
 * same factor to another object's x position only.
 */
using UnityEngine;

public class MultiresolutionObject : MonoBehaviour {
    public float x;
    public float y;

	// Use this for initialization
	void Start () {
		
		Screen.orientation = ScreenOrientation.LandscapeLeft;

		float width = Screen.width;
		float height = Screen.height;
		
		float w = transform.localScale.x;
		
		float scaledWidth = w*(480f/800f)*(width/height);
        
   		transform.localScale = new Vector3(scaledWidth, transform.localScale.y, transform.localScale.z); 
        
        float x = (transform.localPosition.x)*(480f/800f)*(width/height);
        transform.localPosition = new Vector3(x, transform.localPosition.y, transform.localPosition.z);
        
     }
   	
   	public static void MultiScaleX(GameObject obj){
		float x = (obj.transform.localPosition.x)*(480f/800f)*Screen.width/Screen.height;
        obj.transform.localPosition = new Vector3(x, obj.transform.localPosition.y, obj.transform.localPosition.z);
	}
}
