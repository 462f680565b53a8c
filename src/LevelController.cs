using UnityEngine;
using UnityEngine.SceneManagement;


public class LevelController : MonoBehaviour {

    public GameObject[] Locks;
    public GameObject Loading;
    public LevelManager[] levels;
    public AudioSource audio;
    public AudioClip OnButtonClick;
    static LevelController kept;

    // Use this for initialization
    void Start () {
        // Kept alive across scene loads so the level list stays reachable from the gameplay scene;
        // the one kept from an earlier visit to the list gives way to this one.
        if (kept != null) Destroy(kept.gameObject);
        kept = this;
        DontDestroyOnLoad(transform.gameObject);

        // A missing key reads as 0, so first launch unlocks level 1; the count is capped at 20.
        if (PlayerPrefs.GetInt("OpenLevels") == 0)
        {
            PlayerPrefs.SetInt("OpenLevels", 1);
        }

        if (PlayerPrefs.GetInt("OpenLevels") >= 21)
        {
            PlayerPrefs.SetInt("OpenLevels", 20);
        }

        // With OpenLevels n, locks 0 to n-2 are hidden, leaving the first n levels open.
        for (int i = 1; i < PlayerPrefs.GetInt("OpenLevels"); i++)
        {
            Locks[i - 1].SetActive(false);
        }
    
    }

    // Update is called once per frame
    void Update()
    {

        // Escape steps back from the level list and the gameplay scene only.
        if (Input.GetKeyDown(KeyCode.Escape) && (Application.loadedLevel == 1 || Application.loadedLevel == 2))
        {
            Application.LoadLevel(Application.loadedLevel - 1);
        }
    }


    public void GamePlay(int levelNum)
    {
        audio.PlayOneShot(OnButtonClick);
        // levelNum is one based from the button; the chosen entry is shared, so writing
        // LevelNumber changes the stored level itself.
        LevelManager.Instance.currentLevel = levels[levelNum-1];
        LevelManager.Instance.currentLevel.LevelNumber = levelNum;
        Loading.SetActive(true);
        Application.LoadLevel(2);
    }

    public void Back()
    {
        audio.PlayOneShot(OnButtonClick);
        Application.LoadLevel(Application.loadedLevel - 1);
    }
}
