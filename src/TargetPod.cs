/*
 * Each frame, turns this object to face the parking spot chosen by the shared counter
 * heicalcollision.parkingcounter, and switches on spots two to four as the counter reaches them.
 */
using UnityEngine;

public class TargetPod : MonoBehaviour {
	public GameObject parking1;
	public GameObject parking2;
	public GameObject parking3;
	public GameObject parking4;

	// Use this for initialization
	void Start () 
	{

	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Values outside 0 to 3 match no branch, so the object keeps its last facing.
		if (heicalcollision.parkingcounter == 0) {
			transform.LookAt(parking1.transform);
		}

		if (heicalcollision.parkingcounter == 1) {
			transform.LookAt(parking2.transform);
			parking2.SetActive(true);
		}

		if (heicalcollision.parkingcounter == 2) {
			transform.LookAt(parking3.transform);
			parking3.SetActive(true);
		}

		if (heicalcollision.parkingcounter == 3) {
			parking4.SetActive(true);
			transform.LookAt(parking4.transform);
		}


	}
}
