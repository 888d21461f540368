/*
 * Runs the level-select screen. On start it creates three saved unlock counters if they are
 * missing ("un_lock", "un_lock_Night" and "un_lock_Rain"), reads each one, and hides the numbered
 * load objects up to that count. Then, if the saved "levelNext" value is 2, 3 or 4, it asks the
 * MainMenu to open the day, night or rain panel and clears the value. Each of the thirty level
 * buttons records its level number under "level", hides its own panel, shows the loading object
 * and gives the PlayLoadingBar a stage number. The click sound comes from the AudioSource fetched
 * at the end of Start, so the buttons rely on Start having run.
 */
using UnityEngine;
using System.Collections;

public class LevelSelect : MonoBehaviour
{
    public int Ali;
    public GameObject Levelpanal;
	/// <summary>
	/// In each of the three sets, the object numbered N is turned off by its LockOrUnlockCheck once
	/// the saved counter is at least N. No set has an object numbered 1, so the first level never
	/// has one.
	/// </summary>
	public GameObject load_2;
	public GameObject load_3;
	public GameObject load_4;
	public GameObject load_5;
	public GameObject load_6;
	public GameObject load_7;
	public GameObject load_8;
	public GameObject load_9;
	public GameObject load_10;
	
	/// <summary>
	/// The night set is driven by "un_lock_Night" in the same way the day set is driven by
	/// "un_lock".
	/// </summary>
	public GameObject Night_load_2;
	
	public GameObject Night_load_3;
	
	public GameObject Night_load_4;
	
	public GameObject Night_load_5;
	
	public GameObject Night_load_6;
	
	public GameObject Night_load_7;
	
	public GameObject Night_load_8;
	
	public GameObject Night_load_9;
	
	public GameObject Night_load_10;
	
	
	
	/// <summary>
	/// The rain set is driven by "un_lock_Rain".
	/// </summary>
	public GameObject Rain_load_2;
	
	public GameObject Rain_load_3;
	
	public GameObject Rain_load_4;
	
	public GameObject Rain_load_5;
	
	public GameObject Rain_load_6;
	
	public GameObject Rain_load_7;
	
	public GameObject Rain_load_8;
	
	public GameObject Rain_load_9;
	
	public GameObject Rain_load_10;
	
	

	/// <summary>
	/// Every level button shows this object in place of the panel it hides.
	/// </summary>
	public GameObject loading;
    public GameObject DayPanal;
    public GameObject NightPanal;
    public GameObject RainPanal;

    /// <summary>
    /// Each level button enables this bar and then sets its stageno: 1 for day buttons, 2 for night
    /// and 3 for rain.
    /// </summary>
    public PlayLoadingBar bar;
	AudioSource source;

	/// <summary>
	/// Holds the "levelNext" value that Start acted on, kept after the stored key is reset to 0.
	/// </summary>
	int LEVEL_NEXT;
    /// <summary>
    /// Used to open the day, night or rain panel when Start finds a "levelNext" value.
    /// </summary>
    public MainMenu menu;

	

	// Use this for initialization
	void Start () 
	{
		// Resets "Current_Level" to 0 every time this screen starts.
		PlayerPrefs.SetInt ("Current_Level", 0);
		// Creates the key with 1 if it is missing, then hides the load objects up to the stored
		// count. A count of 0 or 1 hides none.
		initlizePlayerPrafrance();
		LockOrUnlockCheck();


		initlizePlayerPrafrance_Night();
		LockOrUnlockCheck_Night();

		initlizePlayerPrafrance_Rain();
		LockOrUnlockCheck_Rain();

        // At most one of these three branches runs. The first match resets "levelNext" to 0, so
        // the GetInt calls in the later ifs read 0. A missing key also reads 0, so all three are
        // skipped.
        if (PlayerPrefs.GetInt("levelNext") == 2)
        {
            // Read before the reset on the next line, so LEVEL_NEXT keeps the value 2.
            LEVEL_NEXT = PlayerPrefs.GetInt("levelNext");
            PlayerPrefs.SetInt("levelNext", 0);
            // MainMenu plays its own click sound and swaps its LevelPanal for DayPanal. This
            // script's Levelpanal is then hidden as well.
            menu.ToShopPanel_Day();
            Levelpanal.SetActive(false);
            
            
        }
        // NextLoadingBar stores 3 when the scene it finishes has build index 3, and that value
        // opens the night panel here.
        if (PlayerPrefs.GetInt("levelNext") == 3)
        {
            LEVEL_NEXT = PlayerPrefs.GetInt("levelNext");
            PlayerPrefs.SetInt("levelNext", 0);
            menu.ToShopPanel_Night();
            Levelpanal.SetActive(false);
            
            
        }
        // The value 4 opens the rain panel. Any other value, such as 1 or 5, leaves the key as it
        // is and opens nothing.
        if (PlayerPrefs.GetInt("levelNext") == 4)
        {
            LEVEL_NEXT = PlayerPrefs.GetInt("levelNext");
            PlayerPrefs.SetInt("levelNext", 0);
            menu.ToShopPanel_Rain();
            Levelpanal.SetActive(false);
            
        }
		// Fetched after the branches above, which use MainMenu's sound rather than this one. Every
		// level button calls source, so Start must have run before any of them.
		source = GetComponent<AudioSource> ();

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
        }
    }

    /// <summary>
    /// Sets Time.timeScale back to 1 so time runs at normal speed, logs a line, then yields once
    /// with a zero-second wait.
    /// </summary>
    IEnumerator my_play_game()
    {
        Time.timeScale = 1.0f;
        Debug.Log("Here We r");
        yield return new WaitForSeconds(0f);
    }

    /// <summary>
    /// Does the same as my_play_game, without the log line.
    /// </summary>
    IEnumerator my_play_game_Night()
    {
        Time.timeScale = 1.0f;

        yield return new WaitForSeconds(0f);


    }
    /// <summary>
    /// Day button for level 1: it enables and plays the click sound, saves 1 under "level", swaps
    /// DayPanal for the loading object, enables bar and gives it stageno 1. level_2 to level_10
    /// repeat these steps with their own number.
    /// </summary>
    public void level_1()
    {
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("level", 1);
        DayPanal.SetActive(false);
        loading.SetActive(true);
        bar.enabled = true;
        bar.stageno = 1;
    }
    public void level_2()
    {
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("level", 2);
        DayPanal.SetActive(false);
        loading.SetActive(true);
        bar.enabled = true;
        bar.stageno = 1;
    }
    public void level_3()
    {
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("level", 3);
        DayPanal.SetActive(false);
        loading.SetActive(true);
        bar.enabled = true;
        bar.stageno = 1;
    }
    public void level_4()
    {
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("level", 4);
        DayPanal.SetActive(false);
        loading.SetActive(true);
        bar.enabled = true;
        bar.stageno = 1;
    }
    public void level_5()
    {
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("level", 5);
        DayPanal.SetActive(false);
        loading.SetActive(true);
        bar.enabled = true;
        bar.stageno = 1;
    }
    public void level_6()
    {
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("level", 6);
        DayPanal.SetActive(false);
        loading.SetActive(true);
        bar.enabled = true;
        bar.stageno = 1;
    }
    public void level_7()
    {
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("level", 7);
        DayPanal.SetActive(false);
        loading.SetActive(true);
        bar.enabled = true;
        bar.stageno = 1;
    }
    public void level_8()
    {
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("level", 8);
        DayPanal.SetActive(false);
        loading.SetActive(true);
        bar.enabled = true;
        bar.stageno = 1;
    }
    public void level_9()
    {
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("level", 9);
        DayPanal.SetActive(false);
        loading.SetActive(true);
        bar.enabled = true;
        bar.stageno = 1;
    }
    public void level_10()
    {
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("level", 10);
        DayPanal.SetActive(false);
        loading.SetActive(true);
        bar.enabled = true;
        bar.stageno = 1;
    }
    /// <summary>
    /// Night buttons follow the day steps but hide NightPanal and give bar stageno 2. Both sets
    /// write the same "level" key, so only the number is saved there, not the set.
    /// </summary>
    public void Nightlevel_1()
    {
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("level", 1);
        NightPanal.SetActive(false);
        loading.SetActive(true);
        bar.enabled = true;
        bar.stageno = 2;

    }
    public void Nightlevel_2()
    {
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("level", 2);
        NightPanal.SetActive(false);
        loading.SetActive(true);
        bar.enabled = true;
        bar.stageno = 2;

    }
    public void Nightlevel_3()
    {
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("level", 3);
        NightPanal.SetActive(false);
        loading.SetActive(true);
        bar.enabled = true;
        bar.stageno = 2;

    }
    public void Nightlevel_4()
    {
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("level", 4);
        NightPanal.SetActive(false);
        loading.SetActive(true);
        bar.enabled = true;
        bar.stageno = 2;

    }
    public void Nightlevel_5()
    {
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("level", 5);
        NightPanal.SetActive(false);
        loading.SetActive(true);
        bar.enabled = true;
        bar.stageno = 2;

    }
    public void Nightlevel_6()
    {
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("level", 6);
        NightPanal.SetActive(false);
        loading.SetActive(true);
        bar.enabled = true;
        bar.stageno = 2;

    }
    public void Nightlevel_7()
    {
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("level", 7);
        NightPanal.SetActive(false);
        loading.SetActive(true);
        bar.enabled = true;
        bar.stageno = 2;

    }
    public void Nightlevel_8()
    {
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("level", 8);
        NightPanal.SetActive(false);
        loading.SetActive(true);
        bar.enabled = true;
        bar.stageno = 2;

    }
    public void Nightlevel_9()
    {
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("level", 9);
        NightPanal.SetActive(false);
        loading.SetActive(true);
        bar.enabled = true;
        bar.stageno = 2;

    }
    public void Nightlevel_10()
    {
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("level", 10);
        NightPanal.SetActive(false);
        loading.SetActive(true);
        bar.enabled = true;
        bar.stageno = 2;

    }
    /// <summary>
    /// Rain buttons hide RainPanal and give bar stageno 3. In this class, the set a level belongs
    /// to is passed on only through stageno.
    /// </summary>
    public void Rainlevel_1()
    {
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("level", 1);
        RainPanal.SetActive(false);
        loading.SetActive(true);
        bar.enabled = true;
        bar.stageno = 3;

    }
    public void Rainlevel_2()
    {
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("level", 2);
        RainPanal.SetActive(false);
        loading.SetActive(true);
        bar.enabled = true;
        bar.stageno = 3;

    }
    public void Rainlevel_3()
    {
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("level", 3);
        RainPanal.SetActive(false);
        loading.SetActive(true);
        bar.enabled = true;
        bar.stageno = 3;

    }
    public void Rainlevel_4()
    {
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("level", 4);
        RainPanal.SetActive(false);
        loading.SetActive(true);
        bar.enabled = true;
        bar.stageno = 3;

    }
    public void Rainlevel_5()
    {
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("level", 5);
        RainPanal.SetActive(false);
        loading.SetActive(true);
        bar.enabled = true;
        bar.stageno = 3;

    }
    public void Rainlevel_6()
    {
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("level", 6);
        RainPanal.SetActive(false);
        loading.SetActive(true);
        bar.enabled = true;
        bar.stageno = 3;

    }
    public void Rainlevel_7()
    {
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("level", 7);
        RainPanal.SetActive(false);
        loading.SetActive(true);
        bar.enabled = true;
        bar.stageno = 3;

    }
    public void Rainlevel_8()
    {
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("level", 8);
        RainPanal.SetActive(false);
        loading.SetActive(true);
        bar.enabled = true;
        bar.stageno = 3;

    }
    public void Rainlevel_9()
    {
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("level", 9);
        RainPanal.SetActive(false);
        loading.SetActive(true);
        bar.enabled = true;
        bar.stageno = 3;

    }
    public void Rainlevel_10()
    {
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("level", 10);
        RainPanal.SetActive(false);
        loading.SetActive(true);
        bar.enabled = true;
        bar.stageno = 3;

    }





    public void back_level()
	{
	}





	/// <summary>
	/// Creates "un_lock" with the value 1 on a first run. An existing value is left alone.
	/// </summary>
	private void initlizePlayerPrafrance()
	{
		if(!PlayerPrefs.HasKey("un_lock"))
		{
			PlayerPrefs.SetInt("un_lock",1);
		}
		
	}

	/// <summary>
	/// Each test is independent and hides load_N when the saved "un_lock" is at least N. A stored 4
	/// hides load_2, load_3 and load_4 and leaves load_5 to load_10 as they are. A stored 12 hides
	/// all nine, and 0 or 1 hides none. Nothing here turns an object back on.
	/// </summary>
	private void LockOrUnlockCheck()
	{
		if(PlayerPrefs.GetInt("un_lock") >= 2)
			load_2 .SetActive(false);
		
		if(PlayerPrefs.GetInt("un_lock") >= 3)
			load_3 .SetActive(false);
		
		if(PlayerPrefs.GetInt("un_lock") >= 4)
			load_4 .SetActive(false);
		
		if(PlayerPrefs.GetInt("un_lock") >= 5)
			load_5.SetActive(false);
		
		if(PlayerPrefs.GetInt("un_lock") >= 6)
			load_6.SetActive(false);
		
		if(PlayerPrefs.GetInt("un_lock") >= 7)
			load_7.SetActive(false);
		
		if(PlayerPrefs.GetInt("un_lock") >= 8)
			load_8.SetActive(false);
		
		if(PlayerPrefs.GetInt("un_lock") >= 9)
			load_9.SetActive(false);
		
		if(PlayerPrefs.GetInt("un_lock") >= 10)
			load_10.SetActive(false);


	}
	//-------------Night_Load-----------------

	private void initlizePlayerPrafrance_Night()
	{
		// Same first-run setup as the day counter, for the night set.
		if(!PlayerPrefs.HasKey("un_lock_Night"))
		{
			PlayerPrefs.SetInt("un_lock_Night",1);
		}
		
	}
	
	private void LockOrUnlockCheck_Night()
	{

		
		// Works like LockOrUnlockCheck but reads "un_lock_Night". A stored 3 hides only
		// Night_load_2 and Night_load_3.
		if(PlayerPrefs.GetInt("un_lock_Night") >= 2)
			Night_load_2 .SetActive(false);
		
		if(PlayerPrefs.GetInt("un_lock_Night") >= 3)
			Night_load_3 .SetActive(false);
		
		if(PlayerPrefs.GetInt("un_lock_Night") >= 4)
			Night_load_4 .SetActive(false);
		
		if(PlayerPrefs.GetInt("un_lock_Night") >= 5)
			Night_load_5.SetActive(false);
		
		if(PlayerPrefs.GetInt("un_lock_Night") >= 6)
			Night_load_6.SetActive(false);
		
		if(PlayerPrefs.GetInt("un_lock_Night") >= 7)
			Night_load_7.SetActive(false);
		
		if(PlayerPrefs.GetInt("un_lock_Night") >= 8)
			Night_load_8.SetActive(false);
		
		if(PlayerPrefs.GetInt("un_lock_Night") >= 9)
			Night_load_9.SetActive(false);
		
		if(PlayerPrefs.GetInt("un_lock_Night") >= 10)
			Night_load_10.SetActive(false);
		
	}
	//---------------Rain_Load

	private void initlizePlayerPrafrance_Rain()
	{
		// Creates "un_lock_Rain" with the value 1 when it is missing.
		if(!PlayerPrefs.HasKey("un_lock_Rain"))
		{
			PlayerPrefs.SetInt("un_lock_Rain",1);
		}
		
	}
	
	private void LockOrUnlockCheck_Rain()
	{

		
		// Works like the day check but reads "un_lock_Rain". A stored value of 10 or more hides
		// every Rain_load object.
		if(PlayerPrefs.GetInt("un_lock_Rain") >= 2)
			Rain_load_2 .SetActive(false);
		
		if(PlayerPrefs.GetInt("un_lock_Rain") >= 3)
			Rain_load_3 .SetActive(false);
		
		if(PlayerPrefs.GetInt("un_lock_Rain") >= 4)
			Rain_load_4 .SetActive(false);
		
		if(PlayerPrefs.GetInt("un_lock_Rain") >= 5)
			Rain_load_5.SetActive(false);
		
		if(PlayerPrefs.GetInt("un_lock_Rain") >= 6)
			Rain_load_6.SetActive(false);
		
		if(PlayerPrefs.GetInt("un_lock_Rain") >= 7)
			Rain_load_7.SetActive(false);
		
		if(PlayerPrefs.GetInt("un_lock_Rain") >= 8)
			Rain_load_8.SetActive(false);
		
		if(PlayerPrefs.GetInt("un_lock_Rain") >= 9)
			Rain_load_9.SetActive(false);
		
		if(PlayerPrefs.GetInt("un_lock_Rain") >= 10)
			Rain_load_10.SetActive(false);
		
		
	}



}
