/*
 * Flips the level list between two pages, showing only the arrow that leads to the hidden page,
 * and loads the MainMenu scene on back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour {

    public GameObject LeftBtn;
    public GameObject RightBtn;
    public GameObject Page1;
    public GameObject Page2;

  

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}



    /// <summary>
    /// Both handlers set all four objects, so the page and arrow states stay paired no matter which
    /// page was shown before.
    /// </summary>
    public void RightButton()
    {
        Page1.SetActive(false);
        Page2.SetActive(true);
        LeftBtn.SetActive(true);
        RightBtn.SetActive(false);
    }

    public void LeftButton()
    {
        Page1.SetActive(true);
        Page2.SetActive(false);
        LeftBtn.SetActive(false);
        RightBtn.SetActive(true);
    }

    public void BackButton()
    {
        SceneManager.LoadScene("MainMenu");
    }

}
