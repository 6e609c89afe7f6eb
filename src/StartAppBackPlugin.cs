using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Loads the StartApp ad early so it is ready when back is pressed.
		StartApp.StartAppWrapper.loadAd ();
	}
	
	// Update is called once per frame
	void Update () {
	
		// The plugin gets the back press first. The app quits only if the plugin reports it did
		// not handle it.
		if (Input.GetKeyUp (KeyCode.Escape)) {
						// if StartApp back plugin is not active, than exit.
						if (!StartApp.StartAppWrapper.onBackPressed (gameObject.name))
                exit();
				}
	}
    void exit()
    {
        Application.Quit();
    }
}
