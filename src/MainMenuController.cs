/*
 * Drives the main menu scene: on start it writes default PlayerPrefs, plays a one-time intro
 * screen, reflects the saved unlock level and sound settings on the UI, and shows the cash total.
 * Button handlers route through MainMenuButtonClick by name to open panels, toggle audio and open
 * the gun store, where gunstoreButtonClick and buyButtonClick share the 1-based selectedgun.
 * PlayerPrefs is the shared state: "TotalCash", "UnlockLevel", "Sound" and "Music" (0 on, 1 off),
 * and one "UnlockWeaponNo" key per gun. The chosen level and gun are passed on through the "level"
 * pref and the static finalSelectedGun.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenuController : MonoBehaviour
{
    public GameObject SettingPanel, levelPanel, loading;
    public Text LoadingText;
    public GameObject StorePanel;
    public GameObject[] allSelectedButton;
    public GameObject[] allLockedButton;
    public GameObject[] GunProperties;
    public GameObject[] gunsButtons;
    public GameObject[] AllGuns;
    public int[] prices;
    /// <summary>
    /// Gun number currently shown in the store, 1-based; every array lookup uses selectedgun - 1.
    /// </summary>
    public int selectedgun;
    public GameObject guns3D;
    /// <summary>
    /// Static, so it outlives the scene load; it is set only when the shown gun is owned or has
    /// just been bought.
    /// </summary>
    public static int finalSelectedGun;
    public GameObject lockIcon;
    public GameObject EquipedImage, buyBtn, priceImage;
    public Text gunsPriceText, cashText;
    public GameObject musicBg;
    public GameObject buttonClickSound;
    public GameObject[] soundButtons;
    public GameObject[] musicButtons;
    public Text notCashavailable;
    public static int selectedlevel;
    public string[] tipText;
    public GameObject videoScreen, Canvas;

    public static MainMenuController instance;
    void Start()
    {
        instance = this;

        // Defaults are written only for missing keys, so saved progress and settings survive later
        // launches.
        if (!PlayerPrefs.HasKey("level"))
        {
            PlayerPrefs.SetInt("level", 0);
            PlayerPrefs.SetInt("UnlockLevel", 0);
        }


        if (!PlayerPrefs.HasKey("TotalCash"))
        {
            PlayerPrefs.SetInt("TotalCash", 0);
           
        }
        // The "Video" key is written right after scheduling, so the intro screen, with canvas and
        // music hidden, shows only on the first launch; VideoStop restores them after 71 seconds.
        // Invoke finds the method by its string name, so renaming VideoStop breaks it.
        if (!PlayerPrefs.HasKey("Video"))
        {
            videoScreen.SetActive(true);
            Canvas.SetActive(false);
            musicBg.SetActive(false);
			
            Invoke("VideoStop", 71f);
            PlayerPrefs.SetInt("Video", 0);
        }
        activateUnloackLevels();
        // Time scale and listener volume are forced to 1 on every menu load, whatever a previous
        // scene set them to.
        Time.timeScale = 1f;
        AudioListener.volume = 1f;

        if (!PlayerPrefs.HasKey("Sound"))
            PlayerPrefs.SetInt("Sound", 0);

        if (!PlayerPrefs.HasKey("Music"))
            PlayerPrefs.SetInt("Music", 0);

        soundSystem();


        cashText.text = PlayerPrefs.GetInt("TotalCash").ToString();
        Adds.instance.ShowAdmobBannerAd();
    }
	private void VideoStop(){
		videoScreen.SetActive(false);
		Canvas.SetActive (true);
		musicBg.SetActive (true);
    }

    /// <summary>
    /// Applies the saved prefs to the UI: a value of 0 means enabled, so it shows the on-button and
    /// unmutes the AudioSource; any other value shows the off-button and mutes it.
    /// </summary>
    void soundSystem()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            soundButtons[0].SetActive(true); // on Button
            soundButtons[1].SetActive(false); // off button
            buttonClickSound.GetComponent<AudioSource>().mute = false;
        }
        else
        {
            soundButtons[0].SetActive(false);
            soundButtons[1].SetActive(true);
            buttonClickSound.GetComponent<AudioSource>().mute = true;
        }

        if (PlayerPrefs.GetInt("Music") == 0)
        {
            musicButtons[0].SetActive(true); // on Button
            musicButtons[1].SetActive(false); // off button
            musicBg.GetComponent<AudioSource>().mute = false;
        }
        else
        {
            musicButtons[0].SetActive(false);
            musicButtons[1].SetActive(true);
            musicBg.GetComponent<AudioSource>().mute = true;
        }
    }

    void playButtonClickSound()
    {
        buttonClickSound.GetComponent<AudioSource>().Play();
    }

    // Update is called once per frame
    void Update()
    {
    }



    public void activateUnloackLevels()
    {
        int Unlocklvl = PlayerPrefs.GetInt("UnlockLevel");
        Debug.Log("Unlock==" + Unlocklvl);
        // Walks exactly 15 level slots, so both button arrays need at least 15 entries. Slots up
        // to and including UnlockLevel stay playable; e.g. UnlockLevel 2 activates slots 0 to 2,
        // while slots 3 to 14 get their Button component disabled and the lock overlay shown.
        for (int i = 0; i < 15; i++)
            {
            if (i <= Unlocklvl)
                allSelectedButton[i].SetActive(true);
            else
            {
                allSelectedButton[i].GetComponent<Button>().enabled = false;
                allLockedButton[i].SetActive(true);
            }
        }
    }


    void updateText()
    {
        cashText.text = PlayerPrefs.GetInt("TotalCash").ToString();
    }

    public void SetActiveLevelNumberPref(int levelNumber)
    {
       PlayerPrefs.SetInt ("level", levelNumber);
	    // Random.Range with ints excludes the upper bound, so only tips 0 to 7 are picked and
	    // tipText needs at least eight entries.
	    LoadingText.text = tipText [Random.Range (0, 8)];
        loading.SetActive(true);
        levelPanel.SetActive(false);
        musicBg.GetComponent<AudioSource>().mute = true;
       // The chosen level reaches the loaded scene only through the "level" pref written above.
       SceneManager.LoadScene("SCI-FI-LIghts-Bake");

    }

    // Button click for gun store
    public void gunstoreButtonClick(Button B)
    {

        // The clicked button's name must be the gun number as digits; Convert.ToInt32 throws on
        // anything else. E.g. a button named "3" shows AllGuns[2] and GunProperties[2], reads key
        // "UnlockWeaponNo3" and prices[2].
        selectedgun = System.Convert.ToInt32(B.name);
        Debug.Log("Selected Gun=" + selectedgun);

        // Hides every model and property panel first so only the selected one stays visible.
        for (int i = 0; i < GunProperties.Length; i++)
            GunProperties[i].SetActive(false);

        for (int i = 0; i < AllGuns.Length; i++)
            AllGuns[i].SetActive(false);

        AllGuns[(selectedgun - 1)].SetActive(true);
        GunProperties[(selectedgun - 1)].SetActive(true);

        // Owned guns show the equipped badge and become the final selection; unowned ones show the
        // price, buy button and lock.
        if (PlayerPrefs.GetInt("UnlockWeaponNo" + selectedgun.ToString()) == 1)
        {
            buyBtn.SetActive(false);
            lockIcon.SetActive(false);
            EquipedImage.SetActive(true);
            finalSelectedGun = selectedgun;
            gunsPriceText.text = string.Empty;
        }
        else
        {
            gunsPriceText.text = prices[selectedgun - 1].ToString();
            buyBtn.SetActive(true);
            lockIcon.SetActive(true);
            EquipedImage.SetActive(false);
        }
    }



    // Buy Button unsckle 

    public void buyButtonClick()
    {
        // Cash is checked and deducted against the gun last shown in the store.
        int totalCash = (PlayerPrefs.GetInt("TotalCash"));

        // Exact cash is enough: with 300 cash and a price of 300, cash drops to 0 and the gun
        // unlocks.
        if (prices[selectedgun - 1] <= totalCash)
        {
            totalCash = totalCash - prices[selectedgun - 1];
            PlayerPrefs.SetInt("TotalCash", totalCash);
            Debug.Log("Select Gun= " + selectedgun);
            PlayerPrefs.SetInt("UnlockWeaponNo" + selectedgun.ToString(), 1);
            Debug.Log("Select Gun= " + PlayerPrefs.GetInt("UnlockWeaponNo" + selectedgun.ToString()));
            finalSelectedGun = selectedgun;
            lockIcon.SetActive(false);
            buyBtn.SetActive(false);
            EquipedImage.SetActive(true);
            updateText();

        }
        else
        {
            // The message stays for 1.5 seconds; NotCash hides it again through a name-based
            // Invoke.
            notCashavailable.gameObject.SetActive(true);
            Invoke("NotCash", 1.5f);
            Debug.Log("Not Cash");
        }
    }
    // Button or other events

    public void LevelBack()
    {
        levelPanel.SetActive(false);
    }

    public void MainMenuButtonClick(string B_Name)
    {
        // Each case matches the string passed by a UI button event, so spellings must match
        // exactly.
        switch (B_Name)
        {

            case "Play":
                levelPanel.SetActive(true);
                // The click sound plays only when the Sound pref is 0 (on).
                if (PlayerPrefs.GetInt("Sound") == 0)
                    buttonClickSound.GetComponent<AudioSource>().Play();
                break;
			case "Setting":
                SettingPanel.SetActive(true);
                Adds.instance.ShowAdmobInterstitialAd();
                if (PlayerPrefs.GetInt("Sound") == 0)
                    buttonClickSound.GetComponent<AudioSource>().Play();
                break;
            case "MoreGame":
                Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
                break;
            case "Rateus":
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.spacetrigger.deadshooter.survivalhero");
                break;
            case "Store":
                StorePanel.SetActive(true);

                if (PlayerPrefs.GetInt("Sound") == 0)
                    buttonClickSound.GetComponent<AudioSource>().Play();

                guns3D.SetActive(true);
                // Opening the store always previews gun 17, so AllGuns, GunProperties and prices
                // need at least 17 entries; the rest repeats the display logic of
                // gunstoreButtonClick.
                selectedgun = 17;

                for (int i = 0; i < GunProperties.Length; i++)
                    GunProperties[i].SetActive(false);

                for (int i = 0; i < AllGuns.Length; i++)
                    AllGuns[i].SetActive(false);

                AllGuns[(selectedgun - 1)].SetActive(true);
                GunProperties[(selectedgun - 1)].SetActive(true);

                if (PlayerPrefs.GetInt("UnlockWeaponNo" + selectedgun.ToString()) == 1)
                {
                    buyBtn.SetActive(false);
                    lockIcon.SetActive(false);
                    EquipedImage.SetActive(true);
                    finalSelectedGun = selectedgun;
                }
                else
                {
                    gunsPriceText.text = prices[selectedgun - 1].ToString();
                    buyBtn.SetActive(true);
                    lockIcon.SetActive(true);
                    EquipedImage.SetActive(false);
                }
                Adds.instance.HideAdmobBannerAd();
                break;
            case "StoreNext":
                StorePanel.SetActive(false);
                if (PlayerPrefs.GetInt("Sound") == 0)
                    buttonClickSound.GetComponent<AudioSource>().Play();
                levelPanel.SetActive(true);
                guns3D.SetActive(false);
                break;
            case "StoreBack":
                StorePanel.SetActive(false);
                if (PlayerPrefs.GetInt("Sound") == 0)
                    buttonClickSound.GetComponent<AudioSource>().Play();
                guns3D.SetActive(false);
                break;


            // "musicon" comes from the visible on-button, so it switches to the off-button and
            // stores 1 (muted).
            case "musicon":
                musicButtons[0].SetActive(false);
                musicButtons[1].SetActive(true);
                PlayerPrefs.SetInt("Music", 1);
                musicBg.GetComponent<AudioSource>().mute = true;

                break;
            case "musicoff":

                musicButtons[0].SetActive(true);
                musicButtons[1].SetActive(false);
                PlayerPrefs.SetInt("Music", 0);
                musicBg.GetComponent<AudioSource>().mute = false;
                // Played without checking the Sound pref; if sound is off, the AudioSource is
                // muted so nothing is heard.
                buttonClickSound.GetComponent<AudioSource>().Play();

                break;
            case "soundon":
                soundButtons[0].SetActive(false);
                soundButtons[1].SetActive(true);
                PlayerPrefs.SetInt("Sound", 1);
                buttonClickSound.GetComponent<AudioSource>().mute = true;

                break;
            case "soundoff":
                soundButtons[0].SetActive(true);
                soundButtons[1].SetActive(false);
                PlayerPrefs.SetInt("Sound", 0);
                buttonClickSound.GetComponent<AudioSource>().mute = false;
                // Unmuting comes before Play so this confirmation click is audible.
                buttonClickSound.GetComponent<AudioSource>().Play();

                break;

            case "SettingBack":
                SettingPanel.SetActive(false);
                break;
        }


    }

    public void CoinsRewardClick()
    {
        Debug.Log("calling coin rewarded video");
        Adds.instance.ShowRewardBasedVideo();

    }

    public void CoinsReward()
    {
        // Adds a flat 300 to the saved cash and refreshes the label.
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 300);
        Debug.Log("added");
        updateText();
    }
    void NotCash()
    {
        notCashavailable.gameObject.SetActive(false);
    }
}
