/*
 * Drives the main menu. Start restores the saved sound choice, where SoundValue defaults to 1 and
 * 0 mutes. If PanalManager.OnMenu left BackFromGame at 1, it opens the level panel straight away.
 * Play and BackButtonClick switch between the play panel and the level panel. The sound buttons
 * swap their icons, store the choice and set AudioListener.volume.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	
	public GameObject play_panal,SoundOff,SoundOn;
	AudioSource Music;
	GameObject Star1,Star2,Star3;
	
	public int j ; 
	public int i;
	public int Check;

	bool exit,Map,Back;
	
	
	
	
	public float TimeLeft;
	
	bool LevelMap ,Me,Help;

	int CompleteValue,ali,SoundValue;
	
	string Record,Binary;
	public GameObject LevelPanal,backbutton;
	
	void Start () {
	
		SoundOn.SetActive (false);
		ali = PlayerPrefs.GetInt ("Ali");
		
		// The default of 1 means sound is on at first launch; 0 goes through OnSoundOff to mute
		// and swap the buttons.
		SoundValue = PlayerPrefs.GetInt ("SoundValue", 1);
		if (SoundValue == 0)
			OnSoundOff ();
		// GameObject.Find only returns active objects, so PlayPanal must be active in the scene
		// when this runs.
		play_panal = GameObject.Find("PlayPanal");
		play_panal.SetActive (true);
		
		
		Check = PlayerPrefs.GetInt ("BackFromGame");
		
		// The flag is reset to 0 so that a later normal launch shows the play panel and not the
		// level panel.
		if(Check == 1)
		{
			Play();
			LevelMap = true;
			PlayerPrefs.SetInt ("BackFromGame", 0);
		}
		
		
		// timeScale persists across scene loads, and a pause or a timeout in the game scene may
		// have left it at 0.
		Time.timeScale = 1;
		exit = false;
		Map = false;
		i = 0;
		j = PlayerPrefs.GetInt ("Just");
	}
	
	
	
	void Update () {
	}
	
	public void Play()
	{
		
		LevelMap = true;
		exit = true;
		Map = true;
		Back = true;
		LevelPanal.SetActive(true); 
		play_panal.SetActive(false);
		backbutton.SetActive(true);	
		
		
	}
	
	public void OnHelp()
	{
		Help = true;
	}
	
	public void OnSoundOff()
	{
		
		SoundOff.SetActive(false);
		SoundOn.SetActive(true);
		PlayerPrefs.SetInt("SoundValue", 0);
		AudioListener.volume = 0;
	}
	
	public void OnSoundOn()
	{
		SoundOff.SetActive(true);
		SoundOn.SetActive(false);
		
		PlayerPrefs.SetInt("SoundValue", 1);
		AudioListener.volume = 1;
		
			
	}
	
	public void LevelPlay()
	{
		Application.LoadLevel ("SimpleTown");
		
	}
	public void OnYes(){
		Application.Quit();
	}
	public void OnNo()
	{
			play_panal.SetActive(false);	
	}
	
	public void OnBack()
	{
		// Clears the "Just" value that Start reads into j.
		PlayerPrefs.SetInt ("Just", 0 );
		Map = false;
		exit = false;
		LevelMap = false;
		Back = false;	
	}
	
	
	public void RateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	
	public void OnTouch()
	{
	}
	public void BackButtonClick(){
		play_panal.SetActive (true);
		LevelPanal.SetActive(false); 
	}
	
	
	
}
