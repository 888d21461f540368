/*
 * Runs the in-game UI and level flow for a driving level. On start it activates the player car,
 * reads the saved level number, shows that level's object and places the car at its matching spawn
 * point. Buttons call its public methods to pause, resume, switch control schemes, restart or
 * advance. Other scripts call it to add score, fail or complete the level. Pausing and time-up
 * leave Time.timeScale at 0, so the resume, menu, restart and next-level routes each set it back
 * to 1. Restart and next-level routes only switch panels and then enable a loading-bar component.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PanalManager : MonoBehaviour {

	/// <summary>
	/// These flags are inverted: pause is true during play and false while the pause menu is open,
	/// and resume always holds the opposite.
	/// </summary>
	public bool pause = true;
	public bool resume;

	public GameObject Play_panal;
	public GameObject pausemenu_panal;
	public GameObject TimeUp;
	public GameObject LevelFailed;
	public GameObject LevelComplete;
	public GameObject LoadingImage;
	/// <summary>
	/// Update reads this Timer for the time-up check, while Start separately fetches a tagged Timer
	/// into time, which levelcomplete disables.
	/// </summary>
	public Timer gameTime;

	/// <summary>
	/// Holds the level number read from the saved level key; open_level picks a level object and
	/// spawn point from it, and the unlock and next-level code compare or increment it.
	/// </summary>
	private int level_loaded;
	/// <summary>
	/// Selects which unlock key levelcomplete advances (1, 2 or 3); any other value makes
	/// levelcomplete do nothing.
	/// </summary>
	public int stage;
	public GameObject level_1;
	public GameObject level_2;
	public GameObject level_3;
	public GameObject level_4;
	public GameObject level_5;
	public GameObject level_6;
	public GameObject level_7;
	public GameObject level_8;
	public GameObject level_9;
	public GameObject level_10;

	Timer time;
	public GameObject steering_controls;
	public GameObject arrow_controls;
	public RestartLoadingBar restartbar;
	public NextLoadingBar nextBar;
	public int scorepoint = 0;
	public Text ScoreText;
	public Text timeup;
	public int car;
	AudioSource source;
	public SmoothFollow cam;
	RCC_CarControllerV3 rcc;
	public GameObject wheel;

	/// <summary>
	/// Pointer hides these five indicators one per collision, in this order.
	/// </summary>
	public GameObject image;
	public GameObject image_1;
	public GameObject image_2;
	public GameObject image_3;
	public GameObject image_4;

	/// <summary>
	/// Spawn points are indexed by level minus one, so level 4 uses element 3; the array needs at
	/// least as many entries as the highest level played.
	/// </summary>
	public GameObject[] position_1;
	PlayLoadingBar bar;
	public GameObject mainCar;
	int carIndex;

	/// <summary>
	/// Activates the car, then reads the level and places the car; the audio source and timer are
	/// found by name and tag, so the scene needs an object named RCCCanvas with an AudioSource and
	/// one tagged Timer.
	/// </summary>
	void Start () {
		OpenCar ();
		level_loaded = PlayerPrefs.GetInt ("level");
		source = GameObject.Find ("RCCCanvas").GetComponent<AudioSource> ();
		print (level_loaded);
		open_level ();
		time = GameObject.FindGameObjectWithTag ("Timer").GetComponent<Timer> ();
		Debug.Log ("Timer " + time);
	}
	void Update() {
		// This is checked every frame, so once the timer reaches 0 the time-up panel stays shown
		// and its score text is rewritten each frame.
		if(gameTime.gameTimer<=0) {
			TimeUp.SetActive (true);
			timeup.text = scorepoint.ToString ();
			Play_panal.SetActive (false);
		}
	}
	public void OnPause () {

		// A timeScale of 0 freezes physics and everything driven by Time.deltaTime, including the
		// Timer countdown, until OnResume sets it back.
		Time.timeScale = 0;
		pausemenu_panal.SetActive(true);
		Play_panal.SetActive (false);
		source.enabled = true;
		source.Play ();
		pause = false;
		resume = true;
		steering_controls.SetActive (false);
		arrow_controls.SetActive (false);
	
	}
	public void OnResume() {
		Time.timeScale = 1;
		source.enabled = true;
		source.Play ();
		pausemenu_panal.SetActive(false);
		Play_panal.SetActive (true);
		pause = true;
		resume = false;
		// Restores the control set that matches the saved choice: with the wheel setting on,
		// arrow_controls is shown, otherwise steering_controls, the same pairing stering_on and
		// arrow_on use.
		steering_controls.SetActive (!RCC_Settings.Instance.useSteeringWheelForSteering);
		arrow_controls.SetActive (RCC_Settings.Instance.useSteeringWheelForSteering);
	}

	public void OnMenu () {
		source.enabled = true;
		source.Play ();
		// Tells the menu scene the player came back from a level; timeScale is global, so it is
		// reset here to keep a pause from carrying into the menu.
		PlayerPrefs.SetInt ("BackFromGame", 1);
		Application.LoadLevel ("MainMenu");
		Time.timeScale = 1;
	}

	/// <summary>
	/// Turns on wheel steering by showing arrow_controls and the wheel object and hiding
	/// steering_controls; arrow_on is the exact reverse.
	/// </summary>
	public void stering_on() {
		arrow_controls.SetActive (true);
		steering_controls.SetActive (false);
		RCC_Settings.Instance.useSteeringWheelForSteering = true;
		wheel.SetActive (true);
	}

	public void arrow_on() {
		arrow_controls.SetActive (false);
		RCC_Settings.Instance.useSteeringWheelForSteering = false;
		steering_controls.SetActive (true);
		wheel.SetActive (false);
	}

	/// <summary>
	/// Adds 5 both to this session's score and to the saved running total; three calls show 15 and
	/// raise totalScore by 15.
	/// </summary>
	public void scorAdd() {
		scorepoint = scorepoint + 5;
		ScoreText.text = scorepoint.ToString ();
		PlayerPrefs.SetInt ("totalScore", PlayerPrefs.GetInt ("totalScore") + 5);
	}
	/// <summary>
	/// timeScale goes back to 1 first because pause or time-up left it at 0, and RestartLoadingBar
	/// fills by Time.deltaTime, which would otherwise stay 0.
	/// </summary>
	IEnumerator play_Restart(){
		Time.timeScale = 1;
		LoadingImage.SetActive (true);
		LevelFailed.SetActive (false);
		TimeUp.SetActive (false);
		pausemenu_panal.SetActive (false);
		steering_controls.SetActive (false);
		arrow_controls.SetActive (false);
		// Yields once, so the loading bar is enabled and the play panel shown on a later frame
		// than the hides above.
		yield return new WaitForSeconds(0);
		// Enabling RestartLoadingBar starts its fill, and it reloads the current scene when full.
		restartbar.enabled = true;
		Play_panal.SetActive (true);
	}
	public void Restart() {
		source.enabled = true;
		source.Play ();

		// The coroutine runs synchronously up to its first yield, so its panel changes happen
		// before LevelComplete is hidden.
		StartCoroutine(play_Restart ());
		LevelComplete.SetActive (false);
	}

	public void levelFailed() {
		TimeUp.SetActive (true);
		Play_panal.SetActive (false);
	}

	public void levelFailedPanel() {
		LevelFailed.SetActive (true);
		Play_panal.SetActive (false);
	}

	/// <summary>
	/// Each stage has its own unlock key, which grows by one when the loaded level is at or above
	/// it. With un_lock at 3, finishing level 3 stores 4, while replaying level 2 leaves it at 3.
	/// </summary>
	public void levelcomplete() {
		if( stage==1)
		{

			int lock_1=PlayerPrefs.GetInt("un_lock");
			if(level_loaded >= lock_1)
			{
				PlayerPrefs.SetInt("un_lock",lock_1+1);
			} 
			LevelComplete.SetActive (true);
			Play_panal.SetActive (false);
			// Disabling the Timer stops its Update, so the countdown cannot reach 0 and trigger
			// time-up behind the completion panel.
			time.enabled = false;
			
		}

		else if(stage==2)
		{
			int lock_2=PlayerPrefs.GetInt("un_lock_Night");
			if(level_loaded >= lock_2)
			{
				PlayerPrefs.SetInt("un_lock_Night",lock_2+1);
			} 
			LevelComplete.SetActive (true);
			Play_panal.SetActive (false);
			time.enabled = false;
		}
		else if(stage==3)
		{
			int lock_3=PlayerPrefs.GetInt("un_lock_Rain");
			if(level_loaded >= lock_3)
			{
				PlayerPrefs.SetInt("un_lock_Rain",lock_3+1);
			} 
			LevelComplete.SetActive (true);
			Play_panal.SetActive (false);
			time.enabled = false;
		}
	}
	/// <summary>
	/// Runs the same steps as play_Restart, for the night-stage restart button.
	/// </summary>
	IEnumerator play_Restart_Night(){
		Time.timeScale = 1;
		LoadingImage.SetActive (true);
		LevelFailed.SetActive (false);
		pausemenu_panal.SetActive (false);
		TimeUp.SetActive (false);
		steering_controls.SetActive (false);
		arrow_controls.SetActive (false);
		yield return new WaitForSeconds(0);
		restartbar.enabled = true;
		Play_panal.SetActive (true);
	}
	public void Restart_Night() {
		source.enabled = true;
		source.Play ();
		StartCoroutine(play_Restart_Night ());
		LevelComplete.SetActive (false);
	}

	/// <summary>
	/// Runs the same steps as play_Restart, for the rain-stage restart button.
	/// </summary>
	IEnumerator play_Restart_Rain(){
		Time.timeScale = 1;
		LoadingImage.SetActive (true);
		LevelFailed.SetActive (false);
		pausemenu_panal.SetActive (false);
		TimeUp.SetActive (false);
		steering_controls.SetActive (false);
		arrow_controls.SetActive (false);
		yield return new WaitForSeconds(0);
		restartbar.enabled = true;
		Play_panal.SetActive (true);
	}
	public void Restart_Rain() {
		source.enabled = true;
		source.Play ();
		StartCoroutine(play_Restart_Rain ());
		LevelComplete.SetActive (false);
	}

	/// <summary>
	/// Stores the next level number before loading starts, so Start in the next scene reads
	/// level_loaded + 1; values outside 1 to 10 match no branch in open_level.
	/// </summary>
	public void next_level_Day()
	{
		PlayerPrefs.SetInt("level",level_loaded+1);
		source.enabled = true;
		source.Play ();
		StartCoroutine (NEXT_LEVEL ());
	}

	/// <summary>
	/// Hides the end and pause panels and the controls, then enables nextBar rather than loading a
	/// scene itself.
	/// </summary>
	IEnumerator NEXT_LEVEL(){
		Time.timeScale = 1;
		LoadingImage.SetActive (true);
		LevelFailed.SetActive (false);
		pausemenu_panal.SetActive (false);
		TimeUp.SetActive (false);
		steering_controls.SetActive (false);
		arrow_controls.SetActive (false);
		yield return new WaitForSeconds(0);
		nextBar.enabled = true;
	}
	public void next_level_Night() {
		PlayerPrefs.SetInt("level",level_loaded+1);
		source.enabled = true;
		source.Play ();
		StartCoroutine (NEXT_LEVEL_Night ());
	}

	IEnumerator NEXT_LEVEL_Night(){
		Time.timeScale = 1;
		LoadingImage.SetActive (true);
		LevelFailed.SetActive (false);
		pausemenu_panal.SetActive (false);
		TimeUp.SetActive (false);
		steering_controls.SetActive (false);
		arrow_controls.SetActive (false);
		yield return new WaitForSeconds(0);
		nextBar.enabled = true;
	}
	public void next_level_Rain() {
		PlayerPrefs.SetInt("level",level_loaded+1);
		source.enabled = true;
		source.Play ();
		StartCoroutine (NEXT_LEVEL_Rain ());
	}

	IEnumerator NEXT_LEVEL_Rain(){
		Time.timeScale = 1;
		LoadingImage.SetActive (true);
		LevelFailed.SetActive (false);
		pausemenu_panal.SetActive (false);
		TimeUp.SetActive (false);
		steering_controls.SetActive (false);
		arrow_controls.SetActive (false);
		yield return new WaitForSeconds(0);
		nextBar.enabled = true;
	}

	/// <summary>
	/// Each matching branch activates one level object and copies its spawn point's position and
	/// rotation to the car, mapping levels 1 to 10 onto position_1[0] to [9]. Any other value
	/// leaves every level object as it was.
	/// </summary>
	public void open_level() {
		if(level_loaded==1) {
			level_1.SetActive(true);
			mainCar.transform.position= new Vector3(position_1[0].transform.position.x, position_1[0].transform.position.y,  position_1[0].transform.position.z);
			mainCar.transform.eulerAngles= new Vector3(position_1[0].transform.eulerAngles.x, position_1[0].transform.eulerAngles.y,  position_1[0].transform.eulerAngles.z);

		}
		if(level_loaded==2) {
			level_2.SetActive(true);
			mainCar.transform.position= new Vector3(position_1[1].transform.position.x, position_1[1].transform.position.y,  position_1[1].transform.position.z);
			mainCar.transform.eulerAngles= new Vector3(position_1[1].transform.eulerAngles.x, position_1[1].transform.eulerAngles.y,  position_1[1].transform.eulerAngles.z);
		}
		if(level_loaded==3) {
			level_3.SetActive(true);
			mainCar.transform.position= new Vector3(position_1[2].transform.position.x, position_1[2].transform.position.y,  position_1[2].transform.position.z);
			mainCar.transform.eulerAngles= new Vector3(position_1[2].transform.eulerAngles.x, position_1[2].transform.eulerAngles.y,  position_1[2].transform.eulerAngles.z);
		}
		if(level_loaded==4) {
			level_4.SetActive(true);
			mainCar.transform.position= new Vector3(position_1[3].transform.position.x, position_1[3].transform.position.y,  position_1[3].transform.position.z);
			mainCar.transform.eulerAngles= new Vector3(position_1[3].transform.eulerAngles.x, position_1[3].transform.eulerAngles.y,  position_1[3].transform.eulerAngles.z);
		}
		if(level_loaded==5) {
			level_5.SetActive(true);
			mainCar.transform.position= new Vector3(position_1[4].transform.position.x, position_1[4].transform.position.y,  position_1[4].transform.position.z);
			mainCar.transform.eulerAngles= new Vector3(position_1[4].transform.eulerAngles.x, position_1[4].transform.eulerAngles.y,  position_1[4].transform.eulerAngles.z);
		}
		if(level_loaded==6) {
			level_6.SetActive(true);
			mainCar.transform.position= new Vector3(position_1[5].transform.position.x, position_1[5].transform.position.y,  position_1[5].transform.position.z);
			mainCar.transform.eulerAngles= new Vector3(position_1[5].transform.eulerAngles.x, position_1[5].transform.eulerAngles.y,  position_1[5].transform.eulerAngles.z);
		}
		if(level_loaded==7) {
			level_7.SetActive(true);
			mainCar.transform.position= new Vector3(position_1[6].transform.position.x, position_1[6].transform.position.y,  position_1[6].transform.position.z);
			mainCar.transform.eulerAngles= new Vector3(position_1[6].transform.eulerAngles.x, position_1[6].transform.eulerAngles.y,  position_1[6].transform.eulerAngles.z);
		}
		if(level_loaded==8) {
			level_8.SetActive(true);
			mainCar.transform.position= new Vector3(position_1[7].transform.position.x, position_1[7].transform.position.y,  position_1[7].transform.position.z);
			mainCar.transform.eulerAngles= new Vector3(position_1[7].transform.eulerAngles.x, position_1[7].transform.eulerAngles.y,  position_1[7].transform.eulerAngles.z);
		}
		if(level_loaded==9) {
			level_9.SetActive(true);
			mainCar.transform.position= new Vector3(position_1[8].transform.position.x, position_1[8].transform.position.y,  position_1[8].transform.position.z);
			mainCar.transform.eulerAngles= new Vector3(position_1[8].transform.eulerAngles.x, position_1[8].transform.eulerAngles.y,  position_1[8].transform.eulerAngles.z);
		}

		if(level_loaded==10) {
			level_10.SetActive(true);
			mainCar.transform.position= new Vector3(position_1[9].transform.position.x, position_1[9].transform.position.y,  position_1[9].transform.position.z);
			mainCar.transform.eulerAngles= new Vector3(position_1[9].transform.eulerAngles.x, position_1[9].transform.eulerAngles.y,  position_1[9].transform.eulerAngles.z);
		}
	}

	public Scrollbar sliderbutton;
	
	public Button d;
	public Button r;
	 bool clicked;
	/// <summary>
	/// Any saved car value from 1 to 5 activates the same mainCar. carIndex is the value minus one,
	/// so car 3 gives 2, and an unset key read as 0 gives -1.
	/// </summary>
	public void OpenCar() {
		if(PlayerPrefs.GetInt ("car")==1) {
			mainCar.SetActive (true);
		}
		if(PlayerPrefs.GetInt ("car")==2) {
			mainCar.SetActive (true);
		}
		if(PlayerPrefs.GetInt ("car")==3) {
			mainCar.SetActive (true);
		}
		if(PlayerPrefs.GetInt ("car")==4) {
			mainCar.SetActive (true);
		}
		if(PlayerPrefs.GetInt ("car")==5) {
			mainCar.SetActive (true);
		}
		carIndex = PlayerPrefs.GetInt ("car") - 1;
	}


	/// <summary>
	/// Snaps the scrollbar from 0 to 1 and acts only when the value is exactly 0; OnClick_r does
	/// the reverse.
	/// </summary>
	public void OnClick() {
		if(sliderbutton.value == 0) {
			sliderbutton.value = 1;
		}
	}
	public void OnClick_r() {
		if(sliderbutton.value == 1) {
			sliderbutton.value = 0;
		}
	}

}
