/*
 * Runs a main menu driven by raycast clicks from this object's camera. Start sets timeScale back
 * to 1 because a game scene may have left it at 0. While the rate dialog is open, isDisable blocks
 * Play, FeedBack and MoreApps, and only yes or No closes it. Play loads scene 1, the level picker.
 */
using UnityEngine;

public class MainMenuScene : MonoBehaviour {

	public GameObject backGroundImage;
	public GameObject PlayButton;
	public GameObject FeedBack;
	public GameObject MoreApps;
	
	RaycastHit hit;
	public AudioClip Click;
	private AndroidJavaClass exitClass;
	private AndroidJavaObject exitClassObject;
    public GameObject rateUsDialoge;
    public GameObject yes;
    public GameObject No;
    bool isDisable;

    void Start(){

        Time.timeScale = 1;
        isDisable = false;
        if (Application.platform == RuntimePlatform.Android)
        {
        }
        ShowDailoge();

    }
    void ShowDailoge()
    {
        // The game scene's RateUS raises the count to 2 on its second call; here 2 shows the
        // dialog and resets it to 0. A 3, stored by yes, stops the dialog for good.
        if (PlayerPrefs.GetInt("rateus") > 1 && PlayerPrefs.GetInt("rateus") < 3)
        {
            rateUsDialoge.SetActive(true);
            PlayerPrefs.SetInt("rateus", 0);
            isDisable = true;
        }
        else if (PlayerPrefs.GetInt("rateus") == 2)
        {
            PlayerPrefs.SetInt("rateus", 0);
        }
    }
	void OnApplicationQuit() {
	}
	void LikeUS()
    {

    }

	void Update () {
        
		if (Input.GetKeyDown(KeyCode.Escape) && Application.platform == RuntimePlatform.Android) {
		}
		Ray ray = camera.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out hit)) {
			if (Input.GetMouseButtonDown (0)) {

				if (hit.collider.gameObject == PlayButton && !isDisable) {

                    audio.PlayOneShot(Click);
					Application.LoadLevel(1);
				}

				if (hit.collider.gameObject == FeedBack && !isDisable) {

					audio.PlayOneShot(Click);
                   

				}

				if (hit.collider.gameObject == MoreApps && !isDisable) {

					audio.PlayOneShot(Click);
										
				}
                if (hit.collider.gameObject == yes)
                {
                    rateUsDialoge.SetActive(false);
                    audio.PlayOneShot(Click);
                    LikeUS();
                    PlayerPrefs.SetInt("rateus", 3);
                    isDisable = false;
                }
                if (hit.collider.gameObject == No)
                {
                    rateUsDialoge.SetActive(false);
                    audio.PlayOneShot(Click);
                    isDisable = false;
  
                }
			}
		}
	}


}
