using UnityEngine;

public class MainMenuScript : MonoBehaviour {

	AudioSource ad;
	// Use this for initialization
	void Start () {
	
		ad = this.gameObject.GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void PlayButton()
	{
		ad.PlayOneShot (ad.clip);
		// Loads scene 1 right after starting the click sound.
		Application.LoadLevel (1);
	}

}
