/*
 * Handles the sound and music toggles and the in-level settings wheel. Each toggle stores its
 * audio volume, 0 or 1, in PlayerPrefs under "Sound" or "Music", which OnEnable reads back to set
 * the off icons. The static settingsEnabled flag tracks whether the wheel is open; ShowSettings
 * flips it and BackToMenu clears it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsManager : MonoBehaviour
{
    public static bool settingsEnabled = false;

    void Start()
    {
    }

    void OnEnable()
    {
        // The icon refresh runs only on the object named SettingsWheel, each time it becomes
        // active.
        if (this.name == "SettingsWheel")
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so both off icons show until a
            // toggle has been saved.
            if (PlayerPrefs.GetInt("Sound") == 0)
                transform.Find("Sound/SoundOff").gameObject.SetActive(true);
            else
                transform.Find("Sound/SoundOff").gameObject.SetActive(false);

            if (PlayerPrefs.GetInt("Music") == 0)
                transform.Find("Music/MusicOff").gameObject.SetActive(true);
            else
                transform.Find("Music/MusicOff").gameObject.SetActive(false);
        }
    }

    public void SoundOff(GameObject Off)
    {
        // The off icon's active state is the toggle state: inactive means sound is on, so a click
        // mutes it and shows the icon.
        if (Off.activeSelf == false)
        {
            SoundBase.Instance.GetComponent<AudioSource>().volume = 0;
            InitScript.sound = false;
            Off.SetActive(true);
        }
        else
        {
            SoundBase.Instance.GetComponent<AudioSource>().volume = 1;
            InitScript.sound = true;
            Off.SetActive(false);
        }

        // Volume is exactly 0 or 1 here, so the cast stores 0 for muted and 1 for on, matching the
        // check in OnEnable.
        PlayerPrefs.SetInt("Sound", (int)SoundBase.Instance.GetComponent<AudioSource>().volume);
        PlayerPrefs.Save();
    }
    public void MusicOff(GameObject Off)
    {
        if (Off.activeSelf == false)
        {
            GameObject.Find("Music").GetComponent<AudioSource>().volume = 0;
            InitScript.music = false;
            Off.SetActive(true);
        }
        else
        {
            GameObject.Find("Music").GetComponent<AudioSource>().volume = 1;
            InitScript.music = true;
            Off.SetActive(false);
        }

        PlayerPrefs.SetInt("Music", (int)GameObject.Find("Music").GetComponent<AudioSource>().volume);
        PlayerPrefs.Save();
    }

    public void ShowSettings()
    {
        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.click);

        if (settingsEnabled == false)
        {
            GameObject.Find("Level").transform.Find("Canvas/BottomPanel/Panel/SettingsWheel").gameObject.SetActive(true);
            settingsEnabled = true;
        }
        else
        {
            GameObject.Find("Level").transform.Find("Canvas/BottomPanel/Panel/SettingsWheel").gameObject.SetActive(false);
            settingsEnabled = false;
        }
    }

    public void BackToMenu()
    {
        // Clearing settingsEnabled means the next ShowSettings call opens the wheel instead of
        // closing it.
        LevelManager.THIS.gameStatus = GameState.GameOver;
        GameObject.Find("Level").transform.Find("Canvas/BottomPanel/Panel/SettingsWheel").gameObject.SetActive(false);
        GameObject.Find("Level").transform.Find("Canvas/BottomPanel/Panel/Confirmation").gameObject.SetActive(false);
        settingsEnabled = false;
    }

    public void KeepPlaying(GameObject panel)
    {
        panel.SetActive(false);
    }

    public void ShowConfirmationBeforeLeaving(GameObject panel)
    {
        panel.SetActive(true);
    }


    public void PlaySoundButton()
    {
        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.click);
    }
}
