/*
 * Runs a main menu with public methods for play, feedback, rating and more apps. Start runs the
 * rate check, loads the ad networks and, on Android, starts an analytics session and creates a
 * native exit dialog. Escape later shows that dialog after an interstitial ad. While the rate
 * dialog shows, Active(false) disables the three menu buttons; LikeUS and Dissmiss close it and
 * re-enable them.
 */
using UnityEngine;
using UnityEngine.UI;
public class NewMainMenu : MonoBehaviour {
    public GameObject rateUsDialoge;
    private AndroidJavaClass exitClass;
    private AndroidJavaObject exitClassObject;
    public GameObject Play;
    public GameObject Feedback;
    public GameObject moreApps;
    void Start()
    {
        ShowDailoge();
        AdNetworkID_Android.LoadAdNetworks();
        AdNetworkID_Android.loadMainMenu();

        if (Application.platform == RuntimePlatform.Android)
        {
            FlurryAgent.Instance.onStartSession(AdNetworkID_Android.FLURRY_ID);
			
            exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
            exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
            exitClassObject.Call("CreateExitDialog");
        }
    }
    void OnApplicationQuit()
    {
        FlurryAgent.Instance.logEvent("End Of Session");
        FlurryAgent.Instance.onEndSession();
    }

    void Update()
    {
        // exitClassObject is created in Start only on Android, so this Escape handling is limited
        // to that platform.
        if (Input.GetKeyDown(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
        {
			AdMob.showInterstitial();
            exitClassObject.Call("ShowExitDialog");
        }
    }

    public void PlayButton()
    {
        Application.LoadLevel(1);
    }

    void ShowDailoge() {
        
        // Shows the dialog when the count is 2, the value RateUS reaches on its second call, and
        // resets it to 0.
        if (PlayerPrefs.GetInt("rateus") > 1 && PlayerPrefs.GetInt("rateus") < 3)
        {
            rateUsDialoge.SetActive(true);
            Active(false);

            PlayerPrefs.SetInt("rateus",0);
        }
        else if (PlayerPrefs.GetInt("rateus") == 2)
        {
            PlayerPrefs.SetInt("rateus", 0);
        }
    }

    public void FeedBack()
    {
        AndroidJavaObject adJavaObject;
        AndroidJavaClass MyJavaClass = new AndroidJavaClass("com.oas.emailcompose.EmailActivity");
        adJavaObject = MyJavaClass.CallStatic<AndroidJavaObject>("instance");
        // Hands the subject, package name, version and address constants to sendEmail on a native
        // Android class.
        adJavaObject.Call("sendEmail", AdNetworkID_Android.EMAIL_SUBJECT, AdNetworkID_Android.PACKAGE_NAME,
            AdNetworkID_Android.EMAIL_VERSION, AdNetworkID_Android.EMAIL_ID);
    }


    public void LikeUS()
    {
        // Storing 3 keeps the dialog away for good, since RateUS only raises values below 2.
        PlayerPrefs.SetInt("rateus",3);
        Application.OpenURL("market://details?id="+AdNetworkID_Android.PACKAGE_NAME);
        rateUsDialoge.SetActive(false);
        Active(true);
    }

    public void Dissmiss() {

        rateUsDialoge.SetActive(false);
        Active(true);
    }



    public void MoreApps()
    {
        Application.OpenURL(AdNetworkID_Android.MORE_APPS_URL);
    }

    void Active(bool interactable) {
        Play.GetComponent<Button>().interactable = interactable;
        Feedback.GetComponent<Button>().interactable = interactable;
        moreApps.GetComponent<Button>().interactable = interactable;
    }

}
