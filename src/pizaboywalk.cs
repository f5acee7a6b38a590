using UnityEngine;
using System.Collections;

public class pizaboywalk : MonoBehaviour {
	public GameObject gamecontrols;
	// Use this for initialization
	void Start () {
		this.StartCoroutine ("endWalk");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator endWalk()
	{
		yield return new WaitForSeconds (30f);
		// Destroy takes effect at the end of the frame, so the lines after it still run.
		Destroy(this.gameObject);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("SetTar2");
		GameObject.FindWithTag ("Player").GetComponent<Rotation>().enabled=true;
		gamecontrols.SetActive (true);
	}
}
