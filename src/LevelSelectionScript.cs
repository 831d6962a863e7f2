/*
 * Shows nine level buttons under LocksParent and unlocks the first T_Levels of them. It saves the
 * chosen level in C_Level and loads the gameplay scene after a two-second loading screen. Start
 * also presets C_Level to the highest unlocked level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelSelectionScript : MonoBehaviour {

    
    int selectedLevel;
    public GameObject LocksParent;
    public GameObject Loading;

    Button[] locks;
    Image[] locks_Img;
    public static bool isback;

	// Use this for initialization
	void Start ()
    {
        AudioSource MainMenuSound = GameObject.Find("MainMenuSound").GetComponent<AudioSource>();
        if (PlayerPrefs.GetInt("Music") == 0)
        {
            MainMenuSound.volume = 0;
        }
        if (PlayerPrefs.GetInt("Music") == 1)
        {
            MainMenuSound.volume = 1;
        }

        isback = false;
        Time.timeScale = 1;

        locks = new Button[9];
        locks_Img = new Image[9];

        int currentLevel=PlayerPrefs.GetInt("T_Levels",1);
        selectedLevel = currentLevel - 1;
        PlayerPrefs.SetInt("C_Level", selectedLevel + 1);      

        // Child i of LocksParent is button i, and its first child is the lock image, so at least
        // nine children are required.
        for (int i = 0; i < 9; i++)
        {
            locks[i] = LocksParent.transform.GetChild(i).gameObject.GetComponent<Button>();

            locks_Img[i] = LocksParent.transform.GetChild(i).GetChild(0).gameObject.GetComponent<Image>();
        }

        for (int j = 0; j < 9; j++)
        {
            locks[j].enabled = false;
            locks_Img[j].color = new Color(1, 1, 1, 1);
        }
        for (int i = 0; i < currentLevel && i < locks.Length; i++)
        {
            locks[i].enabled = true;
            // Alpha 0 hides the lock. T_Levels 3 unlocks buttons 0 to 2, and the test on
            // locks.Length stops at nine even if T_Levels is higher.
            locks_Img[i].color = new Color(1, 1, 1, 0);
        }
	}



    public void BackClicked()
    {
        isback = true;
        Application.LoadLevel("VehicalSelection");
    }

    public void SelectLevel(int level)
    {
        // level is the zero-based button index, so button 0 stores C_Level 1.
        PlayerPrefs.SetInt("C_Level", level + 1);
        StartCoroutine(ShowLoading1());
    }

    IEnumerator ShowLoading1()
    {
        Loading.SetActive(true);
        yield return new WaitForSeconds(2);
        Application.LoadLevel("Level1");
    }
}
