using UnityEngine;

public class Player : MonoBehaviour {

	public GameObject ResetButton;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col)
	{
		// A Stuck trigger freezes the boat and disables steering, leaving only the reset button.
		if (col.tag == "Stuck") {
			this.gameObject.GetComponent<Rigidbody>().isKinematic=true;
			this.gameObject.GetComponent<ShipController>().enabled=false;
			ResetButton.SetActive(true);
		}
	}


}
