/*
 * Fills a slider over loadingTime seconds, triggers a StartApp splash ad once the bar passes 70%,
 * and loads the MainMenu scene when the value reaches 1. The label shows the fill as a percentage,
 * so 0.42 shows as 42%.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;




public class SplashLoadingBar : MonoBehaviour {
	public float loadingTime;
	public Slider loadingBar;
	public Text percent;
	float time;
	string stage;
	bool ads;

	void Start () {

		loadingBar.value = 0;
		time = loadingTime;
	}
	
	void Update () {
		
		if(loadingBar.value <= 1) {
			loadingBar.value += (1/loadingTime) * Time.deltaTime;
			if(loadingBar.value > 0.7 && !ads) {
				AdsManager.Instance.ShowStartAppSplash();
				ads = true;
				Debug.Log ("ADs");
				
			}
			if(loadingBar.value ==1) {
				Application.LoadLevel ("MainMenu");
			}
			
			percent.text = loadingBar.value.ToString ("0%");
			
		}
	}
}
