/*
 * Runs an item-picking step in a shopping level by raycasting from the camera on each left click.
 * When the static heicalcollision.chk1 flag is set, it checks whether the clicked object's tag is
 * one of the items this build index expects. A match ticks one of three checklist marks, adds the
 * item's price to the "expns" PlayerPrefs total, clears the flag and, after a delay in rankok,
 * hands control back to the car. A miss flashes a wrong-item message for one second and leaves the
 * flag set, so the player can pick again.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// One instance per level scene is assumed; the per-level item lists below are keyed on
/// Application.loadedLevel, so reordering scenes in the build changes which items count.
/// </summary>
public class checklistSelect : MonoBehaviour {
	public Camera cam;
	private RaycastHit hit;
	/// <summary>
	/// check1 to check3 are the three checklist ticks; each accepted item turns one of them on and
	/// nothing here turns them off again.
	/// </summary>
	public GameObject check1;
	public GameObject check2;
	public GameObject check3;
	/// <summary>
	/// The car is reactivated and its driving components are re-enabled by rankok after a correct
	/// pick.
	/// </summary>
	public GameObject car;
	/// <summary>
	/// gamecontroll is only switched on in rankok, after the pick delay.
	/// </summary>
	public GameObject gamecontroll;
	/// <summary>
	/// txtwrongitem is shown on a miss and hidden again by wrongselect.
	/// </summary>
	public GameObject txtwrongitem;
	private Ray ray;
	/// <summary>
	/// cbalance shows the cash balance and expense shows the running "expns" total.
	/// </summary>
	public TextMesh cbalance;
	public TextMesh expense;
	// Use this for initialization
	private int counter;
	/// <summary>
	/// Being static, this flag survives scene loads for the whole run of the app, so the cash and
	/// bonus below are seeded once per run rather than once per level.
	/// </summary>
	private static bool cashcheck=false;
	/// <summary>
	/// Start both seeds the session money and resets the per-level expense counter.
	/// </summary>
	void Start () {
		// The expense total restarts at zero on every scene load, so each level's spending is
		// counted on its own.
		PlayerPrefs.SetInt ("expns", 0);
		if(cashcheck==false){
			// On the first level played in a run, this overwrites any cash saved from an earlier
			// session with 500 and sets the level bonus to 100.
			PlayerPrefs.SetInt ("myCash", 500);
			PlayerPrefs.SetInt("levelbonus", 100);
			// The balance text is written only in this first-run branch; on later loads cbalance
			// keeps whatever the scene gives it.
			cbalance.text=PlayerPrefs.GetInt("myCash").ToString();
			cashcheck=true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The ray is rebuilt every frame from the current mouse position, but it is only cast when
		// a click happens.
		ray = cam.ScreenPointToRay(Input.mousePosition);
		// The click must land on some collider; a click on empty space does nothing at all, not
		// even the wrong-item message.
		if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray,out hit)) {
			// The static chk1 flag on heicalcollision gates picking: nothing happens until it is
			// set, and every accepted item clears it, so at most one item is taken per time the
			// flag is raised.
			if(heicalcollision.chk1==true){
			// Each branch pairs a tag with a build index, so the same item only counts in the
			// levels listed. For example, in level 3 clicking "pineapple" ticks check2 and moves
			// expns from 0 to 30.
			if(hit.collider.tag=="SaltSpaghetti" && Application.loadedLevel==3){
				check1.SetActive(true);
				// The coroutine is started by name, so renaming rankok silently stops the car from
				// being handed back.
				this.StartCoroutine("rankok");
				// The flag is cleared in the same frame as the pick, so a second click during the
				// 1.5 second delay lands on the chk1 test and is ignored.
				heicalcollision.chk1=false;
				// The price is added to the stored total and then read back for display, so
				// PlayerPrefs stays the single source for the expense figure.
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+20);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			else if(hit.collider.tag=="pineapple" && Application.loadedLevel==3){
				check2.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+30);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="masalapeanuts" && Application.loadedLevel==3){
				check3.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+15);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="goldeneggs" && Application.loadedLevel==4){
				check1.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+25);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="tomato" && Application.loadedLevel==4){
				check2.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+10);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="dryMilk" && Application.loadedLevel==4){
				check3.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+35);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="cookingoil" && Application.loadedLevel==5){
				check3.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+40);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="carpofish" && Application.loadedLevel==5){
				check2.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+60);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="mixpasta" && Application.loadedLevel==5){
				check1.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+30);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="grapes" && Application.loadedLevel==6){
				check1.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+12);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="sailbiscuit" && Application.loadedLevel==6){
				check2.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+10);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="mangojam" && Application.loadedLevel==6){
				check3.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+30);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="whiteegg" && Application.loadedLevel==7){
				check1.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+10);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="milkybread" && Application.loadedLevel==7){
				check2.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+10);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="applejuice" && Application.loadedLevel==7){
				check3.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+43);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="italianspaghetti" && Application.loadedLevel==8){
				check1.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+50);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="almond" && Application.loadedLevel==8){
				check2.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+40);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="potato" && Application.loadedLevel==8){
				check3.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+30);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="strawbery" && Application.loadedLevel==9){
				check1.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+60);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="fingerfishfry" && Application.loadedLevel==9){
				check2.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+60);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="mustardoil" && Application.loadedLevel==9){
				check3.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+30);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="masalaSpaghetti" && Application.loadedLevel==10){
				check1.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+45);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="greensauce" && Application.loadedLevel==10){
				check2.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+35);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="creamMilk" && Application.loadedLevel==10){
				check3.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+15);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="masalapasta" && Application.loadedLevel==11){
				check1.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+15);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="banana" && Application.loadedLevel==11){
				check2.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+5);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="strawberyjam" && Application.loadedLevel==11){
				check3.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+22);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="goldeneggs" && Application.loadedLevel==12){
				check1.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+25);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="sanwichbread" && Application.loadedLevel==12){
				check2.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+30);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="mangojuice" && Application.loadedLevel==12){
				check3.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+24);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="pineapple" && Application.loadedLevel==13){
				check1.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+28);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="coconutbiscuit" && Application.loadedLevel==13){
				check2.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+15);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="orangejam" && Application.loadedLevel==13){
				check3.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+20);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="strawbery" && Application.loadedLevel==14){
				check1.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+60);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="fingerfishfry" && Application.loadedLevel==14){
				check2.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+60);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="mustardoil" && Application.loadedLevel==14){
				check3.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+30);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="cookingoil" && Application.loadedLevel==15){
				check3.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+40);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="carpofish" && Application.loadedLevel==15){
				check2.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+60);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="mixpasta" && Application.loadedLevel==15){
				check1.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+20);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="masalaSpaghetti" && Application.loadedLevel==16){
				check1.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+45);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="greensauce" && Application.loadedLevel==16){
				check2.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+35);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="creamMilk" && Application.loadedLevel==16){
				check3.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+15);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="goldeneggs" && Application.loadedLevel==17){
				check1.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+25);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="tomato" && Application.loadedLevel==17){
				check2.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+10);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			else if(hit.collider.tag=="dryMilk" && Application.loadedLevel==17){
				check3.SetActive(true);
				this.StartCoroutine("rankok");
				heicalcollision.chk1=false;
				PlayerPrefs.SetInt("expns",PlayerPrefs.GetInt("expns")+35);
				expense.text=PlayerPrefs.GetInt("expns").ToString();
			}
			
			
			else{
				txtwrongitem.SetActive(true);
				this.StartCoroutine("wrongselect");
			}
			}
		}
	}
	
	
	/// <summary>
	/// The coroutine waits after a correct pick so the tick stays visible before driving resumes.
	/// </summary>
	IEnumerator rankok()
	{
		yield return new WaitForSeconds (1.5f);
		// The car is activated first so that its components and rigidbody can be changed in the
		// following lines.
		car.SetActive (true);
		// The message goes from the object tagged MainCamera up through its parents, so whichever
		// of them has ChangeTarget00 receives it.
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("ChangeTarget00");
		// Turning off isKinematic lets physics move the car again. The lines that follow re-enable
		// its controller, rotation and collision scripts, and heicalcollision can then raise chk1
		// for the next item.
		car.rigidbody.isKinematic=false;
		car.GetComponent<CarController>().enabled=true;
		car.GetComponent<Rotation>().enabled=true;
		car.GetComponent<heicalcollision>().enabled=true;
		// The on-screen controls are shown only once the car is live again.
		gamecontroll.SetActive (true);
	}
	/// <summary>
	/// Each wrong click starts its own copy of this coroutine, so with overlapping clicks the
	/// message hides one second after the earliest one.
	/// </summary>
	IEnumerator wrongselect()
	{
		yield return new WaitForSeconds (1f);
		txtwrongitem.SetActive(false);
	}
}
