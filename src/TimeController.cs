/*
 * Runs each level's countdown and handles taps on scene objects. Start takes the level's time from
 * a table indexed by the loaded scene and resets the static flags. Update raycasts each mouse
 * press from the camera: the pause button opens the pause dialog and freezes time, the fix-crane
 * object plays its animation and reveals the crane after a delay, and a "digger"-tagged object
 * switches on the controls. When the countdown drops below zero, it shows the times-up dialog once
 * and freezes time.
 */
using UnityEngine;
using System.Collections;

public class TimeController : MonoBehaviour
{
	public GameObject excavator1;
	public GameObject dumper;
	public GameObject fixCrane;
	public GameObject fixAnim;
	public GameObject roof;
	public GameObject mycrane;
	
	public  static int counter = 1;

	public TextMesh timeTM;
	
	public float timeToCompleteLevel;
	
	public static bool isTimeOver;
	public static bool isGamePaused;
	
	public GameObject buttonPaused;
	public GameObject diggerIcon;
	public GameObject pizzaboy;
	public GameObject controls;

	public Camera cam;
	RaycastHit hit;
	Ray ray;
	
	static bool digCount;
	static public bool digCount2;
	public static bool levelCompl;
	
	public GameObject gamecontrol;
	private bool checkIt;

	
	/// <summary>
	/// Indexed by Application.loadedLevel, so a scene index past the last entry throws in Start.
	/// </summary>
	int[] timeToCompleteLevels = new int[] { 180, 0, 0, 130, 150, 150, 150, 150, 150, 150, 150, 150,
		150, 150, 150, 150, 150, 150, 150, 150, 150, 150, 220, };
	
	public GameObject wallCrane;
	public GameObject wallCrane2;
	
	void Start () 
	{
		ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Default);
		
		// Static fields outlive a scene load, so Start resets them for the new level.
		digCount = false;
		digCount2 = false;
		levelCompl = false;
		
		timeToCompleteLevel = timeToCompleteLevels[Application.loadedLevel];

		checkIt = false;

		counter = 1;
		isTimeOver = false;
		isGamePaused = false;

	}

	void Update ()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Application.platform == RuntimePlatform.Android)
			{
				// Time scale outlives the scene, so a pause or a dialog must not freeze the next one.
				Time.timeScale = 1;
				Application.LoadLevel(2);
			}
		}
		ray = cam.ScreenPointToRay(Input.mousePosition);
		if(Input.GetMouseButtonDown(0))
		{
			if(Physics.Raycast(ray,out hit))
			{
				if(hit.collider.gameObject  == buttonPaused)
				{
					GetComponent<GameDialogs>().Dia_Paused(true);

					isGamePaused = true;
					ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
					Time.timeScale = 0;

				}
				if(hit.collider.gameObject == fixCrane)
				{
					fixAnim.animation.Play();
					// Hiding the clicked object stops a second click from restarting the repair.
					hit.collider.gameObject.SetActive(false);
					StartCoroutine("fixcran");
				}

				if (hit.collider.tag == "digger")
				{
					diggerIcon.SetActive(false);
					pizzaboy.SetActive(true);
					controls.SetActive(true);
					GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
				}
				if (hit.collider.tag == "SaltSpaghetti")
				{
					Debug.Log("SaltSpaghetti");
				}

			}
		}
		// The >= 0 test lets the timer step at most one frame past zero: with 0.01 left and a 0.02
		// frame, it ends at -0.01.
		if (timeToCompleteLevel >= 0 && !isGamePaused)
		{
			timeToCompleteLevel -= Time.deltaTime;
		}

		// isTimeOver keeps the times-up dialog from being shown again on later frames.
		if (timeToCompleteLevel < 0 && !isTimeOver)
		{
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
			
			isTimeOver = true;
			Time.timeScale = 0;
		}
		// The int cast truncates toward zero, so -0.01 shows as "0 / 180" on the first level.
		timeTM.text = (int)timeToCompleteLevel + " / " + timeToCompleteLevels[Application.loadedLevel];
	
	}

	IEnumerator Delay(float t)
	{
		yield return new WaitForSeconds(t);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
	}

	IEnumerator fixcran()
	{
		// Waits for the repair animation, then shows the repaired crane.
		yield return new WaitForSeconds(1.5f);
		mycrane.SetActive(true);
	}
}
