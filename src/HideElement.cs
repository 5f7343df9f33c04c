using UnityEngine;

public class HideElement : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Unity public method
    /// Hides or shows this object according to settings
    /// </summary>
    public void Tweak()
    {
        // Shown only while settingsEnabled is true; nothing here watches the flag, so call again
        // after it changes.
        if (!SettingsManager.settingsEnabled)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }

   

}
