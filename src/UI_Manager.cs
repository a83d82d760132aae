/*
 * Drives the in-level UI buttons. The camera handlers toggle two buttons and the main camera's
 * third-person flag. UIButtonClick maps a button name to advancing, replaying, going home, pausing
 * or resuming. Along the way it sets the global AudioListener volume and Time.timeScale and
 * requests an interstitial from the shared Adds instance. Progress is kept in the PlayerPrefs key
 * "level".
 */
using UnityEngine;
using UnityEngine.UI;
using ControlFreak2;
using UnityEngine.SceneManagement;
public class UI_Manager : MonoBehaviour
{
    public GameObject TPS_BTN;
    public GameObject FPS_BTN;
    private GameObject GrenadeAmmo;
    public GameObject loading;
    public GameObject pausPanel;
    [HideInInspector]
    public Image health_bar;
  
    void Start()
    {
    }

    public void throwGrenade()
    {
        CF2Input.GetButton("Throw Grenade");
    }

    //TPS Camera
    public void CameraTPS()
    {
        // Only the button for the mode not in use stays visible, and CameraFPS mirrors this. The
        // camera is looked up by the MainCamera tag on every click.
        TPS_BTN.SetActive(false);
        FPS_BTN.SetActive(true);
        GameObject.FindWithTag("MainCamera").GetComponent<CameraControl>().thirdPersonActive = true;

    }
    //FPS Camera  
    public void CameraFPS()
    {
        TPS_BTN.SetActive(true);
        FPS_BTN.SetActive(false);
        GameObject.FindWithTag("MainCamera").GetComponent<CameraControl>().thirdPersonActive = false;
    }

    void Update()
    {

    }


    public void UIButtonClick(string btnName)
    {

        switch (btnName)
        {

            case "Next":

                // Caps progress at 14. From 13 the key becomes 14 and the scene reloads; at 14 or
                // above the click does nothing.
                if (PlayerPrefs.GetInt("level") < 14)
                {
                    PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level") + 1);
                    MainMenuController.selectedlevel = PlayerPrefs.GetInt("level");
                    // LoadScene swaps scenes on the next frame, so the ad and volume lines below
                    // still run in this one.
                    SceneManager.LoadScene(SceneManager.GetActiveScene().name);
                    Adds.instance.ShowAdmobInterstitialAd();
                    AudioListener.volume = 1;
                }
                break;

            case "Replay":
            
                SceneManager.LoadScene("SCI-FI-LIghts-Bake");
                Adds.instance.ShowAdmobInterstitialAd();
                AudioListener.volume = 1;
                break;

            case "Home":
                SceneManager.LoadScene("Main_Menu");
                Adds.instance.ShowAdmobInterstitialAd();
                AudioListener.volume = 1;
                loading.SetActive(true);
                break;

            case "Paus":
                AudioListener.volume = 0;
                Game_Manager.instance.Instruction_text.gameObject.SetActive (false);
                pausPanel.SetActive(true);
                // A time scale of 0 halts scaled waits, so the instruction typewriter also stops
                // until Resume sets the scale back to 1.
                Time.timeScale = 0; 
                Adds.instance.ShowAdmobInterstitialAd();
                break;

            case "Resume":
                if (PlayerPrefs.GetInt("Music") == 0 || PlayerPrefs.GetInt("Sound") == 0)
                {
                    AudioListener.volume = 1;
                }
                Game_Manager.instance.Instruction_text.text = string.Empty;
                UITextTypeWriter.instance.delay();
                Game_Manager.instance.Instruction_text.gameObject.SetActive(true);
                Time.timeScale = 1;
                pausPanel.SetActive(false);
                break;
        }

    }
}
