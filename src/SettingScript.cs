/*
 * Keeps the settings screen's tick marks in step with four PlayerPrefs keys: Controls, Quality,
 * Sound and Music. Start reads each key and shows the matching tick. Every button handler writes
 * its key and then sets the ticks for that group. Other scenes read the stored values, as
 * GamePlayManager does for Music and Sound.
 */
using UnityEngine;

public class SettingScript : MonoBehaviour {

    public GameObject ButtonsTick, SteeringTick,TiltTick;
    public GameObject HighTick, LowTick, MediumTick;
    public GameObject SoundOn, SoundOff;
    public GameObject MusicOn, MusicOff;

	// Use this for initialization
	void Start () {

        int Controls = PlayerPrefs.GetInt("Controls");
        int Sound = PlayerPrefs.GetInt("Sound");
        int Music = PlayerPrefs.GetInt("Music");

        // Controls uses 0 for buttons, 1 for steering and 2 for tilt. An unset key reads 0, so
        // buttons are the default.
        if (Controls == 1)
        {
            ButtonsTick.SetActive(false);
            SteeringTick.SetActive(true);
            TiltTick.SetActive(false);
        }
        else if (Controls == 0)
        {
            TiltTick.SetActive(false);
            ButtonsTick.SetActive(true);
            SteeringTick.SetActive(false);
        }
        else if (Controls == 2)
        {
            ButtonsTick.SetActive(false);
            SteeringTick.SetActive(false);
            TiltTick.SetActive(true);
        }


        // Quality stores 1, 3 or 5. With any other value, including the unset 0, the quality ticks
        // keep their scene state. Start only shows the ticks and does not call SetQualityLevel.
        if (PlayerPrefs.GetInt("Quality") == 1)
        {
            HighTick.SetActive(false);
            LowTick.SetActive(true);
            MediumTick.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Quality") == 3)
        {
            HighTick.SetActive(false);
            LowTick.SetActive(false);
            MediumTick.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Quality") == 5)
        {
            HighTick.SetActive(true);
            LowTick.SetActive(false);
            MediumTick.SetActive(false);
        }

        // Sound and Music read 0 when unset, so both show as off until the player turns them on.
        if (Sound == 1)
        {
            SoundOff.SetActive(false);
            SoundOn.SetActive(true);
        }

        if (Sound == 0)
        {
            SoundOff.SetActive(true);
            SoundOn.SetActive(false);
        }

        if (Music == 1)
        {
            MusicOff.SetActive(false);
            MusicOn.SetActive(true);
        }

        if (Music == 0)
        {
            MusicOff.SetActive(true);
            MusicOn.SetActive(false);
        }

    }

   
    public void SelectTilt()
    {
        PlayerPrefs.SetInt("Controls", 2);
        ButtonsTick.SetActive(false);
        SteeringTick.SetActive(false);
        TiltTick.SetActive(true);
    }

    public void SelectSteering()
    {
        PlayerPrefs.SetInt("Controls", 1);
        ButtonsTick.SetActive(false);
        TiltTick.SetActive(false);
        SteeringTick.SetActive(true);
    }

    public void ButtonOption()
    {
        PlayerPrefs.SetInt("Controls",0);
        ButtonsTick.SetActive(true);
        TiltTick.SetActive(false);
        SteeringTick.SetActive(false);
    }

   

    public void SoundOnBtn()
    {
        // GamePlayManager plays its button click only when Sound is 1.
        PlayerPrefs.SetInt("Sound", 1);
        SoundOff.SetActive(false);
        SoundOn.SetActive(true);
    }

    public void SoundOffBtn()
    {
        PlayerPrefs.SetInt("Sound", 0);
        SoundOn.SetActive(false);
        SoundOff.SetActive(true);
    }

    public void MusicOnBtn()
    {
        // GamePlayManager and LevelSelectionScript read Music only when they start, to set their
        // music volume; this handler changes no volume itself.
        PlayerPrefs.SetInt("Music", 1);
        
        MusicOff.SetActive(false);
        MusicOn.SetActive(true);
    }


    public void MusicOffBtn()
    {
        PlayerPrefs.SetInt("Music", 0);
      
        MusicOff.SetActive(true); 
        MusicOn.SetActive(false);
       
    }


    /// <summary>
    /// Saves and applies at once. Index 5 must exist in the project's Quality list.
    /// </summary>
    public void HighQualityBtn()
    {
        PlayerPrefs.SetInt("Quality", 5);
        QualitySettings.SetQualityLevel(5);
        HighTick.SetActive(true);
        LowTick.SetActive(false);
        MediumTick.SetActive(false);
    }

    public void MediumQualityBtn()
    {
        // Medium maps to quality index 3 and Low to index 1; the same number is both stored and
        // applied.
        PlayerPrefs.SetInt("Quality", 3);
        QualitySettings.SetQualityLevel(3);
        HighTick.SetActive(false);
        LowTick.SetActive(false);
        MediumTick.SetActive(true);
    }

    public void LowQualityBtn()
    {
        PlayerPrefs.SetInt("Quality", 1);
        QualitySettings.SetQualityLevel(1);
        HighTick.SetActive(false);
        LowTick.SetActive(true);
        MediumTick.SetActive(false);
    }


}
