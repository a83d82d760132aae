/*
 * Keeps one ad object across scene loads: the first Adds to wake becomes instance and is kept, and
 * any later one destroys itself before requesting ads. On wake it loads a bottom banner, an
 * interstitial and a rewarded video; an interstitial is shown only when loaded, and the next one
 * is requested right after. When a video pays its reward, the video is reloaded and either
 * Game_Manager.instance.reviveReward runs, if the saved rewardcheck value is 1, which is then
 * reset to 0, or MainMenuController.instance.CoinsReward runs.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class Adds : MonoBehaviour
{
    public static Adds instance;
    public string bannerId = "ca-app-pub-3940256099942544/6300978111";
    public string interstitialId = "ca-app-pub-3940256099942544/1033173712";
    public string rewardedVideoId = "ca-app-pub-3940256099942544/5224354917";
    BannerView bannerView;
    InterstitialAd interstitial;
    RewardBasedVideoAd rewardBasedVideo;

    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        bannerView = new BannerView(bannerId, AdSize.Banner, AdPosition.Bottom);
        bannerView.LoadAd(new AdRequest.Builder().Build());
        RequestInterstitial();
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), rewardedVideoId);
    }

    void RequestInterstitial()
    {
        interstitial = new InterstitialAd(interstitialId);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void ShowAdmobBannerAd()
    {
        bannerView.Show();
    }

    public void HideAdmobBannerAd()
    {
        bannerView.Hide();
    }

    public void ShowAdmobInterstitialAd()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            RequestInterstitial();
        }
    }

    public void ShowRewardBasedVideo()
    {
        if (rewardBasedVideo.IsLoaded())
            rewardBasedVideo.Show();
    }

    void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), rewardedVideoId);
        if (PlayerPrefs.GetInt("rewardcheck") == 1)
        {
            PlayerPrefs.SetInt("rewardcheck", 0);
            Game_Manager.instance.reviveReward();
        }
        else
        {
            MainMenuController.instance.CoinsReward();
        }
    }
}
