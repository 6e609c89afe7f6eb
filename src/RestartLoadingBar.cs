/*
 * Enabled by PanalManager.Restart, it fills a slider over loadingTime seconds and shows one AdMob
 * interstitial after 70%. It then loads LevelScene. Because "level" is left unchanged, the
 * reloaded scene opens the same level again.
 */
using UnityEngine;
using UnityEngine.UI;

public class RestartLoadingBar : MonoBehaviour {
	
	public float loadingTime;
	public Slider loadingBar;
	public Text percent;
	private float time;
    private RestartLoadingBar bar ;
    bool ads = false;
    bool ads_1 = false;
	void Start () 
	{
		loadingBar.value = 0f;
		time = loadingTime;
        bar = GetComponent<RestartLoadingBar>();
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
