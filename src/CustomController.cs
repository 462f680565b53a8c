/*
 * Runs one timed boat level. Awake reads the saved boat choice and the current level's position
 * from LevelManager, then shows one boat model, places the object tagged Boat and enables one
 * path. Start loads the level's time limit and number into the HUD and the win and fail texts.
 * Each frame Update counts timer down by Time.deltaTime and swaps star pairs as each third of the
 * limit passes, and Timer redraws the mm : ss clock or opens the lose dialog at zero. The public
 * handlers, wired to buttons, pause, resume, reload, leave, advance a level or switch among four
 * cameras, and most of them reset Time.timeScale, which pausing and losing set to 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



public class CustomController : MonoBehaviour
{

    public	AudioClip OnButtonClick;
    public AudioSource audio;
    public  GameObject[] Paths;

    public Text FailedTargetTime;
    public Text WinTargetTime;
    public Text FailedMissionNumber;
    public Text WinMissionNumber;
	public GameObject MainCamera;
    public GameObject TopCamera;
    public GameObject InSideCamera;
    public GameObject FrontCamera;
    public GameObject loading;




    private bool stopTimer = false;
	/// <summary>
	/// While false, Update lowers timer each frame; once true the countdown holds, but the clock
	/// display and the loss check still run unless stopTimer is set.
	/// </summary>
	public bool isFinishedLevel = false;
	bool isTotalScore = true;
	/// <summary>
	/// Seconds left, kept as a float so it can be lowered by fractional frame times; the int fields
	/// min, sec and TotalSeconds are derived from it.
	/// </summary>
	float timer = 900.0f;
    
	/// <summary>
	/// Start copies this inspector value into timer, and the level's Time replaces it on the next
	/// line; after that, Update keeps it equal to the truncated timer.
	/// </summary>
	public int TotalSeconds=70;

    public Text timeText;
    public Text MissionText;
   
    public int min = 0;
    public int sec = 0;

    public int score;
    public int levelNum;
    private int ScoreCounter;
    private int RemainingTime;
    /// <summary>
    /// Update indexes this array up to 11. Pairs 0/1, 2/3 and 4/5 are switched off and pairs 6/7,
    /// 8/9 and 10/11 switched on as each third of the time runs out, so it needs at least twelve
    /// entries.
    /// </summary>
    public GameObject[] Stars;
    /// <summary>
    /// One third of the level's Time, by integer division: a Time of 130 gives 43, so the star
    /// thresholds fall at 86 and 43 seconds left.
    /// </summary>
    int timeforStars;

    string minsString;
    string secString;

    [Space(20)]
    public GameObject loseDialog;


    [Space(20)]
    public GameObject pauseDialog;

	void Awake()
    {

        // The value saved by the menu as 1 to 4 picks the first to fourth child of the Boat
        // object; 0 (nothing saved) or any other value falls back to the first child, so that
        // object needs at least four children.
        if (PlayerPrefs.GetInt("boat") == 1)
        {
            GameObject.FindGameObjectWithTag("Boat").transform.GetChild(0).gameObject.SetActive(true);

        }
        else if (PlayerPrefs.GetInt("boat") == 2)
        {
            GameObject.FindGameObjectWithTag("Boat").transform.GetChild(1).gameObject.SetActive(true);

        }
        else if (PlayerPrefs.GetInt("boat") == 3)
        {
            GameObject.FindGameObjectWithTag("Boat").transform.GetChild(2).gameObject.SetActive(true);

        }
        else if (PlayerPrefs.GetInt("boat") == 4)
        {
            GameObject.FindGameObjectWithTag("Boat").transform.GetChild(3).gameObject.SetActive(true);

        }
        else
        {
            GameObject.FindGameObjectWithTag("Boat").transform.GetChild(0).gameObject.SetActive(true);

        }

        // Each PlayerPosition from Position1 to Position20 maps to Paths[N-1] plus a fixed spawn
        // point and a heading of 0 or 90 degrees about the Y axis, so Paths needs twenty entries;
        // several positions share the same spawn point but enable different paths.
        if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position1)
        {
            GameObject.FindGameObjectWithTag("Boat").transform.position = new Vector3(311, 47f, -572.3f);
            Paths[0].SetActive(true);
            GameObject.FindGameObjectWithTag("Boat").transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position2)
        {
            GameObject.FindGameObjectWithTag("Boat").transform.position = new Vector3(311, 47f, -572.3f);
            Paths[1].SetActive(true);
            GameObject.FindGameObjectWithTag("Boat").transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position3)
        {
            GameObject.FindGameObjectWithTag("Boat").transform.position = new Vector3(50f, 47f, -572.3f);
            Paths[2].SetActive(true);
            GameObject.FindGameObjectWithTag("Boat").transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position4)
        {
            GameObject.FindGameObjectWithTag("Boat").transform.position = new Vector3(-77.8f, 47, -287.7f);
            Paths[3].SetActive(true);
            GameObject.FindGameObjectWithTag("Boat").transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position5)
        {
            GameObject.FindGameObjectWithTag("Boat").transform.position = new Vector3(-77.8f, 47, -478.6f);
            Paths[4].SetActive(true);
            GameObject.FindGameObjectWithTag("Boat").transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position6)
        {
            GameObject.FindGameObjectWithTag("Boat").transform.position = new Vector3(400, 47f, -584f);
            Paths[5].SetActive(true);
            GameObject.FindGameObjectWithTag("Boat").transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position7)
        {
            GameObject.FindGameObjectWithTag("Boat").transform.position = new Vector3(175f, 47f, -581.7f);
            Paths[6].SetActive(true);
            GameObject.FindGameObjectWithTag("Boat").transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position8)
        {
            GameObject.FindGameObjectWithTag("Boat").transform.position = new Vector3(56f, 47, -582f);
            Paths[7].SetActive(true);
            GameObject.FindGameObjectWithTag("Boat").transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position9)
        {
            GameObject.FindGameObjectWithTag("Boat").transform.position = new Vector3(-73.5f, 47f, -477f);
            Paths[8].SetActive(true);
            GameObject.FindGameObjectWithTag("Boat").transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position10)
        {
            GameObject.FindGameObjectWithTag("Boat").transform.position = new Vector3(-73.5f, 47f, -477f);
            Paths[9].SetActive(true);
            GameObject.FindGameObjectWithTag("Boat").transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position11)
        {
            GameObject.FindGameObjectWithTag("Boat").transform.position = new Vector3(-82f, 47f, -258f);
            Paths[10].SetActive(true);
            GameObject.FindGameObjectWithTag("Boat").transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position12)
        {
            GameObject.FindGameObjectWithTag("Boat").transform.position = new Vector3(-82f, 47, -362.6f);
            Paths[11].SetActive(true);
            GameObject.FindGameObjectWithTag("Boat").transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position13)
        {
            GameObject.FindGameObjectWithTag("Boat").transform.position = new Vector3(-82f, 47f, -471f);
            Paths[12].SetActive(true);
            GameObject.FindGameObjectWithTag("Boat").transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position14)
        {
            GameObject.FindGameObjectWithTag("Boat").transform.position = new Vector3(138.4f, 47f, -575.9f);
            Paths[13].SetActive(true);
            GameObject.FindGameObjectWithTag("Boat").transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position15)
        {
            GameObject.FindGameObjectWithTag("Boat").transform.position = new Vector3(311, 47f, -575.9f);
            Paths[14].SetActive(true);
            GameObject.FindGameObjectWithTag("Boat").transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position16)
        {
            GameObject.FindGameObjectWithTag("Boat").transform.position = new Vector3(-82f, 47f, -258f);
            Paths[15].SetActive(true);
            GameObject.FindGameObjectWithTag("Boat").transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position17)
        {
            GameObject.FindGameObjectWithTag("Boat").transform.position = new Vector3(-82f, 47f, -362.6f);
            Paths[16].SetActive(true);
            GameObject.FindGameObjectWithTag("Boat").transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position18)
        {
            GameObject.FindGameObjectWithTag("Boat").transform.position = new Vector3(-82f, 47f, -471f);
            Paths[17].SetActive(true);
            GameObject.FindGameObjectWithTag("Boat").transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position19)
        {
            GameObject.FindGameObjectWithTag("Boat").transform.position = new Vector3(138.4f, 47f, -575.9f);
            Paths[18].SetActive(true);
            GameObject.FindGameObjectWithTag("Boat").transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }
        else if (LevelManager.Instance.currentLevel.position == PlayerPosition.Position20)
        {
            GameObject.FindGameObjectWithTag("Boat").transform.position = new Vector3(311, 47f, -575.9f);
            Paths[19].SetActive(true);
            GameObject.FindGameObjectWithTag("Boat").transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }
        else
        {
            // Any other position reuses the spawn point and heading of Position15 together with
            // Paths[14].
            GameObject.FindGameObjectWithTag("Boat").transform.position = new Vector3(311, 47f, -575.9f);
            Paths[14].SetActive(true);
            GameObject.FindGameObjectWithTag("Boat").transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }

    }

	void Start()
	{
		timer = TotalSeconds;
		Time.timeScale = 1;
		// The level's Time is what timer finally holds, and timeforStars is derived from that same
		// value.
		timer = LevelManager.Instance.currentLevel.Time;
		timeforStars = LevelManager.Instance.currentLevel.Time / 3;
		MissionText.text = "" + LevelManager.Instance.currentLevel.LevelNumber;
		levelNum = LevelManager.Instance.currentLevel.LevelNumber;
        FailedMissionNumber.text = ": " + levelNum;
        WinMissionNumber.text = ": " + levelNum;
        // Example: a Time of 130 gives min 2 and sec 10. Unlike Timer, this adds no zero padding,
        // so 125 seconds shows as 2:5 on the target-time texts; with a Time of 0 or less, both
        // strings stay null.
        if (timer > 0)
        {
            min = (int)timer / 60;
            sec = (int)timer % 60;
            minsString = "" + min;
            secString = "" + sec;
        }
        FailedTargetTime.text = minsString + ":" + secString;
        WinTargetTime.text = minsString + ":" + secString;
    }

    public void paused()
    {
        audio.PlayOneShot(OnButtonClick);
        pauseDialog.SetActive(true);
        // Freezing timeScale makes Time.deltaTime 0, so Update keeps running but the countdown
        // stops until Resume restores it.
        Time.timeScale = 0;

    }

    public void Resume()
    {
        audio.PlayOneShot(OnButtonClick);
        Time.timeScale = 1;
        pauseDialog.SetActive(false);


    }


    public void Restart()
    {
        audio.PlayOneShot(OnButtonClick);
        // Time.timeScale is global and carries over into the next scene, so it is reset before the
        // reload. Otherwise, restarting from a paused or lost state would start frozen.
        Time.timeScale = 1;
        loading.SetActive(true);
        // Reloading the current scene index runs Awake and Start again, which rebuilds the boat,
        // path and timer from LevelManager's current level.
        Application.LoadLevel(Application.loadedLevel);

    }


    public void MainMenu()
    {
        audio.PlayOneShot(OnButtonClick);
        Time.timeScale = 1;
        // Scene 0 is loaded with timeScale back at 1 for the same reason as in Restart.
        Application.LoadLevel(0);

    }

    public void Exit()
    {
        // Same as MainMenu but without the click sound.
        Time.timeScale = 1;
        Application.LoadLevel(0);
    }

    public void Next()
    {
        audio.PlayOneShot(OnButtonClick);
        Time.timeScale = 1;

        // levels is zero based and LevelNumber one based, so indexing with the current number
        // yields the next level; after the last of the 20 levels it wraps round to the first.
        LevelManager.Instance.currentLevel = GameObject.Find("LevelController").GetComponent<LevelController>().levels[LevelManager.Instance.currentLevel.LevelNumber % 20];
        // currentLevel now refers to an entry of the persistent LevelController's levels array, so
        // this assignment writes the number into that shared entry. For example, levelNum 5 gives
        // 6, and levelNum 20 gives 1.
        LevelManager.Instance.currentLevel.LevelNumber = levelNum % 20 + 1;
        Debug.Log("Level Number : " + LevelManager.Instance.currentLevel.LevelNumber);
        // Scene 2 is the same gameplay scene that LevelController.GamePlay loads, so Awake and
        // Start set up the newly chosen level.
        Application.LoadLevel(2);
    }

    /// <summary>
    /// Each view handler activates one camera object and deactivates the other three, so exactly
    /// one of the four stays active after any of them runs.
    /// </summary>
    public void InSideCameraView()
    {
        audio.PlayOneShot(OnButtonClick);
        MainCamera.SetActive(false);
        FrontCamera.SetActive(false);
        TopCamera.SetActive(false);
        InSideCamera.SetActive(true);


    }

    public void FrontCameraView()
    {
        audio.PlayOneShot(OnButtonClick);
        InSideCamera.SetActive(false);
        MainCamera.SetActive(false);
        TopCamera.SetActive(false);
        FrontCamera.SetActive(true);


    }

    public void BackCameraView()
    {
        audio.PlayOneShot(OnButtonClick);
        InSideCamera.SetActive(false);
        FrontCamera.SetActive(false);
        TopCamera.SetActive(false);
        MainCamera.SetActive(true);

    }

    public void TopCameraView()
    {
        audio.PlayOneShot(OnButtonClick);
        InSideCamera.SetActive(false);
        MainCamera.SetActive(false);
        FrontCamera.SetActive(false);
        TopCamera.SetActive(true);

    }


    void Update()
    {
        // At most one branch runs per frame, and nothing re-enables the swapped stars, so earlier
        // swaps persist. With a Time of 90 (third 30): the first pair swaps between 60 and 30
        // seconds left, the second between 30 and 1, and the third below 1.
        if ((timeforStars * 2) > timer && timer > timeforStars)
        {
            Stars[0].SetActive(false);
            Stars[1].SetActive(false);
            Stars[6].SetActive(true);
            Stars[7].SetActive(true);
        }
        else if (timer < timeforStars && timer > 1)
        {
            Stars[2].SetActive(false);
            Stars[3].SetActive(false);
            Stars[8].SetActive(true);
            Stars[9].SetActive(true);
        }

        else if (timer < 1)
        {
            Stars[4].SetActive(false);
            Stars[5].SetActive(false);
            Stars[10].SetActive(true);
            Stars[11].SetActive(true);
        }


        if (!isFinishedLevel)
        {
            // Scaled delta time, so pausing or losing (timeScale 0) stops this decrease.
            timer -= Time.deltaTime;
            TotalSeconds = (int)timer;
        }

        // stopTimer is only read here, so the clock and the loss check run every frame while it
        // stays false.
        if (!stopTimer)
        {
            Timer();
        }
    }

    /// <summary>
    /// Setting timeScale to 0 also freezes the countdown in Update, so timer stays where it
    /// stopped.
    /// </summary>
    public void ShowLossDialog()
    {
        loseDialog.SetActive(true);
        Time.timeScale = 0;
    }

    void Timer()
    {

        // Example: timer 65.7 gives min 1 and sec 5, which display as 01 : 05.
        if (timer > 0)
        {
            min = (int)timer / 60;
            sec = (int)timer % 60;
            minsString = "" + min;
            secString = "" + sec;
            // The clock turns red only in the final ten seconds, when min is 0 and sec is 9 or
            // less.
            if ((sec < 10) && (min == 0))
            {
                timeText.color = Color.red;
            }


            if (sec < 10)
            {
                secString = "0" + secString;
            }
            if (min < 10)
            {
                minsString = "0" + minsString;
            }
            timeText.text = minsString + " : " + secString;
        }
        else
        {
            // At zero or below, this runs on every frame that Update reaches Timer, reactivating
            // the dialog and keeping timeScale at 0.
            ShowLossDialog();
        }
    }



}
