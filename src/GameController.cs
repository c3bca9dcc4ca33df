/*
 * Runs one level scene. It plays looping gameplay music, starts a game timer and slides the
 * level's name banner in and out. It turns mouse clicks, raycast from Hcamera, into pause, resume,
 * restart, next, menu, siren and camera actions. Pausing and every game-over screen freeze play by
 * setting Time.timeScale to 0, so each way out of a dialog sets it back to 1 before leaving. Other
 * scripts such as Handbrake and GangsterHeathBar read the static isPaused and isGameover flags.
 * GangsterHeathBar ends the level through GameOverMessage, which pauses the timer, plays a win or
 * fail clip and starts a coroutine that shows the result dialog after a delay.
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour
{
    public static bool isPaused;
    public static bool isGameover;
    public static int[] timePerLevel;

    private RaycastHit hit;
    public Camera Hcamera;
    public GameObject Pausebutton;
    public GameObject PauseDialoge;
    public GameObject Gamedialoge;
    public GameObject ResumeButton;
    public GameObject MainMenu;
    public GameObject Restart;
    public GameObject Nextbutton;
    public GameObject RestartGameDailog;
    public GameObject Mainmenudialog;
    public Sprite ThiefEscaped;
    public Sprite civilianKilled;
    public TextMesh MoneyScore;
    public TextMesh TimeScore;
    public AudioClip TouchSound;
    public AudioClip Fail;
    public AudioClip Win;

    Timer timer;
    private bool showads;
    
    private GameObject Siren;
    private bool sirenPlayed;
    /// <summary>
    /// Public, but Start overwrites it with every AudioSource on this object.
    /// </summary>
    public AudioSource[] sirensource;
   
    SpriteRenderer levelNameSprite;
    public GameObject InsideCamera;
    public GameObject CameraButton;
    Vector3 StartCameraposition;
    public AudioClip Vocal;
    public AudioClip GamePlaySound;
    GameObject MapCamera ;

    /// <summary>
    /// Set only by the time-up ending, GameOverMessage(1).
    /// </summary>
    public static bool Timesup; 
    

    private void Start()
    {
        Vocal = Resources.Load("Sounds/Vocal", typeof(AudioClip)) as AudioClip;
        GamePlaySound = Resources.Load("Sounds/GP", typeof(AudioClip)) as AudioClip;
        
        transform.GetComponent<AudioSource>().playOnAwake = false;
        MapCamera = GameObject.Find("MapCamera");
        transform.GetComponent<AudioSource>().clip = GamePlaySound;
        transform.GetComponent<AudioSource>().loop = true;
        // The audio property reaches the same AudioSource that was just configured, so this starts
        // the looping gameplay clip.
        audio.Play();
        RenderSettings.fogDensity = 0f;
       StartCameraposition = transform.position;
        // Static fields survive scene loads, so a restart or next level would otherwise begin
        // already paused or over.
        isPaused = false;
        isGameover = false;
        Timesup = false;
        CreateTimer();
        timePerLevel = new int[] { 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100};
        Siren = GameObject.Find("Siren");
        sirensource = GetComponents<AudioSource>();

        MoneyScore.anchor = TextAnchor.MiddleLeft;
        TimeScore.anchor = TextAnchor.MiddleLeft;
        MoneyScore.characterSize =13;
        TimeScore.characterSize = 13;

        MoveTheLevelNumber();

        // Cached for the siren tap handled in Update.
        policeLights = FindObjectOfType(typeof(PoliceLights)) as PoliceLights;
    }

    void MoveTheLevelNumber()
    {
        levelNameSprite = GameObject.Find("Names").GetComponent<SpriteRenderer>();
        // Scene index minus 1 is the level number, matching the picker loading levelIndex + 2;
        // scene 5 loads sprite Names/l4.
        Sprite name = Resources.Load("Names/l" + (Application.loadedLevel-1),typeof(Sprite)) as Sprite;
        levelNameSprite.sprite = name;

        // The banner eases to x = 7.06 over 2.5 s, then iTween calls MoveBack on this object,
        // which slides it out to x = 20.9.
        iTween.MoveTo(levelNameSprite.gameObject, iTween.Hash("x", 7.06f, "time", 2.5f, "easetype", iTween.EaseType.easeInOutElastic, "oncomplete", "MoveBack", "oncompletetarget", transform.gameObject));
    }

    void MoveBack()
    {
        iTween.MoveTo(levelNameSprite.gameObject, iTween.Hash("x", 20.9f,  "time", 2.5f, "easetype", iTween.EaseType.easeInOutElastic));
    }

    private void LateUpdate()
    {

    }

    private PoliceLights policeLights;
    private void Update()
    {

        // Update keeps running while Time.timeScale is 0, which is how the dialog buttons still
        // respond during pause and after game over.
        Ray ray = Hcamera.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit))
        {
            if (Input.GetMouseButtonDown(0))
            {
                // Only one collider is hit per click, so at most one of these checks matches;
                // Pause is ignored once the game is over.
                if (hit.collider.gameObject == Pausebutton && !isGameover) // game pause
                {
                    GamePause();
                    if (Application.platform == RuntimePlatform.Android)
                    {
                    }

                    audio.PlayOneShot(TouchSound);
                }

                if (hit.collider.gameObject == Restart)
                {
                    audio.PlayOneShot(TouchSound);
                    if (Application.platform == RuntimePlatform.Android)
                    {   
                        AdMob.showInterstitial();
                    }

                    RestartGame();
                }

                if (hit.collider.gameObject == ResumeButton)
                {
                    audio.PlayOneShot(TouchSound);
                    if (Application.platform == RuntimePlatform.Android)
                    {
                    }
                    ResumeGame();
                }

                if (hit.collider.gameObject == Nextbutton)
                {
                    audio.PlayOneShot(TouchSound);
                    if (Application.platform == RuntimePlatform.Android)
                    {
                        LeadBoltWrapper.LoadInterstitial();
                    }
                    NextButton();
                }

                if (hit.collider.gameObject == MainMenu)
                {
                    audio.PlayOneShot(TouchSound);
                    // RateUS counts this trip to the menu before the scene changes.
                    RateUS();
                    MainMenuDialoge();
                }


                if (hit.collider.gameObject == Mainmenudialog)
                {
                    audio.PlayOneShot(TouchSound);
                    RateUS();
                    MainMenuDialoge();
                }

                if (hit.collider.gameObject == RestartGameDailog)
                {
                    audio.PlayOneShot(TouchSound);
                    if (Application.platform == RuntimePlatform.Android)
                    {
                        AdMob.showInterstitial();
                    }
                    RestartGame();
                }
                // Siren and camera toggles only act in live play: level not complete, not paused,
                // not over, and Counter.IsCameraAnimated set.
                if (hit.collider.gameObject == Siren && !Counter.Complete && !isPaused && !isGameover && Counter.IsCameraAnimated)
                {
                    policeLights.ToggleSiren();
                }
                if (hit.collider.gameObject == CameraButton && !Counter.Complete && !isPaused && !isGameover && Counter.IsCameraAnimated)
                {
                    if (InsideCamera.activeSelf)
                    {
                        InsideCamera.SetActive(false);
                    }
                    else
                    {
                        InsideCamera.SetActive(true);
                    }
                }
            }
        }
    }

    private void CameraMove()
    {
        transform.GetComponent<SmoothFollow>().SetTarget(GameObject.Find("PoliceCar").transform);
    }

    void CreateTimer()
    {
        GameObject TimerObject = new GameObject("TimerGame");
        timer = TimerObject.AddComponent<Timer>();

        timer.SetTimeDuration(100);
        timer.Start();
    }

    private void GamePause()
    {
        Time.timeScale = 0f;
        PauseDialoge.SetActive(true);
        Debug.Log("Called");
        // The map camera stays off while the pause dialog shows; ResumeGame turns it back on.
        MapCamera.SetActive(false);
        isPaused = true;
        
    }

    /// <summary>
    /// The count climbs by one per call and stops at 2: 0 → 1 → 2. The menu scenes show their rate
    /// dialog at 2 and reset it to 0. A stored 3 is never raised, so the dialog stays away.
    /// </summary>
    private void RateUS()
    {
        if (PlayerPrefs.GetInt("rateus") < 2)
        {
            PlayerPrefs.SetInt("rateus", PlayerPrefs.GetInt("rateus") + 1);
        }
        PlayerPrefs.SetInt("ad_flag", 2);
    }

    private void NextButton()
    {
        Time.timeScale = 1f;
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    private void MainMenuDialoge()
    {
        Time.timeScale = 1;
        Application.LoadLevel(0);
        
    }
    
    private void ResumeGame()
    {
        PauseDialoge.SetActive(false);
        MapCamera.SetActive(true);
        Time.timeScale = 1;
        isPaused = false;
       
    }

    private void RestartGame()
    {  
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Any other value only hides the map camera. Example: GameOverMessage(3) sets isGameover,
    /// pauses the timer, plays Fail and, after two seconds, shows the civilian-killed dialog.
    /// </summary>
    public void GameOverMessage(int val) //1,2,3 Timeup,gamecomplete and civilion killed
    {   
        MapCamera.SetActive(false);
        if (val == 1)
        {
            StartCoroutine(TimesUp());
            isGameover = true;
            Timesup = true;
            showads = true;
            timer.pause();
            LooseSound();
        }

        if (val == 2)
        {
            StartCoroutine(GameComplete());
            isGameover = true;
            showads = true;
            timer.pause();
            WinningSound();
        }

        if (val == 3)
        {
            StartCoroutine(CivilianKilled());
            isGameover = true;
            showads = true;
            timer.pause();
            LooseSound();
        }

        // Each known case sets showads and it is cleared right after, so one interstitial ad is
        // requested per game over on Android.
        if (showads)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                ChartboostSDK.CBExternal.showInterstitial(ChartboostSDK.CBLocation.Default);
            }
            showads = false;
        }
    }

   


    IEnumerator TimesUp()
    {
        // WaitForSeconds counts scaled time, so the dialog comes after 2 s of running play;
        // timeScale drops to 0 only once the dialog is filled.
        yield return new WaitForSeconds(2f);
        if (Application.platform == RuntimePlatform.Android)
        {
            Debug.Log("temp");
        }

        Gamedialoge.SetActive(true);
        Gamedialoge.GetComponent<SpriteRenderer>().sprite = ThiefEscaped;
        Nextbutton.SetActive(false);
        TimeScore.gameObject.SetActive(true);
        // Shows the stored time and Score without changing them, unlike the winning screen.
        TimeScore.text = PlayerPrefs.GetInt("time").ToString() + " Sec";
        MoneyScore.gameObject.SetActive(true);
        MoneyScore.text = PlayerPrefs.GetInt("Score").ToString();
      
        Time.timeScale = 0;
    }

    IEnumerator GameComplete()
    {
        yield return new WaitForSeconds(4f); 
        if (Application.platform == RuntimePlatform.Android)
        {
            Debug.Log("temp");
        }
        Gamedialoge.SetActive(true);
        timer.pause();
       
        // Unlocks a level only when clearing the highest unlocked one. With levels = 3, scene 4
        // (level 3) gives 3 <= 3 and stores 4; replaying scene 3 (level 2) gives 3 <= 2 and leaves
        // it.
        if (PlayerPrefs.GetInt("levels") <= (Application.loadedLevel - 1))
        {
            PlayerPrefs.SetInt("levels", PlayerPrefs.GetInt("levels") + 1);
        }
        // Next is offered for scene indices below 21, which are levels 1 to 19.
        if (Application.loadedLevel < 21)
        {
            Nextbutton.SetActive(true);
        }
        else
        {
            Nextbutton.SetActive(false);
        }

        TimeScore.gameObject.SetActive(true);
        MoneyScore.gameObject.SetActive(true);
        // ScoreCalculate both adds and saves, so a win's reward is stored here.
        MoneyScore.text =  ScoreCalculate().ToString();

        TimeScore.text = PlayerPrefs.GetInt("time").ToString() + " Sec";


        Time.timeScale = 0;
    }

    IEnumerator CivilianKilled()
    {
        yield return new WaitForSeconds(2f);
        if (Application.platform == RuntimePlatform.Android)
        {
            timer.pause();
        }
        Debug.Log("temp");

        Gamedialoge.SetActive(true);
        Gamedialoge.GetComponent<SpriteRenderer>().sprite = civilianKilled;
        Nextbutton.SetActive(false);
        TimeScore.gameObject.SetActive(true);
        TimeScore.text = PlayerPrefs.GetInt("time").ToString() + " Sec";
        MoneyScore.gameObject.SetActive(true);
        MoneyScore.text = PlayerPrefs.GetInt("Score").ToString();
        Time.timeScale = 0;
    }

    /// <summary>
    /// Adds 1000 to the stored Score and saves it, so rewards build up across wins: 0 gives 1000,
    /// 2500 gives 3500.
    /// </summary>
    private int ScoreCalculate()
    {
        int Total = PlayerPrefs.GetInt("Score") == 0 ? 1000 : 1000 + PlayerPrefs.GetInt("Score");
        PlayerPrefs.SetInt("Score", Total);
        return Total;
    }


    void WinningSound()
    {
        // Replaces the music clip on the same AudioSource and keeps the loop flag set in Start.
        transform.GetComponent<AudioSource>().clip = Win;
        audio.Play();
    }

    void LooseSound()
    {
        transform.GetComponent<AudioSource>().clip = Fail;
        audio.Play();
    }
}
