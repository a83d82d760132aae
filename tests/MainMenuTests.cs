/*
 * Checks the main menu as a player meets it: the first-launch video and saved defaults, the level
 * panel and its locks, the gun store and buying, settings that survive a reload, the store links
 * and free coins. Most tests start from Launch and press buttons through Do, then read
 * PlayerPrefs, text fields, mute flags and whether objects of a given name exist.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Play;

public class MainMenuTests
{
    /// <summary>
    /// True when the AudioSource on the named object is muted; the sound and music settings work
    /// through these mute flags.
    /// </summary>
    static bool Muted(string name)
    {
        return GameObject.Find(name).GetComponent<AudioSource>().mute;
    }

    [Fact]
    public void FirstLaunchSavesDefaultsAndPlaysTheVideoLaterLaunchesSkipIt()
    {
        // Goes through the launch steps one by one, not through Launch, so the state after the
        // very first load can be checked before a second load.
        PlayerPrefs.DeleteAll();
        Scenes.Register();
        Engine.Load("Main_Menu");
        // The first load alone stores all five default keys.
        Assert.All(new[] { "level", "UnlockLevel", "TotalCash", "Sound", "Music" }, key => Assert.True(PlayerPrefs.HasKey(key)));
        Assert.True(Active("VideoScreen"));
        Assert.False(Active("Canvas") || Active("menu music"));
        // After 71 seconds of waiting the video screen is gone and the canvas and menu music are
        // shown.
        Do("wait 71");
        Assert.False(Active("VideoScreen"));
        Assert.True(Active("Canvas") && Active("menu music"));

        PlayerPrefs.SetInt("UnlockLevel", 2);
        PlayerPrefs.SetInt("TotalCash", 700);
        PlayerPrefs.SetInt("Sound", 1);
        // A second load skips the video and shows the saved cash of 700.
        Engine.Load("Main_Menu");
        Assert.True(Active("Canvas"));
        Assert.False(Active("VideoScreen"));
        Assert.Equal("700", Text("Cash"));
        var output = Do("MainMenuController.MainMenuButtonClick Play", "show LevelPanel");
        // With UnlockLevel 2, the Level 3 button is on with its lock hidden, while the Level 4
        // button stays off and keeps its lock; Sound 1 mutes the click but not the music.
        Assert.Contains("Level 3 Button\n    Lock 3 (inactive)", output);
        Assert.Contains("Level 4 Button (off)\n    Lock 4\n", output);
        Assert.True(Muted("click"));
        Assert.False(Muted("menu music"));
    }

    [Fact]
    public void ChoosingALevelSavesItShowsATipAndLoadsTheGameplayScene()
    {
        Launch();
        Assert.Contains("[sound] play click", Do("MainMenuController.MainMenuButtonClick Play"));
        Do("MainMenuController.LevelBack");
        Assert.False(Active("LevelPanel"));
        Do("MainMenuController.MainMenuButtonClick Play");
        var menu = MainMenuController.instance;
        // Choosing index 3 saves it as the level, shows one of the tips and mutes the menu music
        // while the loading screen is up.
        menu.SetActiveLevelNumberPref(3);
        Assert.Equal(3, PlayerPrefs.GetInt("level"));
        Assert.Contains(menu.LoadingText.text, menu.tipText);
        Assert.True(menu.loading.activeSelf && menu.musicBg.GetComponent<AudioSource>().mute);
        // After 0.02 seconds the gameplay scene is active with the fourth level prefab.
        Do("wait 0.02");
        Assert.Equal("SCI-FI-LIghts-Bake", SceneManager.GetActiveScene().name);
        Assert.NotNull(GameObject.Find("Level 4(Clone)"));
    }

    [Fact]
    public void TheStoreShowsEachGunWithItsOwnPriceOrEquipped()
    {
        Launch();
        PlayerPrefs.SetInt("UnlockWeaponNo3", 1);
        var output = Do("MainMenuController.MainMenuButtonClick Store", "show");
        Assert.Contains("[ad] banner hidden", output);
        // The store opens on gun 17, priced 5100 and locked.
        Assert.Contains("text Price: 5100", output);
        Assert.True(Active("Gun 17") && Active("Gun 17 Properties") && Active("LockIcon"));
        // Gun 5 shows its own price of 1500 and replaces gun 17 in the view.
        Do("MainMenuController.gunstoreButtonClick 5");
        Assert.Equal("1500", Text("Price"));
        Assert.True(Active("Gun 5") && Active("Gun 5 Properties"));
        Assert.False(Active("Gun 17"));
        // Gun 3, already unlocked through its saved key, shows Equipped with neither Buy nor the
        // lock.
        Do("MainMenuController.gunstoreButtonClick 3");
        Assert.True(Active("Equipped"));
        Assert.False(Active("Buy") || Active("LockIcon"));
        Do("MainMenuController.MainMenuButtonClick StoreNext");
        Assert.True(Active("LevelPanel"));
        Assert.False(Active("StorePanel") || Active("Guns3D"));
        Do("MainMenuController.MainMenuButtonClick Store", "MainMenuController.MainMenuButtonClick StoreBack");
        Assert.False(Active("StorePanel"));
    }

    [Fact]
    public void BuyingTakesThePriceShownOnlyWithEnoughCash()
    {
        Launch();
        PlayerPrefs.SetInt("TotalCash", 2000);
        // 2000 is less than the 5100 of the default gun 17, so the purchase is refused and nothing
        // is saved.
        Do("MainMenuController.MainMenuButtonClick Store", "MainMenuController.buyButtonClick");
        Assert.True(Active("NotEnoughCash"));
        Assert.Equal(2000, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockWeaponNo17"));
        // The not-enough-cash notice disappears within 1.5 seconds.
        Do("wait 1.5");
        Assert.False(Active("NotEnoughCash"));

        // Gun 5 costs 1500, so 2000 drops to 500, the gun is unlocked and becomes the selected
        // gun.
        Do("MainMenuController.gunstoreButtonClick 5", "MainMenuController.buyButtonClick");
        Assert.Equal(500, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockWeaponNo5"));
        Assert.Equal(5, MainMenuController.finalSelectedGun);
        Assert.Equal("500", Text("Cash"));
        Assert.True(Active("Equipped"));
        Assert.False(Active("Buy") || Active("LockIcon"));
    }

    [Fact]
    public void SettingsSwitchMusicAndSoundAndTheNextLaunchKeepsThem()
    {
        Launch();
        Assert.Contains("[ad] interstitial shown", Do("MainMenuController.MainMenuButtonClick Setting"));
        // Pressing musicon and soundon stores both settings as 1 and mutes the music and the
        // click.
        Do("MainMenuController.MainMenuButtonClick musicon", "MainMenuController.MainMenuButtonClick soundon");
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.True(Muted("menu music") && Muted("click") && Active("MusicOff") && Active("SoundOff"));
        Assert.False(Active("MusicOn") || Active("SoundOn"));
        Do("MainMenuController.MainMenuButtonClick SettingBack");
        Assert.False(Active("SettingPanel"));

        // A fresh load of the menu reads the saved settings and keeps everything muted.
        Engine.Load("Main_Menu");
        Do("MainMenuController.MainMenuButtonClick Setting");
        Assert.True(Muted("menu music") && Muted("click") && Active("MusicOff") && Active("SoundOff"));
        Do("MainMenuController.MainMenuButtonClick musicoff", "MainMenuController.MainMenuButtonClick soundoff");
        Assert.False(Muted("menu music") || Muted("click"));
        // musicoff and soundoff set both settings back to 0, so their sum is 0.
        Assert.Equal(0, PlayerPrefs.GetInt("Music") + PlayerPrefs.GetInt("Sound"));
    }

    [Fact]
    public void MoreGamesAndRateUsOpenTheStore()
    {
        Launch();
        var output = Do("MainMenuController.MainMenuButtonClick MoreGame", "MainMenuController.MainMenuButtonClick Rateus");
        // Only the link prefixes are checked, so the store ids can change without breaking the
        // test.
        Assert.Contains("[open] https://play.google.com/store/apps/developer?id=", output);
        Assert.Contains("[open] https://play.google.com/store/apps/details?id=", output);
    }

    [Fact]
    public void FreeCoinsAddThreeHundredAndShowTheNewTotal()
    {
        Launch();
        var output = Do("MainMenuController.CoinsRewardClick");
        Assert.Contains("[ad] rewarded video shown", output);
        Assert.Contains("added", output);
        // A fresh launch starts with no cash, so one reward gives exactly 300.
        Assert.Equal(300, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal("300", Text("Cash"));
    }
}
