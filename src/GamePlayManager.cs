/*
 * Runs the driving scene's HUD and level flow. Awake and Start reset the time scale, counters and
 * panels, and spawn the City prefab from Resources. Update drains the health bar each frame,
 * refreshes the passenger and cash texts, and checks for failure. ChangeTransform calls
 * GameComplete_OnStop after every stop. Only the third stop pays the level reward, unlocks the
 * next level and, a second later, shows an ad and the complete panel. The other public methods
 * handle buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class GamePlayManager : MonoBehaviour
{

    public GameObject LevelComplete;
    public GameObject LevelFail;
    public GameObject PausePanel;

    bool isGamePause;

    public Image HealthFiller;
    public Text PassengerCounts;
    public Text TotalCash;

    GameObject FrontLight;

    bool isGameFail;
    public GameObject KMPHDialouge;
    public Animator KMPHanim;
    public Animator WiperAnim;
    public Animator WiperAnim2;

    int btnColor;

    public int[] rewardCash;
    public Text rewardText;
    public Image engineBtn;


    void Awake()
    {
        Time.timeScale = 1;
        isGameFail = false;
        TotalCash.text = string.Empty + PlayerPrefs.GetInt("Cash");

        AudioSource GamePlaySound = GameObject.Find("GamePlaySound").GetComponent<AudioSource>();
        // An unset Music key reads as 0, so the music is muted until the setting is turned on.
        if (PlayerPrefs.GetInt("Music") == 0)
        {
            GamePlaySound.volume = 0;
        }
        if (PlayerPrefs.GetInt("Music") == 1)
        {
            GamePlaySound.volume = 1;
        }

        // CountPass is static, so it keeps its value across scene loads and has to be reset here.
        PassengerCount.CountPass = 0;
        KMPHanim.SetBool("Up", true);
    }

    // Use this for initialization
    void Start()
    {
        Instantiate(Resources.Load("City"));

        FrontLight = GameObject.Find("FrontLights");
        FrontLight.SetActive(false);
        LevelComplete.SetActive(false);
        LevelFail.SetActive(false);
        PausePanel.SetActive(false);
        isGamePause = false;
        FrontLight.SetActive(false);
        HealthFiller.fillAmount = 1;
        i = 0;
        btnColor = 0;
    }

    public void NextClicked()
    {
        Time.timeScale = 1;
        int prefs = PlayerPrefs.GetInt("C_Level");
        prefs++;
        PlayerPrefs.SetInt("C_Level", prefs);
        // The completion key joins the new level number with a suffix. For example, finishing
        // level 2 writes 3levelComplete.
        PlayerPrefs.SetFloat(prefs + "levelComplete", 1);
        Application.LoadLevel(Application.loadedLevel);

        if (prefs > 9)
        {
            Application.LoadLevel("MainMenu");
        }
    }


    public void GameComplete_OnStop()
    {
        if (ChangeTransform.CurrentBusStation == 3)
        {
            if (!isGamePause)
            {
                // isGamePause guards against a second reward if this is called again while the
                // count is still 3.
                isGamePause = true;
                ShowGameComplete();
            }
        }
    }

    public void ShowGameComplete()
    {
        int level = PlayerPrefs.GetInt("T_Levels", 1);

        int prefs = PlayerPrefs.GetInt("C_Level");

        int money = PlayerPrefs.GetInt("Cash");
        // rewardCash is indexed by level minus one, so level 1 pays rewardCash[0]. C_Level must be
        // at least 1, and the array must cover every level.
        money = money + rewardCash[prefs - 1];
        rewardText.text = rewardCash[prefs - 1] + string.Empty;
        PlayerPrefs.SetInt("Cash", money);

        // Finishing the highest unlocked level raises T_Levels by one; replaying an older level
        // leaves it alone. With T_Levels 4 and C_Level 4, it becomes 5.
        if (prefs == level)
        {
            level++;
            PlayerPrefs.SetInt("T_Levels", level);

        }

        Invoke("ShowAdGameComplete", 1f);
    }

    void ShowAdGameComplete()
    {
        // Falls back to GoogleMobileAdsDemoScript's interstitial when no Unity Ads ad is ready;
        // the complete panel shows either way.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        {
            FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
        }

        LevelComplete.SetActive(true);
    }

    void Update()
    {


        HealthFun();
        PassengerCounts.text = string.Empty + PassengerCount.CountPass;
        TotalCash.text = string.Empty + PlayerPrefs.GetInt("Cash");

        GameFail();

    }

    public void ButtonClick()
    {
        AudioSource BittonClick = GameObject.Find("BittonClick").GetComponent<AudioSource>();
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            BittonClick.Play();
        }

    }
    int i;
    public void FrontLightOnOff()
    {

        if (i == 0)
        {
            FrontLight.SetActive(true);
        }
        else
        {
            FrontLight.SetActive(false);
        }

        i++;
        if (i >= 2)
        {
            i = 0;
        }

    }

    public void HealthFun()
    {
        // At 0.002 per second a full bar lasts 500 s, about 8.3 minutes. Image clamps fillAmount
        // at 0, which lets GameFail's exact test match.
        HealthFiller.fillAmount = HealthFiller.fillAmount - (Time.deltaTime * 0.002f);
    }

    public void PickButton()
    {
        FindObjectOfType<PassengerBehaviour>().Pick();

    }

    public void GameFail()
    {
        if (HealthFiller.fillAmount == 0)
        {

            if (!isGameFail)
            {
                isGameFail = true;
                LevelFail.SetActive(true);
                FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
            }

        }
    }

    public void pauseBtn()
    {
        // A time scale of 0 also stalls WaitForSeconds coroutines and Invoke calls until ResumeBtn
        // sets it back to 1.
        Time.timeScale = 0;
        PausePanel.SetActive(true);

        if (Advertisement.IsReady())
        {
                 
            Advertisement.Show();
        }
    }

    public void ResumeBtn()
    {
        Time.timeScale = 1;
        PausePanel.SetActive(false);
    }

    public void RetryBtn()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("Level1");
    }


    public void MainBtn()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("MainMenu");
    }


    public void OnKMPHBtn()
    {
        KMPHanim.SetBool("Up", true);
        KMPHanim.SetBool("Down", false);
    }

    public void OffKMPHBtn()
    {
        KMPHanim.SetBool("Down", true);
        KMPHanim.SetBool("Up", false);
    }


    public void WiperBtn(int i)
    {
        if (i == 1)
        {
            WiperAnim.SetBool("On", true);
            WiperAnim.SetBool("Off", false);

            WiperAnim2.SetBool("On", true);
            WiperAnim2.SetBool("Off", false);
        }

        if (i == 0)
        {
            WiperAnim.SetBool("On", false);
            WiperAnim.SetBool("Off", true);

            WiperAnim2.SetBool("On", false);
            WiperAnim2.SetBool("Off", true);
        }
    }


    public void ChangeEngineButtonCollor()
    {
        if (btnColor == 0)
        {
            engineBtn.color = Color.yellow;
        }
        else
        {
            engineBtn.color = Color.white;
        }

        btnColor++;
        if (btnColor >= 2)
        {
            btnColor = 0;
        }
    }

    public void DriveBus()
    {
        // ChangingGear is started by name so that a single argument can reach it: 1 here and -1 in
        // ReverseBus.
        FindObjectOfType<RCC_CarControllerV3>().NGear = false;
        FindObjectOfType<RCC_CarControllerV3>().StartCoroutine("ChangingGear", 1);
    }

    public void ReverseBus()
    {
        FindObjectOfType<RCC_CarControllerV3>().NGear = true;
        FindObjectOfType<RCC_CarControllerV3>().StartCoroutine("ChangingGear", -1);
    }
}
