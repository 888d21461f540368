/*
 * Fills a slider over loadingTime seconds and shows its value as a percentage. Once past 40% it
 * triggers one interstitial ad through AdsManager. On reaching full, it stores the current scene's
 * build index as "levelNext" and loads the "MainMenu" scene.
 */
using UnityEngine;
using UnityEngine.UI;


public class NextLoadingBar : MonoBehaviour {

    public float loadingTime;
    public Slider loadingBar;
    public Text percent;
    private float time;   
	string stage;

    bool ads;

    bool ads_1;
    // Use this for initialization
    void Start () {

        loadingBar.value = 0f;
        time = loadingTime;

    }
	
	// Update is called once per frame
	void Update () {

        if (loadingBar.value <= 1)
        {
            // Adds 1/loadingTime per second. With loadingTime 5, each second adds 0.2, so 0.4 is
            // passed after about two seconds.
            loadingBar.value += 1 / loadingTime * Time.deltaTime;

            if(loadingBar.value > 0.05 && ads == false)
            {
                ads = true;
                Debug.Log("Ad");
            }

            if (loadingBar.value > 0.4 && ads_1 == false)
            {
                ads_1 = true;

                // Random.Range(0,3) on ints returns 0, 1 or 2, so the first call is chosen one
                // time in three and ShowUnityAds two times in three.
                if(Random.Range(0,3) == 0)
                {
                    AdsManager.Instance.ShowAppLovinInterstitial();
                }
                else
                {
                    AdsManager.Instance.ShowUnityAds();
                }
              
                Debug.Log("Ad");
            }


            // A slider with the default maximum of 1 clamps its value there, so the sum lands on
            // exactly 1 and this equality can hold.
            if (loadingBar.value == 1)
            {
                // LevelSelect.Start reads this value as 2, 3 or 4 to open the day, night or rain
                // panel.
                PlayerPrefs.SetInt ("levelNext", Application.loadedLevel);
                Application.LoadLevel("MainMenu");

                
            }
           
           
            percent.text = loadingBar.value.ToString("0%");
        }

    }


}
