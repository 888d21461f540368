/*
 * Switches the menu between its play, level, stage, garage and exit panels in response to button
 * calls. Most handlers first enable and play the click sound from this object's AudioSource. The
 * mute choice is saved as "SoundValue" (0 off, 1 on) and reapplied through AudioListener.volume in
 * Start. Start also reads two flags left by other scenes: "BackFromGame" set to 1 jumps straight
 * to the level panel through Play and is then cleared, and "Just" set to 1 hides the Title object
 * until OnBack clears it. The ToShopPanel and BackToStageButton pairs each swap LevelPanal with
 * the day, night or rain panel.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	private GameObject Star1;
	private GameObject Star2;
	private GameObject Star3;

   
	public GameObject Image;
	public GameObject moreGames;
	public int j;

    public GameObject play_panal;
    public GameObject ExitPanel;
    public GameObject SoundOff;
    public GameObject SoundOn;
	AudioSource Music;
	public int i;
	public int Check;
	private bool exit;
	private bool Map;
	private bool Back;
	public float TimeLeft;
	private bool LevelMap;
	private bool Me;
	private bool Help;
	private int CompleteValue;

	private int ali;
	private int SoundValue;
	private string Record;
	private string Binary;
	


	public GameObject LevelPanal;
	public GameObject backbutton;
	public GameObject garage;
	public GameObject garageBackButton;
    public GameObject Garageshop;
	public GameObject loadingscreenbg;
	public UnityEngine.UI.Slider progbar;
	public UnityEngine.UI.Text sliderText;
	public GameObject HelicopterHanger;
	public GameObject TotalPoints;
	public GameObject backToStageButton;
    public GameObject BikeShop;
    public GameObject DayPanal;
    public GameObject NightPanal;
    public GameObject RainPanal;
    public GameObject Cam;
	AudioSource source;


	// Use this for initialization
	void Start () {
		// Fetched first because the BackFromGame branch below calls Play, which uses source.
		source = GetComponent<AudioSource>();

		// Only the "sound off" button is visible when the menu opens, unless the saved "SoundValue" is 0.
		SoundOn.SetActive(false);
		
		
		ali = PlayerPrefs.GetInt("Ali");
		SoundValue = PlayerPrefs.GetInt("SoundValue");
		// The HasKey check matters because GetInt returns 0 for a missing key, so without it a
		// first run would start muted.
		if(PlayerPrefs.HasKey("SoundValue") && SoundValue == 0)
		{
			SoundOff.SetActive(false);
			SoundOn.SetActive(true);
			AudioListener.volume = 0;
		}
		// Replaces the Inspector value of Image with the active object named "Title". The "Just"
		// check below and OnBack then hide or show it.
		Image = GameObject.Find ("Title");
			Check = PlayerPrefs.GetInt("BackFromGame");
		// The flag is cleared after use, so only the first menu start after it is set opens the
		// level panel.
		if(Check == 1)
		{
			Play();
			LevelMap = true;
			PlayerPrefs.SetInt("BackFromGame", 0);
		}
		
		
		
		
		// Sets normal time speed, whatever scale the previous scene left.
		Time.timeScale = 1.0f;
		exit = false;
		Map = false;
		i = 0;
		
		
		j = PlayerPrefs.GetInt("Just");
		

		
		if(j == 1)
		{
			Image.SetActive(false);
			
		}




	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
    public void Play()
    {
		LevelMap = true;
		exit =true;
		Map = true;
        Back = true;
        source.enabled = true;
        source.Play();
        LevelPanal.SetActive(true);
         play_panal.SetActive(false);
        backbutton.SetActive(true);
       
           
        
    }
	public void PlayShop()
	{
        source.enabled = true;
        source.Play();
        garage.SetActive(false);
		backToStageButton.SetActive(false);
		loadingscreenbg.SetActive(true);
		progbar.gameObject.SetActive(true);
		sliderText.gameObject.SetActive(true);
	}

    /// <summary>
    /// Shows ExitPanel. Its OnYes handler then quits the application and OnNo hides the panel
    /// again.
    /// </summary>
    public void FaceBookButton()
    {
        source.enabled = true;
        source.Play();
        ExitPanel.SetActive(true);
      
    }
	public void OnHelp()
	{
		Help = true;
	}
    public void OnSoundOff()
    {
        source.enabled = true;
        source.Play();
        SoundOff.SetActive(false);
        SoundOn.SetActive(true);
        // Saved so that Start mutes again on the next launch. AudioListener.volume is global, so
        // every sound goes silent.
        PlayerPrefs.SetInt("SoundValue", 0);
        AudioListener.volume = 0;

    }
    public void OnSoundOn()
    {
        source.enabled = true;
        source.Play();
        SoundOff.SetActive(true);
        SoundOn.SetActive(false);
        // Saving 1 also creates the key, so later starts keep sound on.
        PlayerPrefs.SetInt("SoundValue", 1);
        AudioListener.volume = 1;
    }
	public void LevelPlay()
	{


		// Loads the scene named "SimpleTown" by name, so that scene has to be in the build's scene
		// list.
		Application.LoadLevel ("SimpleTown");
	}

    //Onbact for exit
    public void OnYes()
    {
        source.enabled = true;
        source.Play();
        
        Application.Quit();
    }
    public void OnNo()
    {
        source.enabled = true;
        source.Play();
        ExitPanel.SetActive(false);
    }
    public void Shop()
    {
        source.enabled = true;
        source.Play();
        garage.SetActive(true);
        
        play_panal.SetActive(false);
        
        garageBackButton.SetActive(true);
      
    
    }
	public void BacktoStage()
	{

        source.enabled = true;
        source.Play();
        DayPanal.SetActive(false);
        garage.SetActive(false);
        LevelPanal.SetActive(true);
        BikeShop.SetActive(false);
	}
	public void BackToMainMenu()
	{

        source.enabled = true;
        source.Play();
        LevelPanal.SetActive(false);
		play_panal.SetActive(true);
		
	}
	/// <summary>
	/// Returns to the level panel rather than the play panel: it hides every stage and shop panel
	/// and the back button, and shows LevelPanal.
	/// </summary>
	public void BackToMainMenu_Menu()
	{

        source.enabled = true;
        source.Play();
        DayPanal.SetActive(false);
        NightPanal.SetActive(false);
        RainPanal.SetActive(false);
        garage.SetActive(false);
        LevelPanal.SetActive(true);
        play_panal.SetActive(false);
        BikeShop.SetActive(false);
        backbutton.SetActive(false);
		
	}
    /// <summary>
    /// Shows Title again and clears "Just" so the next Start keeps it visible. The panels
    /// themselves are left as they are.
    /// </summary>
    public void OnBack()
    {

        source.enabled = true;
        source.Play();
        Image.SetActive (true);
        PlayerPrefs.SetInt ("Just", 0);
        Map = false;
        
        exit = false;
        
        LevelMap = false;
        Back = false;
        
      
    }
    public void MoreGames()
    {
        source.enabled = true;
        source.Play();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Placeholder+Dev");
    }
    public void RateUs()
    {
        source.enabled = true;
        source.Play();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.placeholderdev.app");
    }
	public void OnTouch()
	{
	}

    /// <summary>
    /// LevelSelect.Start also calls this when "levelNext" is 2; the Night and Rain versions handle
    /// 3 and 4.
    /// </summary>
    public void ToShopPanel_Day()
    {
        source.enabled = true;
        source.Play();
        DayPanal.SetActive(true);
        LevelPanal.SetActive(false);
    }
    public void BackToStageButton_Day()
    {
        source.enabled = true;
        source.Play();
        DayPanal.SetActive(false);
        LevelPanal.SetActive(true);
    }

    public void ToShopPanel_Night()
    {
        source.enabled = true;
        source.Play();
        NightPanal.SetActive(true);
        LevelPanal.SetActive(false);
    }
    public void BackToStageButton_Night()
    {
        source.enabled = true;
        source.Play();
        NightPanal.SetActive(false);
        LevelPanal.SetActive(true);
    }

    public void ToShopPanel_Rain()
    {
        source.enabled = true;
        source.Play();
        RainPanal.SetActive(true);
        LevelPanal.SetActive(false);
    }
    public void BackToStageButton_Rain()
    {
        source.enabled = true;
        source.Play();
        RainPanal.SetActive(false);
        LevelPanal.SetActive(true);
    }
}
