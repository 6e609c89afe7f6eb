/*
 * Enabled by LevelSelect.my_play_game, it fills a slider over loadingTime seconds and shows one
 * AdMob interstitial after 70%. It loads LevelScene at exactly 1. The "0%" format turns, for
 * example, 0.42 into "42%".
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayLoadingBar : MonoBehaviour {
	
    public float loadingTime;
    public Slider loadingBar;
    public Text percent;
    private float time;
    bool ads = false;
    bool ads_1 = false;
	void Start () 
	{
		loadingBar.value = 0f;
		time = loadingTime;
	}
	
	
	void Update ()
	{
		if (loadingBar.value <= 1) 
		{
			loadingBar.value += (1f/loadingTime) * Time.deltaTime;
			if(loadingBar.value > 0.05f && !ads)
			{
				ads = true;
			}
			if(loadingBar.value > 0.7f && !ads_1)
			{
				AdsManager.Instance.ShowAdmobInterstitial();
				ads_1= true;
			}
			if(loadingBar.value == 1)
			{
				Application.LoadLevel("LevelScene");
			}
			percent.text = loadingBar.value.ToString("0%");
		}
	}
	
}
