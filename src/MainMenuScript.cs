using UnityEngine;

public class MainMenuScript : MonoBehaviour {

	AudioSource audioSource;
	// Use this for initialization
	void Start () {
	
		audioSource = this.gameObject.GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void PlayButton()
	{
		audioSource.PlayOneShot (audioSource.clip);
		// Loads scene 1 right after starting the click sound.
		Application.LoadLevel (1);
	}

}
