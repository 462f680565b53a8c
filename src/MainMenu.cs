/*
 * Lets the player cycle through four boats on the menu, playing an outgoing animation on the old
 * boat and an incoming one on the new. Play stores the chosen boat and loads scene 1. A two-second
 * lockout through Invoke ignores switch requests while the previous animations run, and Escape
 * quits the application.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public AudioClip OnButtonClick;
    public AudioSource audio;
    public GameObject[] Boats;
    public Button LeftButton;
    public Button RightButton;
    private int boatNumber;
    /// <summary>
    /// Cleared by Left and Right and set again by WaitForNextAnimation two seconds later; clicks in
    /// between do nothing.
    /// </summary>
    private bool playAnimation = true;

    // Use this for initialization
    void Start()
    {
        boatNumber = 0;
        Time.timeScale = 1;
        Boats[boatNumber].GetComponent<Animation>().Play("Boat Animation");
        

    }
    static string outputMessage = string.Empty;
   
     void Update()
    {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
		    Application.Quit();
		}
	}

	void WaitForNextAnimation()
    {
        playAnimation = true;
    }

    public void Left()
    {
        if (playAnimation)
        {
            Boats[boatNumber].GetComponent<Animation>().Play("Boat Animation1");
            if (boatNumber == 0)
            {
                // The index wraps from the first boat to the fourth, and in Right from the fourth
                // back to the first, so it stays within 0 to 3; Boats therefore needs four
                // entries.
                boatNumber = 3;
            }
            else
            {
                boatNumber--;
            }
            Boats[boatNumber].GetComponent<Animation>().Play("Boat Animation");
            playAnimation = false;

            Invoke("WaitForNextAnimation", 2f);
        }
    }
    public void Right()
    {
        if(playAnimation)
        {
            Boats[boatNumber].GetComponent<Animation>().Play("Boat Animation1");
            if (boatNumber == 3)
            {
                boatNumber = 0;
            }
            else
            {
                boatNumber++;
            }
            Boats[boatNumber].GetComponent<Animation>().Play("Boat Animation");
            playAnimation = false;
            Invoke("WaitForNextAnimation", 2f);
        }
    }

    public void Play()
    {
        audio.PlayOneShot(OnButtonClick);
        // Stored one-based as 1 to 4; the gameplay controller's Awake maps these values to the
        // boat's first to fourth child.
        PlayerPrefs.SetInt("boat", boatNumber+1);
        SceneManager.LoadScene(1);
    }
}
