/*
 * Shows whether music and sound are on or off and enables or disables the music and sound objects
 * to match. PlayerPrefs stores the state, with 0 for on and 1 for off. Start reads the stored
 * values once and CheckSettings applies them. The four setters write the new value and update the
 * objects directly, without changing the Music and Sound fields.
 */
using UnityEngine;

public class Settings : MonoBehaviour
{
    public int Music;
    public int Sound;

    public GameObject MusicOn;

    public GameObject MusicOff;

    public GameObject SoundOn;

    public GameObject SoundOff;

    public GameObject MusicObject;

    public GameObject SoundObject;
    public GameObject SettingsObject;
    

    // Use this for initialization
    void Start ()
    {
        // GetInt returns 0 for a missing key, so on first launch music and sound both start on.
        Music = PlayerPrefs.GetInt("Music");
        Sound = PlayerPrefs.GetInt("Sound");

        CheckSettings();
	}

    public void CheckSettings()
    {
        // Any nonzero value counts as off.
        if (Music == 0)
        {
            MusicOn.SetActive(true);
            MusicOff.SetActive(false);
            MusicObject.SetActive(true);
        }
        else
        {
            MusicOn.SetActive(false);
            MusicOff.SetActive(true);
            MusicObject.SetActive(false);
        }

        if (Sound == 0)
        {
            SoundOn.SetActive(true);
            SoundOff.SetActive(false);
            SoundObject.SetActive(true);
        }
        else
        {

            SoundOn.SetActive(false);
            SoundOff.SetActive(true);
            SoundObject.SetActive(false);
        }
    }

    public void MusicSetOn()
    {
        PlayerPrefs.SetInt("Music",0);
        MusicOn.SetActive(true);
        MusicOff.SetActive(false);
        MusicObject.SetActive(true);
    }

    public void MusicSetOff()
    {
        PlayerPrefs.SetInt("Music", 1);
        MusicOn.SetActive(false);
        MusicOff.SetActive(true);
        MusicObject.SetActive(false);
    }

    public void SoundSetOn()
    {
        PlayerPrefs.SetInt("Sound", 0);
        SoundOn.SetActive(true);
        SoundOff.SetActive(false);
        SoundObject.SetActive(true);
    }

    public void SoundSetOff()
    {
        PlayerPrefs.SetInt("Sound", 1);
        SoundOn.SetActive(false);
        SoundOff.SetActive(true);
        SoundObject.SetActive(false);
    }
    
    /// <summary>
    /// These two only show or hide the settings panel.
    /// </summary>
    public void OpenSettings()
    {
        SettingsObject.SetActive(true);
    }

    public void CloseSettings()
    {
        SettingsObject.SetActive(false);
    }
}
