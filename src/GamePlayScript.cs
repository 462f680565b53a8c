/*
 * Start picks the boat stored under the "boat" key: a value of 1, 2 or 3 activates the Boats and
 * pannel entries at that value minus one, and any other value activates none. Pause shows an
 * interstitial ad, stops time and shows the pause panel, and resume undoes this. Home and reset
 * show the loading image and then load scene 0 or the current scene. CameraSwitch swaps which of
 * the two cameras renders.
 */
using UnityEngine;

public class GamePlayScript : MonoBehaviour {

	public GameObject[] Boats;
	public GameObject[] pannel;
	public GameObject PausePannel;
	public GameObject LoadingImage;
	public GameObject MainCamera;
	public GameObject SecondaryCamera;
	/// <summary>
	/// True while MainCamera is taken to be the camera that renders.
	/// </summary>
	bool camChk=true;
	// Use this for initialization
	void Start () {
	
		Time.timeScale = 1;
		if (PlayerPrefs.GetInt ("boat") == 1) {
			Boats [0].SetActive (true);
			pannel [0].SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("boat") == 2) {
			Boats [1].SetActive (true);
			pannel [1].SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("boat") == 3) {
			Boats [2].SetActive (true);
			pannel [2].SetActive (true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void pauseButton()
	{
		GameObject.Find ("Ad Controller").GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
			Time.timeScale = 0;
			PausePannel.SetActive (true);


	}
	public void ResumeButton()
	{
		Time.timeScale = 1;
		PausePannel.SetActive (false);
	
	}
	public void HomeButton()
	{
		LoadingImage.SetActive (true);
	     Application.LoadLevel (0);


	}
	public void ResetButton()
	{
		LoadingImage.SetActive (true);
		Application.LoadLevel (Application.loadedLevel);
	}
	public void CameraSwitch()
	{
		if (camChk) {
			MainCamera.GetComponent<Camera>().enabled = false;
			SecondaryCamera.GetComponent<Camera>().enabled = true;
			camChk = false;
		} else {
			MainCamera.GetComponent<Camera>().enabled = true;
			SecondaryCamera.GetComponent<Camera>().enabled = false;
			camChk = true;
		}
	}
		
}
