/*
 * Controls the panels in the game scene. Start reads "level" to activate the matching level object
 * and finds the car controller and Timer by tag. Update shows TimeUp and disables the car once the
 * enabled timer reaches zero. Pausing sets timeScale to 0 and disables the car, and resuming
 * reverses both. levelcomplete saves the unlock progress and stops the timer. Restart and
 * next_level_Day show the loading panel and enable RestartLoadingBar or NextLoadingBar, which both
 * reload LevelScene. next_level_Day first writes the next level number, so the reloaded scene
 * opens that level.
 */
using UnityEngine;
using System.Collections;

public class PanalManager : MonoBehaviour
{
	public bool resume = false;
	public bool pause = true;
	public int stage=1;
	public GameObject Play_panal;				
	public GameObject pausemenu_panal;
	public GameObject TimeUp,LevelFailed,LevelComplete;
	public GameObject Loadingpanal;
	public RestartLoadingBar Restartload;
	public NextLoadingBar Nextload;
	 RCCCarControllerV2 rcc;
		
	void Start ()
	{
        // A missing key gives 0, which matches none of the open_level checks, so no level object
        // is activated.
        level_loaded = PlayerPrefs.GetInt("level");
        print(level_loaded);
        open_level();
		// Objects tagged "Player" and "Timer" must exist at Start, because Update reads gameTime
		// every frame.
		rcc = GameObject.FindGameObjectWithTag ("Player").GetComponent<RCCCarControllerV2> ();
		gameTime = GameObject.FindGameObjectWithTag ("Timer").GetComponent<Timer> ();
	}
	
	
	void Update ()
	{
		// Checked every frame once time runs out, until Restart or levelcomplete stops the timer.
		// It disables car control and shows the time-up panel.
		if (gameTime.gameTimer <= 0 && gameTime.enabled)
		 {
             TimeUp.SetActive(true); 
             Play_panal.SetActive(false);
             rcc.enabled = false;
		 }
		
		
		
	}
	
	public void OnPause()
	{
        // Setting timeScale to 0 also makes Time.deltaTime 0, so Timer's countdown stops while
        // paused.
        Time.timeScale = 0.0f;
        AdsManager.Instance.ShowHeyzapInterstitial();
		pausemenu_panal.SetActive(true);
        Play_panal.SetActive(false);
		rcc.enabled = false;
		pause = false;
		resume = true;		
	}
	
	public void OnResume()
	{
		Time.timeScale = 1.0f;
		pausemenu_panal.SetActive(false);
		Play_panal.SetActive(true);
		pause = true;
		rcc.enabled = true;	
		resume = false;
	}	  
	  
	  public void OnMenu()
	  {
          AdsManager.Instance.ShowHeyzapInterstitial();
        // MainMenu.Start sees this flag and opens the level panel directly.
        PlayerPrefs.SetInt("BackFromGame", 1);
        Application.LoadLevel("MainMenu");
        // timeScale carries over into the next scene, so it is reset here in case the game was
        // paused.
        Time.timeScale = 1f;
	  }

    public void WatchVideo()
    {
        // The ads flag limits the video to the first call in this scene instance, while the resume
        // steps below run on every call.
        if (ads == false)
        {
            AdsManager.Instance.ShowUnityAds();
            ads = true;
        }
        Time.timeScale = 1.0f;
        pausemenu_panal.SetActive(false);
        Play_panal.SetActive(true);
        pause = true;
        rcc.enabled = true;
        resume = false;
    }
	
		IEnumerator play_Restart()
		{
		// WaitForSeconds is scaled, and Timer or OnPause may have set timeScale to 0, so it must
		// be 1 for the 11-second wait to end.
		Time.timeScale = 1f;
		LevelFailed.SetActive(false) ; 
		pausemenu_panal.SetActive(false) ; 
		TimeUp.SetActive(false); 
		Loadingpanal.SetActive(true);
        yield return new WaitForSeconds(0f);
        Restartload.enabled = true;
        Play_panal.SetActive(true); 
		Time.timeScale = 1;
        yield return new WaitForSeconds(11f);
        Destroy(Restartload);
    }

	    

	public void Restart()
    {
        StartCoroutine(play_Restart());
 LevelComplete.SetActive(false);
        // Disabling the timer stops the time-up check in Update, which needs gameTime.enabled,
        // from showing TimeUp again.
        gameTime.enabled = false;


        }
	
	public void levelFailed()
	{
	TimeUp.SetActive(true);
	Play_panal.SetActive(false);
	}
	
	public void levelcomplete()
	{
		int level = PlayerPrefs.GetInt("level");
		// Stores the level after the finished one as the highest unlocked level. LevelSelect hides
		// overlays up to this value.
		PlayerPrefs.SetInt("un_lock",level + 1);
		LevelComplete.SetActive(true);
		Play_panal.SetActive(false);
		gameTime.enabled = false;
       

    }
	//Next Level 	
   public void next_level_Day(){ 
   // Uses level_loaded from Start, not the current pref; for example, level 3 writes 4, so the
   // reloaded LevelScene activates level_4. From level 10 it writes 11, which no open_level check
   // matches.
   PlayerPrefs.SetInt("level", level_loaded + 1);
   Debug.Log("Level_Loaded"+level_loaded);
        StartCoroutine(NEXT_LEVEL());


    }
   IEnumerator NEXT_LEVEL()
    {
        Time.timeScale = 1f;
        LevelFailed.SetActive(false);
        pausemenu_panal.SetActive(false);
        TimeUp.SetActive(false);
        Loadingpanal.SetActive(true);
        yield return new WaitForSeconds(0f);
        Nextload.enabled = true;
        yield return new WaitForSeconds(11f);
        Destroy(Nextload);
    }
   public void open_level(){
       // At most one object is activated, and only when level_loaded is between 1 and 10.
       if (level_loaded == 1)
       {
           level_1.SetActive(true);
       }
       if (level_loaded == 2)
       {
           level_2.SetActive(true);
       }
       if (level_loaded == 3)
       {
           level_3.SetActive(true);
       }
       if (level_loaded == 4)
       {
           level_4.SetActive(true);
       }
       if (level_loaded == 5)
       {
           level_5.SetActive(true);
       }
       if (level_loaded == 6)
       {
           level_6.SetActive(true);
       }
       if (level_loaded == 7)
       {
           level_7.SetActive(true);
       }
       if (level_loaded == 8)
       {
           level_8.SetActive(true);
       }
       if (level_loaded == 9)
       {
           level_9.SetActive(true);
       }
       if (level_loaded == 10)
       {
           level_10.SetActive(true);
       }
   }
     public GameObject  level_1, level_2,level_3,level_4,level_5,level_6,level_7,level_8,level_9,level_10;
    int level_loaded ;
         bool ads = false;
         Timer time;
		 Timer gameTime;
	
}
