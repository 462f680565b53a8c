/*
 * Button handlers for choosing a scene: each one plays the AudioSource clip that Start fetched.
 * The terrain buttons also show the loading image, save 1 or 2 under "Secen" and load scene 3 or
 * 4, while back loads scene 1.
 */
using UnityEngine;

public class SceneSelection : MonoBehaviour
{
		public GameObject LoadingImage;
		AudioSource audioSource;
		// Use this for initialization
		void Start ()
		{
				audioSource = GetComponent<AudioSource> ();
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		public void BoatTerrain ()
		{
				audioSource.PlayOneShot (audioSource.clip);
				LoadingImage.SetActive (true);
				PlayerPrefs.SetInt ("Secen", 1);
				Application.LoadLevel (3);
		}

		public void IslandTerrain ()
		{
				audioSource.PlayOneShot (audioSource.clip);
				LoadingImage.SetActive (true);
				PlayerPrefs.SetInt ("Secen", 2);
				Application.LoadLevel (4);
		}

		public void BackButton ()
		{
				audioSource.PlayOneShot (audioSource.clip);
				Application.LoadLevel (1);
		}
}
