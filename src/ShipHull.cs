/*
 * Runs a parking attempt for the boat. The Parking1 and Parking2 trigger flags let Update grow a
 * fill bar each frame, the Sphere zone grows it from OnTriggerStay, and leaving a zone drains it.
 * A full bar wins: it shows the win dialog, records the best time, unlocks a level and then stops
 * time. A collision before that loses, through a crash animation and a delayed loss dialog. The
 * shared Fail flag lets only one outcome happen.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShipHull : MonoBehaviour
{
		bool parking1;
		bool parking2;
		/// <summary>
		/// Once true, OnCollisionEnter and the Sphere branch do nothing, so a crash after a win
		/// cannot also show the loss dialog.
		/// </summary>
		bool Fail = false;
		bool HideParking = false;
		/// <summary>
		/// Set on leaving any zone; Update then drains 0.002 per frame until filling is no longer
		/// positive, and then clears it.
		/// </summary>
		bool TriggerExit = false;
		public Text FailedBestTime;
		public Text WinBestTime;
		public Text Score;
		public Text YourTime;
		public Image parkingImageBg;
		public Image parkingImage;
		int parkingPoints;
		public AudioClip OnFailureSound;
		public AudioSource audio;
		public GameObject Failure;
		public GameObject FinalPoint;
		public GameObject crash;
		public GameObject LossDialog;
		public GameObject WinDialog;
		float filling=0;
		int scoreCount = 0;
		int sec;
		// Use this for initialization
		void Start ()
		{
			 // Path child 0 is shown first; each Plane trigger reveals the next child by
			 // parkingPoints.
			 GameObject.FindGameObjectWithTag ("Path").transform.GetChild (0).gameObject.SetActive (true);

		}
	
		// Update is called once per frame
		void Update ()
		{
		     if (filling >0.05f  && HideParking == false) {
				parkingImageBg.gameObject.SetActive (true);
			}
			else{
				parkingImageBg.gameObject.SetActive (false);
			}
			// filling, roughly 0 to 1, is used directly as the bar's x scale.
			parkingImage.transform.localScale = new Vector3 (filling, 1, 1);
			if (TriggerExit) {
				if (filling > 0) {
					filling = filling - 0.002f;
				}
				else{
					TriggerExit = false;
				}
			}

		// Both Parking1 and Parking2 must be touched at once. At 0.002 per frame the bar takes
		// about 500 frames to fill from empty. It stands still while time is stopped, and once a
		// win or crash has set Fail.
		if (parking1 && parking2 && !Fail && Time.timeScale > 0) {
			if (filling < 1) {
				filling = filling + 0.002f;
			} else {
					print ("Inside winning condition");
					HideParking = true;
					parking1 = false;
					parking2 = false;
					if(!WinDialog.activeSelf){
						Debug.Log("Ad calling");
						GameObject.Find("Ad Controller").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
					}
					WinDialog.SetActive (true);
					BestScore ();
					Fail = true;
					// OpenLevels rises only while it is below 21 and not past the current level
					// number: at level 5 a value of 5 becomes 6, but replaying level 3 leaves it
					// at 5.
					if(PlayerPrefs.GetInt("OpenLevels")<21 && PlayerPrefs.GetInt("OpenLevels")<= LevelManager.Instance.currentLevel.LevelNumber){
					PlayerPrefs.SetInt("OpenLevels",PlayerPrefs.GetInt("OpenLevels")+1);
					}
					Invoke ("TimeScaleZero", 3.5f);	
			}
		}	
	}
		private void FailedBestTimeFun(){
			int oldBestTime=PlayerPrefs.GetInt("BestScore_"+LevelManager.Instance.currentLevel.LevelNumber);
			int min = oldBestTime / 60;
			int sec = oldBestTime % 60;
			// Seconds are not padded, so 65 shows as "1:5".
			FailedBestTime.text = "" + min + ":" + sec;
		}
		void BestScore(){
			// A win finishes the level, so the countdown stops and cannot reach the loss at zero.
			GameObject.Find ("_Config").GetComponent<CustomController> ().isFinishedLevel = true;
			sec = GameObject.Find ("_Config").GetComponent<CustomController> ().TotalSeconds;
			// The larger TotalSeconds is kept: a stored 40 and a new 55 give 55.
			if (PlayerPrefs.GetInt ("BestScore_" + LevelManager.Instance.currentLevel.LevelNumber) < sec) {
					PlayerPrefs.SetInt ("BestScore_" + LevelManager.Instance.currentLevel.LevelNumber, sec);	
			}
			int oldBestTime = PlayerPrefs.GetInt ("BestScore_" + LevelManager.Instance.currentLevel.LevelNumber);
			int minYt = sec / 60;
			int secYt = sec % 60;
			int minOt = oldBestTime / 60;
			int secOt = oldBestTime % 60;
			// updateScore runs every 0.05 s and counts Score up to sec * 39 - 1, for example 389
			// when sec is 10.
			InvokeRepeating ("updateScore", 0.0f, 0.05f);
			YourTime.text = "" + minYt + ":" + secYt;
			WinBestTime.text = "" + minOt + ":" + secOt;
				
		}
		void updateScore(){
			if (scoreCount < sec * 39) {
				Score.text =""+ scoreCount;	
				scoreCount++;
			}
		}
		void TimeScaleZero()
		{
			Time.timeScale = 0;
		}
		void OnTriggerStay(Collider other){
			if(other.name == "Parking1")
			{
				parking1 = true;
			}
			if(other.name=="Parking2")
			{
				parking2 = true;
			}
			// The Sphere zone fills faster, 0.003 per step, and wins on its own, once.
			if(other.name=="Sphere" && !Fail){
				if (filling < 1) {
					filling = filling + 0.003f;
				} else {
					Debug.Log("Win Dialog");
					HideParking = true;
					WinDialog.SetActive (true);
					BestScore ();
					Fail = true;
					if (PlayerPrefs.GetInt ("OpenLevels") < 21 && PlayerPrefs.GetInt ("OpenLevels") <= LevelManager.Instance.currentLevel.LevelNumber) {
						PlayerPrefs.SetInt ("OpenLevels", PlayerPrefs.GetInt ("OpenLevels") + 1);
					}
					Invoke ("TimeScaleZero", 1.7f);	
				}
			


			}
		}
		void OnTriggerExit(Collider other){
			if(other.name == "Sphere")
			{
				TriggerExit = true;
			}
			if(other.name == "Parking1")
			{
				parking1 = false;
				TriggerExit = true;

			}
			if(other.name=="Parking2")
			{
				parking2 = false;
				TriggerExit = true;
				
			}
		}
		void OnTriggerEnter(Collider other){
			if (other.name == "Plane") {
			

					parkingPoints++;
					// parkingPoints rises before GetChild, so the first Plane reveals child 1;
					// destroying the Plane stops it from counting twice.
					GameObject.FindGameObjectWithTag ("Path").transform.GetChild (parkingPoints).gameObject.SetActive (true);
					Destroy (other.gameObject);
			}
		}
		void ShowLossDialog()
		{  
			crash.SetActive (false);  
			LossDialog.SetActive (true);
			Failure.GetComponent<Animation> ().Play ();
			FailedBestTimeFun ();
			Invoke ("TimeScaleZero",1.1f);
		}
		/// <summary>
		/// Any collision at all counts as a crash; the loss dialog follows after 1.4 s, and
		/// ShowLossDialog stops time 1.1 s after that.
		/// </summary>
		void OnCollisionEnter(Collision col)
		{
			if(!Fail)
			{
				Fail = true;
				HideParking = true;
				crash.SetActive(true);

				crash.GetComponent<Animation>().Play();
				Invoke("ShowLossDialog",1.4f);

			}
		}
}
