/*
 * Shows the start menu, and when the player clicks the start button object, hides the menu, shows
 * a loading object briefly, then enables gameplay components found by tag and shows the walking
 * character and checklist.
 */
using UnityEngine;
using System.Collections;

public class LevelStart : MonoBehaviour {

	public GameObject MD; public GameObject LSB; public GameObject Loading;
	public GameObject pizzaWalkChar;public GameObject checklist;
	public Camera cam;private RaycastHit hit;private Ray ray;

	private void Start () {
		MD.SetActive(true);
	}

	private void Update () {
		ray = cam.ScreenPointToRay(Input.mousePosition);
		// The raycast must hit a collider, so clicks on objects without one do nothing.
		if(Input.GetMouseButtonDown(0)&&Physics.Raycast(ray,out hit)){
			if(hit.collider.gameObject==LSB){
				MD.SetActive(false);
				Loading.SetActive(true);
				StartCoroutine("levelStart");
			}
		}
	}

	IEnumerator levelStart(){
		yield return new WaitForSeconds(0.1f);
		Loading.SetActive(false);
		// If no object has one of these tags, the lookup returns null and the remaining steps do
		// not run.
		GameObject.FindWithTag("carPlayer").GetComponent<Rotation>().enabled=true;
		GameObject.FindWithTag("pause").GetComponent<BoxCollider>().enabled=true;	//Pause activado
		GameObject.FindWithTag("cash").GetComponent<MeshRenderer>().enabled=true;	//Cash activado
		GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled=true;	//Time activado
		pizzaWalkChar.SetActive(true);
		checklist.SetActive(true);
	}
}
