/*
 * Runs the player vehicle's side of a parking level. Trigger volumes play hurdle and barrier
 * animations. Reaching a named parking bay or the cash counter freezes the vehicle, places it on
 * that bay's reference transform, and starts a timed coroutine that animates the passenger and
 * messages the main camera. Each counted physical hit costs one life icon. Running out of lives,
 * or touching a "cars" trigger, starts the failure sequence, which ends with the failed dialog and
 * time frozen. The static parkingcounter and chk1 are reset in Start, and the result dialogs pause
 * the game by setting Time.timeScale to zero.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class heicalcollision : MonoBehaviour {
	private RaycastHit hit;
	public GameObject parking = null;
	public GameObject parking3 = null;
	public GameObject destinationPoint = null;
    public GameObject parking2 = null;
	public GameObject cashcounter = null;
    public GameObject cashperson = null;
	public GameObject parkingRef = null;
	public GameObject parkingRef2 = null;
	public GameObject parkingRef3 = null;
	public GameObject carperson = null;
	public GameObject car = null;
	/// <summary>
	/// Counts the bays reached. The first bay sets it to 1 and the second and third add one each,
	/// so reaching Parking then Parking2 gives 1 then 2.
	/// </summary>
	public static int parkingcounter = 0;
	public GameObject cashcounterref = null;
    
	public GameObject hummer = null;
	public GameObject htyre1 = null;
	public GameObject htyre2 = null;
	public GameObject htyre3 = null;
	public GameObject htyre4 = null;
	public TextMesh expenseval = null;
	public TextMesh curentbalval = null;
	public TextMesh totalbalval = null;
	public TextMesh lvlbonusval = null;
	
	private int life = 150;
	
	private Camera cam;


	/// <summary>
	/// Life icons, indexed by lifeCount-1; each counted hit hides one of them.
	/// </summary>
	public GameObject[] playerLife;
	public AudioClip completeSound;
	public AudioClip crash;

	public GameObject arrow1 = null;
	public GameObject arrow2 = null;
	public GameObject arrow3 = null;
	public GameObject arrow4 = null;
	
    public GameObject parking22 = null;
	public GameObject parking33 = null;
	public GameObject parking44 = null;
	
	public GameObject wall2 = null;
	public GameObject liefs = null;



    private bool p2, p3, p4;
	private bool p;
	
	public static bool pizzaboy;

	public GameObject gamecontrol = null;
	public GameObject vanObj=null;
	public GameObject hukIcon=null;


	
	void Start ()
	{
		// Static fields keep their values across scene loads, so each start of the level clears
		// them here.
		parkingcounter = 0;
		chk1 = false;
		p= false;
		pizzaboy = false;

		GameObject.FindWithTag ("pause").SetActive (true);

		// cam is used later by showSuccess to reach the GameDialogs component.
		cam = GameObject.FindWithTag ("MainCamera").camera;

		b = false;


	}
	
	/// <summary>
	/// Set in the Inspector. It must be between 1 and playerLife.Length, because each counted hit
	/// hides playerLife[lifeCount-1].
	/// </summary>
	public int lifeCount;
	/// <summary>
	/// Blocks further life loss once the last life is gone.
	/// </summary>
	bool isCollided;
	
	// Update is called once per frame
	void Update () 
	{


	// Starts a new showSuccess every frame while the flag stays set.
	if(TimeController.levelCompl){
		StartCoroutine("showSuccess");
	}
		
		
	}





	/// <summary>
	/// Leaving the hurdle stand plays "hurdles2", the counterpart of "hurdles1" played on entering.
	/// </summary>
	void OnTriggerExit(Collider col){

		if(col.collider.tag == "hurdlestand"){
			GameObject.FindWithTag("hurdle").animation.Play ("hurdles2");
		}
	}
    
	
	
	void OnTriggerEnter(Collider col){

		if(col.collider.tag == "hurdlestand"){
			GameObject.FindWithTag("hurdle").animation.Play ("hurdles1");
		}

		// A "cars" trigger fails the level at once, without going through the life count. The
		// other car's CharterScript is switched off as well.
		if(col.collider.tag =="cars"){
			
			rigidbody.isKinematic = true;
				col.collider.gameObject.GetComponent<CharterScript>().enabled = false;
			StartCoroutine("levelFailed");
				
			}



		if(col.collider.tag =="enter1"){
			GameObject.FindWithTag("rod").animation.Play ();

		}

		if(col.collider.tag =="enter2"){
					GameObject.FindWithTag("rod").animation.Play ("rod2");
				}




		// Each bay accepts the same name across levels, either the bare name or one ending in lvl2
		// to lvl9. Entering hides the trigger so it cannot fire again, makes the body kinematic,
		// turns off driving, rotation and this component, and moves the vehicle to parkingRef's x
		// and z while keeping its own height.
		if (col.collider.name == "Parking" || col.collider.name == "Parking1lvl2" || col.collider.name == "Parking1lvl3" || col.collider.name == "Parking1lvl4" || col.collider.name == "Parking1lvl5" || col.collider.name == "Parking1lvl6" || col.collider.name == "Parking1lvl7" || col.collider.name == "Parking1lvl8" || col.collider.name == "Parking1lvl9") 
		{
			col.collider.gameObject.SetActive(false);
				
			rigidbody.isKinematic = true;
			transform.GetComponent<CarController>().enabled = false;
			transform.GetComponent<Rotation>().enabled = false;
			// Disabling this component stops Update, so showSuccess is no longer started from
			// here. Coroutines still run, including the one started below.
			transform.GetComponent<heicalcollision>().enabled = false;
			transform.position = new Vector3 (parkingRef.transform.position.x, transform.position.y, parkingRef.transform.position.z);
			transform.rotation = parkingRef.transform.rotation;
			// Sends SetTar from the main camera object up through its parents.
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
			StartCoroutine ("carsperson");
			gamecontrol.SetActive (false);
			parkingcounter = 1;
			
			
		}

		// Same steps as the first bay, but aligned to parkingRef2 and incrementing parkingcounter.
		if (col.collider.name == "Parking2" || col.collider.name == "Parking2lvl2" || col.collider.name == "Parking2lvl3" || col.collider.name == "Parking2lvl4" || col.collider.name == "Parking2lvl5" || col.collider.name == "Parking2lvl6" || col.collider.name == "Parking2lvl7" || col.collider.name == "Parking2lvl8" || col.collider.name == "Parking2lvl9")
		{
			col.collider.gameObject.SetActive(false);
				
			rigidbody.isKinematic = true;
			transform.GetComponent<CarController>().enabled = false;
			transform.GetComponent<Rotation>().enabled = false;
			transform.GetComponent<heicalcollision>().enabled = false;
			transform.position = new Vector3 (parkingRef2.transform.position.x, transform.position.y, parkingRef2.transform.position.z);
			transform.rotation = parkingRef2.transform.rotation;
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
			StartCoroutine ("carsperson2");
			gamecontrol.SetActive (false);
			parkingcounter ++;
			
			
		}

		// Same steps again for the third bay, aligned to parkingRef3.
		if (col.collider.name == "Parking3" || col.collider.name == "Parking3lvl2" || col.collider.name == "Parking3lvl3" || col.collider.name == "Parking3lvl4" || col.collider.name == "Parking3lvl5" || col.collider.name == "Parking3lvl6" || col.collider.name == "Parking3lvl7" || col.collider.name == "Parking3lvl8" || col.collider.name == "Parking3lvl9")
		{
														col.collider.gameObject.SetActive(false);
														
													rigidbody.isKinematic = true;
													transform.GetComponent<CarController>().enabled = false;
													transform.GetComponent<Rotation>().enabled = false;
													transform.GetComponent<heicalcollision>().enabled = false;
													transform.position = new Vector3 (parkingRef3.transform.position.x, transform.position.y, parkingRef3.transform.position.z);
													transform.rotation = parkingRef3.transform.rotation;
													GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
													StartCoroutine ("carsperson3");
													gamecontrol.SetActive (false);
													parkingcounter ++;
													
				
				
		}
		
		// The checking flag lets the cash counter fire only once, because it is cleared at the end
		// of this block. Both cashcounter1 and lvlcomplete start here, so the success dialog
		// follows 9 seconds later.
		if (col.collider.name == "Parkingcashcounter" && checking) {
			
			col.collider.gameObject.SetActive(false);
			
			rigidbody.isKinematic = true;
			transform.GetComponent<CarController>().enabled = false;
			transform.GetComponent<Rotation>().enabled = false;
			transform.GetComponent<heicalcollision>().enabled = false;
			transform.position = new Vector3 (cashcounterref.transform.position.x, transform.position.y, cashcounterref.transform.position.z);
			transform.rotation = cashcounterref.transform.rotation;
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
			StartCoroutine ("cashcounter1");
			StartCoroutine ("lvlcomplete");
			gamecontrol.SetActive (false);
			checking = false;
			
			
		}
		
		
	}
	
	public bool checking=true;
	
	
	
/// <summary>
/// Waits 3 s, then freezes the vehicle, plays completeSound, opens the success dialog and sets
/// timeScale to zero. WaitForSeconds uses scaled time, so once timeScale is zero the waits of
/// copies started on later frames stop advancing.
/// </summary>
IEnumerator showSuccess(){
	
	yield return new WaitForSeconds (3f);
	
	rigidbody.isKinematic = true;
									audio.clip  = completeSound;
									audio.PlayOneShot (completeSound);

									cam.GetComponent<GameDialogs>().Dia_Success();
			gamecontrol.SetActive (false);
									Time.timeScale = 0f;
		
		
	
}
	
	void OnCollisionEnter(Collision col) 
	{
		Debug.Log("Bus Takra with Cone " + col.collider.name +"jjj"+ col.collider.tag);
		
		// Ground, markers, the hummer, the hurdle stand and bay references cost no life.
		// isCollided ignores every hit after the last life.
		if (col.collider.tag != "ground" && col.collider.tag != "destination" && col.collider.tag!="hummer" && col.collider.tag !="hurdlestand" && col.collider.tag!="parkref" && !isCollided)
		{


				
			Handheld.Vibrate();
			
			life --;
			
			// Trace with lifeCount 3: the hits hide playerLife[2], then [1], then [0]. The third
			// hit leaves lifeCount at 1, starts levelFailed and sets isCollided.
			playerLife[lifeCount-1].SetActive(false);
			
			if(lifeCount>1){
				lifeCount--;
			}else{
				StartCoroutine ("levelFailed");
				isCollided = true;
			}
			
			
			if(col.collider.name=="cone"){
				Debug.Log("Bus Takra with Cone");
			}
			
		}
		
		
		
		// The hummer costs no life. Hitting it switches off its CharterScript and its four
		// tyrerotate scripts, and OnCollisionExit turns them back on 3 s later through
		// hummercontrol.
		if(col.collider.tag == "hummer")	
		{
				hummer.GetComponent <CharterScript>().enabled =false;
				htyre1.GetComponent <tyrerotate>().enabled =false;
				htyre2.GetComponent <tyrerotate>().enabled =false;
				htyre3.GetComponent <tyrerotate>().enabled =false;
				htyre4.GetComponent <tyrerotate>().enabled =false;
		}
		
		
		
	}
	
	/// <summary>
	/// After a brief delay, sends "hit" up from the camera and takes control away from the player.
	/// It then shows the failed dialog, freezes time and plays failSound.
	/// </summary>
	IEnumerator levelFailed(){


		yield return new WaitForSeconds(0.02f);
		
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("hit");
		rigidbody.isKinematic = true;
		transform.GetComponent<CarController>().enabled = false;
		transform.GetComponent<Rotation>().enabled = false;
		transform.GetComponent<heicalcollision>().enabled = false;
			
			// Together with the next wait, this makes 10.5 seconds between the crash and the
			// failed dialog.
			yield return new WaitForSeconds(10f);


		
		
		yield return new WaitForSeconds(0.5f);
		
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
		Time.timeScale = 0f;
		Debug.Log("Bhai g dobara start karo");
		
		audio.clip  = failSound;
									audio.PlayOneShot (failSound);
	}
	
	/// <summary>
	/// Bay sequence: after 1.5 s carperson plays "left", and 1.5 s later the camera gets SetTar2,
	/// the car object is hidden and chk1 is set. carsperson2 and carsperson3 differ only in the
	/// message they send.
	/// </summary>
	IEnumerator carsperson()
	{
		yield return new WaitForSeconds (1.5f);
		carperson.animation.Play ("left");
		yield return new WaitForSeconds (1.5f);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("SetTar2");
		car.SetActive (false);
		chk1 = true;
	}
	
	IEnumerator carsperson2()
	{
		yield return new WaitForSeconds (1.5f);
		carperson.animation.Play ("left");
		yield return new WaitForSeconds (1.5f);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("targetrank2");
		car.SetActive (false);
		chk1 = true;
	
	}
	
	IEnumerator carsperson3()
	{
		yield return new WaitForSeconds (1.5f);

		carperson.animation.Play ("left");
		yield return new WaitForSeconds (1.5f);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("targetrank3");
		car.SetActive (false);
		chk1 = true;
	}
	/// <summary>
	/// Follows the bay pattern with a 0.9 s second wait. It sends ccounter, plays "move" on
	/// cashperson, and leaves the car object visible.
	/// </summary>
	IEnumerator cashcounter1()
	{
		yield return new WaitForSeconds (1.5f);
		carperson.animation.Play ("left");
		yield return new WaitForSeconds (0.9f);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("ccounter");
		cashperson.animation.Play ("move");
		
		chk1 = true;

	}
	
	/// <summary>
	/// Runs alongside cashcounter1. After 9 s it pauses the game, shows the success dialog and
	/// fills the result texts from PlayerPrefs, where any missing key reads as 0.
	/// </summary>
	IEnumerator lvlcomplete()
	{
		
		yield return new WaitForSeconds (9f);
		Time.timeScale = 0f;
		
		
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success();
		
		
		expenseval.text = PlayerPrefs.GetInt("expns").ToString();
		curentbalval.text = PlayerPrefs.GetInt("myCash").ToString();
				int expns = PlayerPrefs.GetInt("expns");
				int crntbal = PlayerPrefs.GetInt("myCash");
				// With myCash 500 and expns 120, the total shown is 380.
				int result = crntbal-expns;
		totalbalval.text = result.ToString();
		
		lvlbonusval.text = PlayerPrefs.GetInt("levelbonus").ToString();
			
	}
	
	
	
    
    /// <summary>
    /// Restarts the hummer and its tyres 3 s after the vehicle separates from it.
    /// </summary>
    IEnumerator hummercontrol()
    {
		yield return new WaitForSeconds (3f);
				hummer.GetComponent <CharterScript>().enabled =true;
				htyre1.GetComponent <tyrerotate>().enabled =true;
				htyre2.GetComponent <tyrerotate>().enabled =true;
				htyre3.GetComponent <tyrerotate>().enabled =true;
				htyre4.GetComponent <tyrerotate>().enabled =true;
	}
    
	private bool b;

	
	void OnCollisionExit(Collision col) 
	{
		
		// The last life's guard stays, so the failure sequence starts only once.
		if(col.collider.tag != "ground" && lifeCount > 1)
		{
			isCollided = false;
		}
		
		//Van Collision
		
		if(col.collider.tag == "hummer")
		{
			// A new restart is started on every separation, so repeated contacts within 3 s leave
			// several restarts pending.
			StartCoroutine ("hummercontrol");
		}

		 
	}

	public AudioClip failSound;

	/// <summary>
	/// Set true at the end of every bay sequence and of the cash counter sequence; Start clears it.
	/// </summary>
	public static bool chk1;
	

	
	
	
}
