/*
 * Counts gameTimer down by scaled deltaTime and clamps it at 0, where it also sets timeScale to 0.
 * It shows the time as H:MM:SS; for example, 125.4 gives "0:02:05". The once flag makes it call
 * manager.levelFailed only once.
 */
using UnityEngine;
using UnityEngine.UI;
public class Timer : MonoBehaviour
{
    public Text gameTimerText;
    public PanalManager manager;
    public float gameTimer = 5f;
	bool once = true;
    void Update()
    {
        gameTimer -= Time.deltaTime;
        if (gameTimer <= 0)
        {
            gameTimer = 0;
            Time.timeScale = 0;
        }
        int seconds = (int)(gameTimer % 60);
        int minutes = (int)(gameTimer / 60) % 60;
        int hours = (int)(gameTimer / 3600) % 24;
        string realTime = string.Format("{0:0}:{1:00}:{2:00}", hours, minutes, seconds);
        gameTimerText.text = realTime;
	
	if(gameTimer <= 0 && once == true){
	  manager.levelFailed();
	  once = false;
	}
    }
}
