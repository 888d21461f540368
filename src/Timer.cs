/*
 * Counts gameTimer down each frame and shows it as h:mm:ss, so 125.4 shows as 0:02:05. At 0 it
 * freezes timeScale, which also holds deltaTime at 0, and calls the manager's levelFailed once.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
	bool over=false;
	public Text gameTimerText;
	public PanalManager manager;
	public float gameTimer = 5f; 
	bool once=true;
	void Update ()
	{

		gameTimer -= Time.deltaTime;
		
		if (gameTimer <= 0 && !over) {
			over = true;
			gameTimer = 0;
			Time.timeScale = 0;
		}
		
		int seconds = (int)(gameTimer % 60);
		int minutes = ((int)(gameTimer / 60) % 60);
		int hours = ((int)(gameTimer / 3600) % 24);
		string result = string.Format("{0:0}:{1:00}:{2:00}", hours, minutes, seconds);
		gameTimerText.text = result;

		 if(gameTimer <= 0 && once) {
			manager.levelFailed ();
			once = false;
		}
	}
}
