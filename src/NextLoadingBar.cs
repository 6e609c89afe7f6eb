/*
 * Fills a slider over loadingTime seconds, shows its percent and loads LevelScene when the value
 * reaches 1. PanalManager enables it after writing the next level number.
 */
using UnityEngine;
using UnityEngine.UI;

public class NextLoadingBar : MonoBehaviour {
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


            if (loadingBar.value > 0.4f && !ads_1)
            {
                // The integer Random.Range excludes its upper bound and yields 0, 1 or 2, so the
                // Unity ad plays in 1 of 3 cases and AdMob in the other 2. ads_1 makes this happen
                // only once.
                int rand = Random.Range(0, 3);
                if(rand == 0){
                    AdsManager.Instance.ShowUnityAds();
                    ads_1 = true;
                }else{
                    AdsManager.Instance.ShowAdmobInterstitial();
                    ads_1 = true;
                }

                Debug.Log("Ad");
            }
			if(loadingBar.value == 1)
			{
				Application.LoadLevel("LevelScene");
			}
			percent.text = loadingBar.value.ToString("0%");
		}
	}
}
