/*
 * Runs the level-select screen. On Start it makes sure the "un_lock" preference exists, defaulting
 * to 1, and then hides the lock overlays load_2 to load_10 for every level up to that value. Each
 * level_N button stores N under "level" and starts my_play_game. That coroutine swaps the level
 * panel for the loading panel and enables PlayLoadingBar, which fills its bar and loads
 * LevelScene. Pressing Escape while Playpanal is active calls back_level.
 */
using UnityEngine;
using System.Collections;

public class LevelSelect : MonoBehaviour {
    public int Ali;
    public GameObject Playpanal, btn_back, LevelPanal, load_2, load_3, load_4, load_5, load_6, load_7,load_8, load_9, load_10;
    public GameObject LoadingPanal;
    bool ads = false;
    bool ads_1 = false;
    
	 public PlayLoadingBar LoadingScript;
    // Use this for initialization
    void Start () {
		// Must run before LockOrUnlockCheck so the key exists; on a first launch the value 1
		// leaves every overlay visible.
		initlizePlayerPrafrance ();
		LockOrUnlockCheck ();
	}
	
	// Update is called once per frame
	void Update () {
	if(Input.GetKeyDown(KeyCode.Escape) && Playpanal.activeSelf == true){
			back_level();
			print("back...");
		}
	}
    
      IEnumerator my_play_game()
    {
		// WaitForSeconds uses scaled time, so at a timeScale of 0 left by a pause the waits below
		// would never finish.
		Time.timeScale = 1f;
      LevelPanal.SetActive(false) ; 
		btn_back.SetActive(false) ; 
        LoadingPanal.SetActive(true);
        Debug.Log("Here We r");
        yield return new WaitForSeconds(0f);
        // Enabling the component starts its Start and Update, and only from then does the bar
        // begin to fill.
        LoadingScript.enabled = true;
        yield return new WaitForSeconds(10f);
        // After 10 seconds of scaled time the loader component is removed and its Update stops
        // running.
        Destroy(LoadingScript);
    }

    public void level_1()
    {
		// PanalManager reads "level" in the game scene to choose which level object to activate.
		PlayerPrefs.SetInt("level",1);
        StartCoroutine (my_play_game());
	}
	public void level_2()
    {
		PlayerPrefs.SetInt("level",2);
        StartCoroutine (my_play_game());        
	}
	public void level_3()
    {
		PlayerPrefs.SetInt("level",3);
        StartCoroutine (my_play_game());       
	}
	public void level_4()
    {
		PlayerPrefs.SetInt("level",4);
        StartCoroutine (my_play_game());
	}
	public void level_5()
    {
		PlayerPrefs.SetInt("level",5);
        StartCoroutine (my_play_game());
	}
	public void level_6()
    {
		PlayerPrefs.SetInt("level",6);
        StartCoroutine (my_play_game());
	}
	public void level_7()
    {
		PlayerPrefs.SetInt("level",7);
        StartCoroutine (my_play_game());
	}
    public void level_8()
    {
        PlayerPrefs.SetInt("level", 8);
        StartCoroutine(my_play_game());
    }
    public void level_9()
    {
        PlayerPrefs.SetInt("level", 9);
        StartCoroutine(my_play_game());
    }
    public void level_10()
    {
        PlayerPrefs.SetInt("level", 10);
        StartCoroutine(my_play_game());
    }
    
	 public void back_level(){
		Playpanal.SetActive(true);
		btn_back.SetActive(false);
    }
	
	//Initilize PlayerPrafrance
	void initlizePlayerPrafrance(){
	if(!PlayerPrefs.HasKey("un_lock")){
				PlayerPrefs.SetInt("un_lock",1);
			}
	}
	//Loch and Unlock if PlayerPrafence match
	void LockOrUnlockCheck(){
	// The checks are separate ifs rather than else-ifs, so every overlay at or below the value is
	// hidden; for example, un_lock 4 hides load_2, load_3 and load_4 and keeps load_5 to load_10.
	if(PlayerPrefs.GetInt("un_lock")>=2){
			load_2.SetActive (false);
		}
    if (PlayerPrefs.GetInt("un_lock") >= 3)
        {
			load_3.SetActive (false);
		}
    if (PlayerPrefs.GetInt("un_lock") >= 4)
        {
			load_4.SetActive (false);
		}
    if (PlayerPrefs.GetInt("un_lock") >= 5)
        {
			load_5.SetActive (false);
		}
    if (PlayerPrefs.GetInt("un_lock") >= 6)
        {
			load_6.SetActive (false);
		}
    if (PlayerPrefs.GetInt("un_lock") >= 7)
        {
			load_7.SetActive (false);
		}
        if (PlayerPrefs.GetInt("un_lock") >= 8)
        {
            load_8.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock") >= 9)
        {
            load_9.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock") >= 10)
        {
            load_10.SetActive(false);
        }
	}
}
