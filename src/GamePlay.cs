/*
 * Drives a level scene. Start copies inspector-assigned objects into static fields so that static
 * switchers such as Controls and RCCbike can be called from other scripts, and it picks the
 * countdown from MainMenu.Level. Each frame, Update looks up the tagged truck, queues
 * GameFailPanel when the truck rolls onto its side or the countdown runs out, and handles Escape.
 * The panel methods change Time.timeScale, AudioListener.pause and isGamePause together. The
 * static methods need Start to have run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour {

	public GameObject enve;

	public GameObject GamePause;
	public GameObject GameFailed;
	public GameObject GameComplete;
	/// <summary>
	/// Static, so it is shared by every instance and keeps its value across scene loads; Restart,
	/// Resume and Next clear it.
	/// </summary>
	public static bool isGamePause;
	public GameObject pauseButton;


	public GameObject HUD,BikeControls, RCCCam, RCCBike5, rampUp, ramp9, ramp11,Bike2Cont5,
	dumybike11, dumybike7;
	public GameObject Parking5a, Parking5b, Parking5c, Parking5d;
	public GameObject Parking7a, Parking7b, Parking7c, Parking7d;
	public GameObject Parking9a, Parking9b, Parking9c, Parking9d;
	public GameObject Parking11a, Parking11b, Parking11c, Parking11d;
	public static GameObject _p5a, _p5b, _p5c, _p5d;
	public static GameObject _p7a, _p7b, _p7c, _p7d;
	public static GameObject _p9a, _p9b, _p9c, _p9d;
	public static GameObject _p11a, _p11b, _p11c, _p11d;
	public static GameObject _ramp,_ramp11, _dumbike11, _dumbike7;
	public Text text;
	public static bool isnext;
	public GameObject Bike1,Bike2,Parking;
	[SerializeField]
	private GameObject truck;
	public static GameObject _hud, _bikeControls, _RCCCam, _RCCBike, _RCCBike7, _RCCBike7a, _RCCBike9;
	public static GameObject _RCCBike11, _RCCBike13, _RCCBike13a, _RCCBike13b, _RCCBike15, _RCCBike15a, _RCCBike15b;
	public static GameObject _bike2Cont5, _ramp9;
	public float timer = 100;
	void Start () {

		Bike1.SetActive (true);
		Bike2.SetActive (true);
		Parking.SetActive (true);
		_hud = HUD;
		_bikeControls = BikeControls;
		_RCCCam = RCCCam;
		_RCCBike = RCCBike5;

		_ramp = rampUp;
		_dumbike11 = dumybike11;
		_dumbike7 = dumybike7;
		_ramp9 = ramp9;
		_ramp11 = ramp11;
		_bike2Cont5 = Bike2Cont5;

		_p5a = Parking5a;
		_p5b = Parking5b;
		_p5c = Parking5c;
		_p5d = Parking5d;
		_p7a = Parking7a;
		_p7b = Parking7b;
		_p7c = Parking7c;
		_p7d = Parking7d;
		_p9a = Parking9a;
		_p9b = Parking9b;
		_p9c = Parking9c;
		_p9d = Parking9d;
		_p11a = Parking11a;
		_p11b = Parking11b;
		_p11c = Parking11c;
		_p11d = Parking11d;

		// Levels with no case here, such as 0 or 16, keep the timer's initial value, which is 100
		// unless it is set in the inspector.
		if (MainMenu.Level == 1) {
			timer = 60;
		} else if (MainMenu.Level == 2) {
			timer = 75;
		} else if (MainMenu.Level == 3) {
			timer = 60;
		} else if (MainMenu.Level == 4) {
			timer = 75;
		} else if (MainMenu.Level == 5) {
			timer = 90;
		} else if (MainMenu.Level == 6) {
			timer = 100;
		} else if (MainMenu.Level == 7) {
			timer = 60;
		} else if (MainMenu.Level == 8) {
			timer = 90;
		} else if (MainMenu.Level == 9) {
			timer = 100;
		} else if (MainMenu.Level == 10) {
			timer = 150;
		} else if (MainMenu.Level == 11) {
			timer =  90;
		} else if (MainMenu.Level == 12) {
			timer = 100;
		} else if (MainMenu.Level == 13) {
			timer = 60;
		} else if (MainMenu.Level == 14) {
			timer = 150;
		} else if (MainMenu.Level == 15) {
			timer = 90;
		}

		enve.SetActive (true);
		isnext = false;
	}

	/// <summary>
	/// Shows the bike controls only; together with CarCc and NewBikeCC, exactly one of the three
	/// control sets stays active. If these static methods are called before Start has run, the
	/// fields are still null and SetActive throws.
	/// </summary>
	public static void Controls() {
		_hud.SetActive (false);
		_bikeControls.SetActive (true);
		_bike2Cont5.SetActive (false);
	}
	public static void CarCc() {
		_hud.SetActive (true);
		_bikeControls.SetActive (false);
		_bike2Cont5.SetActive (false);
	}
	public static void NewBikeCC() {
		_hud.SetActive (false);
		_bikeControls.SetActive (false);
		_bike2Cont5.SetActive (true);
	}
	/// <summary>
	/// Swaps between _RCCCam and _RCCBike so that just one of the two is active.
	/// </summary>
	public static void RCCCar () {
		_RCCCam.SetActive (true);
		_RCCBike.SetActive (false);
	}
	public static void RCCbike () {
		_RCCCam.SetActive (false);
		_RCCBike.SetActive (true);
	}

	void Update () {
		
		// The search runs every frame; when no tagged object is found, the last truck found is
		// kept.
		if (GameObject.FindGameObjectWithTag ("Truck") != null) {
			truck = GameObject.FindGameObjectWithTag ("Truck");
		}
		if (truck != null) {
			// eulerAngles.z lies in 0 to 360, so these two ranges catch a roll of 80 to 140
			// degrees one way or 40 to 80 degrees the other way (280 to 320); z = 100 or z = 300
			// queues the fail, while z = 0 or z = 180 does not.
			if (truck.transform.eulerAngles.z > 80 ) {
				if(truck.transform.eulerAngles.z < 140){
					// The call is queued again every frame while the truck stays tipped; the
					// activeSelf check in GameFailPanel makes the later calls do nothing.
					Invoke ("GameFailPanel", 0.75f);
				}
			}
			if (truck.transform.eulerAngles.z > 280) {
				if (truck.transform.eulerAngles.z < 320  ) {
					Invoke ("GameFailPanel", 0.75f);
				}
			}
		}
		// Counting stops once below zero, e.g. 0.01 minus a 0.02 frame gives -0.01 and the fail is
		// queued from that frame, or once the level is complete.
		if (timer >= 0 && !GameComplete.activeSelf) {
			timer -=  Time.deltaTime;
			// F0 rounds to whole seconds, so 59.6 is shown as 60.
			text.text =  timer.ToString ("F0");
			if (timer <= 0) {
				Invoke ("GameFailPanel", 0.75f);
			}

		}
		// Escape toggles the panel and audio; unlike pause() it does not freeze time, but like
		// Resume() it starts time again.
		if (Input.GetKeyDown(KeyCode.Escape)){
			isGamePause =   !isGamePause;
			if (isGamePause){
				pauseButton.SetActive(false);
				GamePause.SetActive(true);
				AudioListener.pause = true;
			}
			else{
				GamePause.SetActive(false);
				pauseButton.SetActive(true);
				AudioListener.pause = false;
				Time.timeScale = 1;
			}
		}
	}
	/// <summary>
	/// The ad shows only while the removeads preference is 0 or unset.
	/// </summary>
	public void pause() {
		Time.timeScale = 0.000001f;
		isGamePause = true;
		pauseButton.SetActive(false);
		GamePause.SetActive(true);
		if (PlayerPrefs.GetInt ("removeads", 0) == 0) {
			AdsManager.Instance.ShowUnityHeyzappAdmobstartapp ();
		}
		AudioListener.pause = true;
		Time.timeScale = 0;
	}
	/// <summary>
	/// Time.timeScale is not reset by loading a scene, so it is set to 1 first; otherwise the
	/// reloaded level would stay frozen after a pause.
	/// </summary>
	public void Restart(){
		Time.timeScale = 1;
		isGamePause = false;
		Application.LoadLevel(Application.loadedLevel);
		AudioListener.pause = false;
	}
	public void Resume(){
		Time.timeScale = 1;
		isGamePause = false;
		pauseButton.SetActive(true);
		GamePause.SetActive(false);
		AudioListener.pause = false;
	}
	public void Home(){
		Application.LoadLevel(0);
	}
	/// <summary>
	/// Loads the scene whose build index is one lower than the current one. isnext stays true in
	/// the static field after the load until the new scene's Start clears it.
	/// </summary>
	public void Next(){
		isnext =  true;
		Time.timeScale = 1;
		isGamePause = false;
		Application.LoadLevel(Application.loadedLevel - 1);
		isGamePause = false;
		AdsManager.Instance.HideBanner ();		
	}
	/// <summary>
	/// Activating GameComplete also stops the countdown in Update, but time keeps running.
	/// </summary>
	public void GameCompletePanel ()
	{
		AudioListener.pause = true;
		isGamePause = true;
		HUD.SetActive (false);
		GameComplete.SetActive (true);
	}
	/// <summary>
	/// Queued 0.2 seconds after the fail panel opens; it shows the ad, then stops time.
	/// </summary>
	void Failedad() {
		if (PlayerPrefs.GetInt ("removeads", 0) == 0) {
			AdsManager.Instance.ShowUnityHeyzappAdmobstartapp ();
		}
		Time.timeScale = 0;
	}
	public void GameFailPanel ()
	{
		// Queued calls from Update can arrive many times, so this guard opens the panel and
		// schedules the ad only once.
		if (GameFailed.activeSelf == false) {
			AudioListener.pause = true;
			isGamePause = true;
			HUD.SetActive (false);
			Invoke ("Failedad", 0.20f);
			GameFailed.SetActive (true);


		}
	}
	/// <summary>
	/// Unlike pause(), this leaves isGamePause and the audio unchanged.
	/// </summary>
	public void GamePausePanel ()
	{ 
		HUD.SetActive (false);
		GamePause.SetActive (true);
		if (PlayerPrefs.GetInt ("removeads", 0) == 0) {
			AdsManager.Instance.ShowUnityHeyzappAdmobstartapp ();
		}
		Time.timeScale=0;
	}

	/// <summary>
	/// Cycles the control mode from neither flag, to isStaring, to isTilt, then back to neither;
	/// for example, isStaring false with isTilt true becomes both false.
	/// </summary>
	public void ControlSwitch ()
	{
		if (CGlobals.isTilt == true) {   
			CGlobals.isStaring=false;
			CGlobals.isTilt = false;
		} else if (CGlobals.isStaring == false) {
			CGlobals.isStaring=true;
			CGlobals.isTilt = false;
		} else if (CGlobals.isTilt == false) {
			CGlobals.isStaring =false;
			CGlobals.isTilt = true;
		}
	}
}
