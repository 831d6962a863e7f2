/*
 * Runs the main menu: it initializes Unity Ads, switches between the main, settings and quit
 * panels, and tries to show an ad when the settings or quit panel opens. Start also keeps two
 * counters in PlayerPrefs. One shows the privacy dialog only while its key is unset. The other
 * offers the rating prompt on every second launch until the player rates.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class MainMenuHandler : MonoBehaviour
{

    public GameObject MainPanel;

    public GameObject SettingPanel;

    public GameObject QuitPanel;
    public GameObject rateus;
    public GameObject Loading;

    public Text CashText;

    private bool isQuit;
    public GameObject Privacydial;

    public void privacy()
    {
        Application.OpenURL("http://studio.example/2018/08/privacy-policy.html");
    }

    // Use this for initialization
    void Start()
    {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false); 
        // g reads 0 only until it is set here, so the dialog appears only while the key is unset.
        if (PlayerPrefs.GetInt("g") == 0)
        {
            PlayerPrefs.SetInt("g", 1);
            Privacydial.SetActive(true);
        }

        int rated = PlayerPrefs.GetInt("AlreadyRated", 0);
        int cont = PlayerPrefs.GetInt("RateCont", 0);
        // RateCont is read before its increment, so counts 1, 3 and 5 show the prompt: that is the
        // second, fourth and sixth launch.
        if (cont % 2 == 1 && rated == 0)
        {
            rateus.SetActive(true);
        }
        else
        {
            rateus.SetActive(false);

        }

        cont++;
        PlayerPrefs.SetInt("RateCont", cont);


        MainPanel.SetActive(true);
        SettingPanel.SetActive(false);
        QuitPanel.SetActive(false);

        Loading.SetActive(false);

        isQuit = false;
    }

    void Update()
    {
        // isQuit keeps a held Escape key, which GetKey reports every frame, from re-running this
        // block and the ad; NoBtn clears it.
        if (Input.GetKey(KeyCode.Escape) && !isQuit)
        {
            MainPanel.SetActive(false);
            QuitPanel.SetActive(true);
            isQuit = true;
            if (Advertisement.IsReady())
            {               
                Advertisement.Show();
            }
        }
    }

    public void ExitClicked()
    {
        QuitPanel.SetActive(true);
        if (Advertisement.IsReady())
        {
           
            Advertisement.Show();
        }
    }

    public void YesBtn()
    {
        Application.Quit();
    }

    public void NoBtn()
    {
        isQuit = false;
        MainPanel.SetActive(true);
        QuitPanel.SetActive(false);
    }
    public void StartBtn()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene("VehicalSelection");

    }

    public void RateBtn()
    {
        Application.OpenURL("market://details?id=com.examplestudio.bussimulator.traffic.racer");
        // AlreadyRated is set as soon as the store page opens, which ends the prompt in Start for
        // good.
        PlayerPrefs.SetInt("AlreadyRated", 1);

    }

    public void MoreBtn()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    public void BusBtn()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene("VehicalSelection");

    }

    public void SettingBtn()
    {
        MainPanel.SetActive(false);
        SettingPanel.SetActive(true);
        if (Advertisement.IsReady())
        {
            
            Advertisement.Show();
        }
    }

    public void MenuBtn()
    {
        MainPanel.SetActive(true);
        SettingPanel.SetActive(false);
    }
}
