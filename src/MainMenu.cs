/*
 * Runs the main menu. Buttons and the Escape key switch between the menu, level-selection and exit
 * panels, and the music setting is stored here. Start seeds the levels counter, restores time
 * scale and audio state, and opens level selection directly when GamePlay.isnext is set.
 * LevelSelection writes the static Level before loading the GamePlay scene, where LevelToEnable
 * and LevelComplete read it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    public GameObject MenuPenal, LevelSelection1, ExitPenal;
    public GameObject Loading;
    public static string LevelName;
    /// <summary>
    /// Static, so it keeps its value across the scene load. It is 1-based, matching the child index
    /// Level - 1 used by LevelToEnable.
    /// </summary>
    public static int Level;
    public GameObject musicOn;
    public GameObject musicOff;
    [SerializeField]
    private InappPurchases inapp;
    public static bool IsMusicOn;
    void Start()
    {
        // Purchase buttons are hidden from saved state: inapp[0] when removeads is 1, and inapp[1]
        // once 15 or more levels are unlocked.
        if(PlayerPrefs.GetInt("removeads")==1)
        {
            inapp.inapp[0].SetActive(false);
        }
        if(PlayerPrefs.GetInt("levels")>=15)
        {
            inapp.inapp[1].SetActive(false);
        }
        // A first run saves levels = 1 so one level button unlocks. The check above reads 0 for
        // the missing key and so leaves inapp[1] shown.
        if (!PlayerPrefs.HasKey("levels"))
        {
            PlayerPrefs.SetInt("levels", 1);
        }
        // Undoes the timeScale of 0 that Winadd sets at the end of a level.
        Time.timeScale = 1;
      
        if (GamePlay.isnext)
        {
            LevelSelection1.SetActive(true);
            MenuPenal.SetActive(false);
        }
        // The music pref is inverted: 0 or a missing key means on, and 1 means off.
        // AudioListener.pause silences all audio at once.
        IsMusicOn = PlayerPrefs.GetInt("music") == 0;
        if (IsMusicOn)
        {
            musicOn.SetActive(true);
            musicOff.SetActive(false);
            AudioListener.pause = false;
        }
        else
        {
            musicOn.SetActive(false);
            musicOff.SetActive(true);
            AudioListener.pause = true;
        }
    }
    void Update()
    {
        // Escape cycles the panels. Level selection returns to the menu, the menu opens the exit
        // panel (calling ShowStartappSplash unless removeads is set), and the exit panel returns
        // to the menu.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (LevelSelection1.activeSelf)
            {
                MenuPenal.SetActive(true);
                LevelSelection1.SetActive(false);
                ExitPenal.SetActive(false);
            }
            else if (MenuPenal.activeSelf == true && ExitPenal.activeSelf == false)
            {
                MenuPenal.SetActive(false);
                LevelSelection1.SetActive(false);
                ExitPenal.SetActive(true);
                if (PlayerPrefs.GetInt("removeads", 0) == 0)
                {
                    AdsManager.Instance.ShowStartappSplash();
                }
            }
            else if (ExitPenal.activeSelf)
            {
                MenuPenal.SetActive(true);
                LevelSelection1.SetActive(false);
                ExitPenal.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Dispatches on the button name with separate ifs, so an unknown name does nothing. The store
    /// buttons open fixed web pages, yes quits the app, and Home shows Loading and loads the Menu
    /// scene.
    /// </summary>
    public void Buttons(string buttonName)
    {
        if (buttonName == "play")
        {
            MenuPenal.SetActive(false);
            LevelSelection1.SetActive(true);
            ExitPenal.SetActive(false);

        }
        if (buttonName == "rateus")
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gameone");
        }
        if (buttonName == "Add11")
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gametwo");
        }
        if (buttonName == "Add22")
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gamethree");
        }
        if (buttonName == "exit")
        {
            MenuPenal.SetActive(false);
            LevelSelection1.SetActive(false);
            ExitPenal.SetActive(true);

        }
        if (buttonName == "yes")
        {     
            Application.Quit();
        }
        if (buttonName == "no")
        {
            MenuPenal.SetActive(true);
            ExitPenal.SetActive(false);
        }
        if (buttonName == "Home")
        {
            Loading.SetActive(true);
            Application.LoadLevel("Menu");

        }
        // Mirrors the Escape handling, except that leaving level selection calls ShowBannerAtTop
        // and opening the exit panel calls no ad.
        if (buttonName == "back")
        {
            if (LevelSelection1.activeSelf)
            {
                MenuPenal.SetActive(true);
                LevelSelection1.SetActive(false);
                if (PlayerPrefs.GetInt("removeads", 0) == 0)
                {
                    AdsManager.Instance.ShowBannerAtTop();
                }
                ExitPenal.SetActive(false);
            }
            else if (MenuPenal.activeSelf == true)
            {
                MenuPenal.SetActive(false);
                LevelSelection1.SetActive(false);

                ExitPenal.SetActive(true);
            }
            else if (ExitPenal.activeSelf)
            {
                MenuPenal.SetActive(true);
                LevelSelection1.SetActive(false);

                ExitPenal.SetActive(false);
            }
        }

        if (buttonName == "music")
        {
            // Stores 0 for on and 1 for off, the same encoding Start reads back.
            IsMusicOn = !IsMusicOn;
            if (IsMusicOn)
            {
                musicOn.SetActive(true);
                musicOff.SetActive(false);
                PlayerPrefs.SetInt("music", 0);
                AudioListener.pause = false;
            }
            else
            {
                musicOn.SetActive(false);
                musicOff.SetActive(true);
                PlayerPrefs.SetInt("music", 1);
                AudioListener.pause = true;
            }
        }
    }
	public void LevelSelection(int LevelNum)
	{
        // Level is set before the load so the GamePlay scene sees it; the removeads check only
        // prints.
        Loading.SetActive(true);
		Level = LevelNum;
		Application.LoadLevel("GamePlay");
        if (PlayerPrefs.GetInt("removeads", 0) == 0)
        {
            print("adsLoading");
        }
	}
}
