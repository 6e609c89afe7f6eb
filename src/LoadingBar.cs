/*
 * Fills a slider from 0 to 1 over loadingTime seconds and shows the value as a percent. Once the
 * value passes 0.3 it shows one AdMob interstitial, and it loads MainMenu when the value reaches
 * exactly 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingBar : MonoBehaviour {
	
	public float loadingTime;
	public Slider loadingBar;
	public Text percent;
	private float time;
	bool ads = false;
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
			if(loadingBar.value > 0.3f && !ads)
			{
				AdsManager.Instance.ShowAdmobInterstitial();
				ads = true;
			}
			if(loadingBar.value == 1)
			{
				Application.LoadLevel("MainMenu");
			}
			percent.text = loadingBar.value.ToString("0%");
		}
	}
	
	
	
}
