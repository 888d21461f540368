/*
 * Fills a slider over loadingTime seconds, shows a Heyzap interstitial once the bar passes 40%,
 * and reloads the current scene when it reaches 1. PanalManager enables this component, and Start
 * runs on that first enabling to reset the bar to 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class RestartLoadingBar : MonoBehaviour {
	public float loadingTime;
	public Slider loadingBar;
	public Text percent;
	float time;
	string stage;
	bool ads;
	bool ads_1;

	
	void Start () {
		loadingBar.value = 0;
		time = loadingTime;
	}
	
	void Update () {
		
		if(loadingBar.value <= 1) {
			loadingBar.value += (1/loadingTime) * Time.deltaTime;
			if(loadingBar.value >0.05 && !ads) {
				ads = true;
				Debug.Log ("Ad");
			}
			if(loadingBar.value >0.4 && !ads_1) {
				ads_1 = true;
                AdsManager.Instance.ShowHeyzapInterstitial();
				Debug.Log ("Ad");
				
			}
			if(loadingBar.value ==1) {
				Application.LoadLevel (Application.loadedLevel);
			}
			
			percent.text = loadingBar.value.ToString ("0%");
			
		}
	}
}
