/*
 * Fills a slider from 0 to 1 over loadingTime seconds and shows an AdMob interstitial once the bar
 * passes 40%. When the slider reaches exactly 1, it loads the stage scene chosen by stageno (1 to
 * 3).
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class PlayLoadingBar : MonoBehaviour {
	public float loadingTime;
	public Slider loadingBar;
	public Text percent;
	float time;
	 string stage;
	bool ads;
	bool ads_1;
	public int stageno;
	void Start () {
		loadingBar.value = 0;
		time = loadingTime;
	}
	
	void Update () {
		
		if(loadingBar.value <= 1) {
			// With loadingTime 4, each second adds 0.25, so the ad fires near 1.6 s and the bar is
			// full at 4 s.
			loadingBar.value += (1/loadingTime) * Time.deltaTime;
			if(loadingBar.value >0.05 && !ads) {
				ads = true;
				Debug.Log ("Ad");
			}
			if(loadingBar.value >0.4 && !ads_1) {
				ads_1 = true;
				AdsManager.Instance.ShowAdmobInterstitial();
				Debug.Log ("Ad");
				
			}
			if(loadingBar.value == 1) {
				if(stageno == 1) {
					Application.LoadLevel ("Stage_1");
				}
				if(stageno == 2) {
					Application.LoadLevel ("Stage_2");
				}
				if(stageno == 3) {
					Application.LoadLevel ("Stage_3");
				}
			}
			
			percent.text = loadingBar.value.ToString ("0%");
			
		}
	}
}
