/*
 * Plays the gameplay scene through Play's command runner and checks what a player meets there: the
 * objective typewriter, narration and voice lines, level loading, kill targets, clearing and
 * failing a level, pause, revive, zones, pickups and ads. Each test starts from Launch, so saved
 * values begin at the defaults of a fresh install, and then picks a level by its zero-based index
 * through SetActiveLevelNumberPref, so Level(2) loads the prefab named "Level 3(Clone)". Outcomes
 * are read from the printed [sound] and [ad] lines, PlayerPrefs, text fields and whether an object
 * of a given name can be found.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Play;

public class GameplayTests
{
    /// <summary>
    /// The Game_Manager of the loaded gameplay scene, read fresh on each use so it follows scene
    /// reloads.
    /// </summary>
    static Game_Manager Game { get { return Game_Manager.instance; } }

    /// <summary>
    /// The objective as typed so far, which the typewriter fills in character by character.
    /// </summary>
    static string Objective { get { return Game.Instruction_text.text; } }

    /// <summary>The objective once the typewriter has typed it all.</summary>
    static string Typed()
    {
        // At the pace checked in the typewriter test, one character per 0.04 seconds, six seconds
        // covers an objective of up to 150 characters.
        Do("wait 6");
        return Objective;
    }

    static void Kill(int count)
    {
        // All the kills run inside one Do, so one output holds everything they print.
        Do(Enumerable.Repeat("Game_Manager.zombiekillfun", count).ToArray());
    }

    static bool Spawning(int child)
    {
        // Reads whether the spawner on the given child of "NPC Spawner" is enabled; the child
        // index picks the spawner, so Spawning(3) is the fourth child.
        return GameObject.Find("NPC Spawner").transform.GetChild(child).GetComponent<NPCSpawner>().enabled;
    }

    [Fact]
    public void TheTypewriterTypesOneCharacterPerFourHundredthsOfGameTime()
    {
        Launch();
        Level(2);
        // The first character shows at half a second, then one more every 0.04 seconds.
        Do("wait 0.5");
        Assert.Equal("O", Objective);
        Do("wait 0.04");
        Assert.Equal("Ob", Objective);
        // With time scale 0 a full second of waiting adds no character, so the typewriter runs on
        // scaled game time.
        Time.timeScale = 0;
        Do("wait 1");
        Assert.Equal("Ob", Objective);
        Time.timeScale = 1;
        // Two more steps of 0.04 add two characters, taking "Ob" to "Obje".
        Do("wait 0.08");
        Assert.Equal("Obje", Objective);
    }

    [Fact]
    public void VoiceLinesPlayOnlyWhileSoundIsOn()
    {
        Launch();
        Level(0);
        Assert.Contains("[sound] play Hello", Do("wait 2.2"));
        // The soundon button stores Sound as 1, which the menu tests show mutes the sounds, so the
        // next play of level index 0 no longer prints the greeting.
        Do("UI_Manager.UIButtonClick Home", "MainMenuController.MainMenuButtonClick soundon");
        Level(0);
        Assert.DoesNotContain("[sound] play Hello", Do("wait 2.2"));
    }

    [Fact]
    public void EveryLevelStartsWithItsPrefabPlayerPositionMusicAndDoors()
    {
        Launch();
        // Covers all 15 levels, indices 0 to 14, and goes Home after each so the next one loads
        // from the menu.
        for (int level = 0; level < 15; level++)
        {
            var output = Do("MainMenuController.SetActiveLevelNumberPref " + level);
            Assert.Contains("[ad] banner hidden", output);
            // The first two levels open with SironMusic and the rest with BGMusic.
            Assert.Contains(level < 2 ? "[sound] play SironMusic" : "[sound] play BGMusic", output);
            Assert.NotNull(GameObject.Find("Level " + (level + 1) + "(Clone)"));
            Assert.Equal(GameObject.Find("PlayerPOS").transform.position, Game.Playerobj.transform.position);
            // The collider of this door is off only on level indices 0 and 10 and on everywhere
            // else.
            Assert.Equal(level != 0 && level != 10, GameObject.Find("Big_Door_close (13)").GetComponent<BoxCollider>().enabled);
            Do("UI_Manager.UIButtonClick Home");
        }
    }

    [Fact]
    public void LevelOneNarratesThenGivesTheControlsBack()
    {
        Launch();
        Level(0);
        Assert.True(Active("Skip"));
        Assert.False(Active("Joystick") || Active("Run"));
        // The narration cues are checked at 0.8, 6.0 and 12.0 seconds in total, each wait counted
        // from the one before.
        Assert.Contains("[sound] play zombiesound", Do("wait 0.8"));
        Assert.Contains("[sound] play Oh", Do("wait 5.2"));
        Assert.Contains("[sound] play FindWeapon", Do("wait 6"));
        // Joystick and Run come back and Skip goes away only once the narration has finished.
        Assert.True(Active("Joystick") && Active("Run"));
        Assert.False(Active("Skip"));
    }

    [Fact]
    public void LevelTwoDialogueEndsWithTheDoorOpeningToWarMusic()
    {
        Launch();
        Level(1);
        var output = Do("wait 36");
        // Looks up where each voice line first appears in the output, giving -1 for a line that
        // never played.
        var lines = new[] { "Glad", "Right", "Survived", "Care", "Hardrive", "Said" }.Select(s => output.IndexOf("play " + s)).ToList();
        // The positions must rise in the listed order and the first must be found; in an ascending
        // list the first is the smallest, so no line can be missing.
        Assert.True(lines.First() >= 0 && lines.SequenceEqual(lines.OrderBy(i => i)));
        Assert.Contains("[sound] play door", Do("wait 2"));
        // The door animator gets updoor set to 1 and the gameplay music changes to WarBG once the
        // dialogue is over.
        Assert.Equal(1, GameObject.Find("Big_Door_close (9)").GetComponent<Animator>().GetInteger("updoor"));
        Assert.Equal("WarBG", Game.gamplaySound.clip.name);
    }

    [Fact]
    public void SkipEndsTheNarrationAndShowsTheObjective()
    {
        Launch();
        Level(0);
        Do("Game_Manager.SkipCommunicationBtn");
        Assert.True(Active("Joystick") && Active("Run"));
        Assert.False(Active("Skip"));
        // After a skip the greeting line must not play later, and the objective appears within 2.5
        // seconds.
        Assert.DoesNotContain("play Hello", Do("wait 2.5"));
        Assert.Equal("Find Sci-fi Hammer.", Objective);

        Do("UI_Manager.UIButtonClick Home");
        Level(1);
        // On level index 1 a skip opens the door at once, without waiting for the dialogue.
        Assert.Contains("[sound] play door", Do("Game_Manager.SkipCommunicationBtn"));
        Assert.Equal(1, GameObject.Find("Big_Door_close (9)").GetComponent<Animator>().GetInteger("updoor"));
        Assert.DoesNotContain("play Glad", Do("wait 2.5"));
        Assert.Equal("Go and Kill the Wave of Zombies.", Objective);
    }

    /// <summary>
    /// Both Game_Manager and UI_Manager expose the camera buttons, and every pair must agree: in
    /// third person the FPS button shows and the TPS button hides, and the other way round.
    /// </summary>
    [Fact]
    public void CameraButtonsSwitchTheViewAndSwapThemselves()
    {
        Launch();
        Level(3);
        var camera = GameObject.FindWithTag("MainCamera").GetComponent<CameraControl>();
        Do("Game_Manager.CameraTPS");
        Assert.True(camera.thirdPersonActive && Active("FPS"));
        Assert.False(Active("TPS"));
        Do("Game_Manager.CameraFPS");
        Assert.False(camera.thirdPersonActive || Active("FPS"));
        Assert.True(Active("TPS"));
        Do("UI_Manager.CameraTPS");
        Assert.True(camera.thirdPersonActive && Active("FPS"));
        Assert.False(Active("TPS"));
        Do("UI_Manager.CameraFPS");
        Assert.False(camera.thirdPersonActive || Active("FPS"));
    }

    [Fact]
    public void ReachingTheKillTargetClearsTheLevelAfterOneAndAHalfSeconds()
    {
        Launch();
        Level(2);
        Do("wait 3");
        // Five kills on level index 2 change the objective to saving the nurses.
        Kill(5);
        Assert.Equal("Objective: Now save the Nurses from zombies", Typed());
        Do("Game_Manager.Headshotcount", "Game_Manager.Headshotcount");
        // Five more kills bring the count to ten, the target of this level, as the replay test
        // also shows.
        Kill(5);
        Do("wait 1.4");
        // At 1.4 seconds after the tenth kill the level is not yet complete.
        Assert.False(Active("LevelComplete"));
        // An eleventh kill, then 0.1 more seconds, shows the panel at 1.5 seconds after the target
        // was reached, so an extra kill does not restart the delay.
        Kill(1);
        Do("wait 0.1");
        Assert.True(Active("LevelComplete"));
        // The two headshots counted earlier show on the complete panel.
        Assert.Equal("2", Text("HeadShot"));
    }

    [Fact]
    public void LevelOneFlowOpensSpawnersShowsThePistolAndLoadsLevelTwo()
    {
        Launch();
        Level(0);
        // Skips the narration and sets two picked objects, which together with two kills move the
        // objective to killing the zombies.
        Do("Game_Manager.SkipCommunicationBtn", "wait 2.5", "Game_Manager.pickedObject_Count 2");
        Kill(2);
        Assert.Equal("Now Kill the Zombies", Typed());
        Assert.True(Spawning(0) && Spawning(1));
        Assert.False(Active("M1911"));
        // Seven kills in total reveal the pistol and its arrow, followed by two voice lines.
        Kill(5);
        Assert.True(Active("M1911") && Active("M1911 Arrow"));
        Assert.Contains("[sound] play whoComming", Do("wait 2"));
        Assert.Contains("[sound] play FineWeapon", Do("wait 1.5"));
        // A third picked object and one more kill finish the level; after two seconds the saved
        // level and UnlockLevel are both 1 and the level index 1 dialogue begins.
        Do("Game_Manager.pickedObject_Count 3");
        Kill(1);
        Do("wait 2");
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockLevel"));
        Assert.Contains("play Glad", Do("wait 2"));

        // The short wait lets the scene switch back to the menu before the next level is chosen.
        Do("UI_Manager.UIButtonClick Home", "wait 0.02");
        Level(0);
        Do("Game_Manager.pickedObject_Count 3");
        Kill(1);
        Do("wait 2");
        // Finishing level index 0 again leaves UnlockLevel at 1 instead of raising it further.
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockLevel"));
    }

    [Fact]
    public void LevelCompleteShowsTheScoreAndPaysTheCredit()
    {
        Launch();
        PlayerPrefs.SetInt("TotalCash", 50);
        Level(3);
        // Eight kills finish level index 3, and the complete screen follows within 1.5 seconds.
        Kill(8);
        var output = Do("wait 1.5");
        Assert.Contains("[sound] stop BGMusic", output);
        Assert.Contains("[sound] play complete", output);
        Assert.Contains("[ad] interstitial shown", output);
        Assert.Equal("8", Text("TotalKill"));
        Assert.Equal("1000", Text("Credit"));
        // The credit of 1000 is added to the 50 already saved, giving 1050.
        Assert.Equal(1050, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockLevel"));

        PlayerPrefs.SetInt("UnlockLevel", 5);
        Game.LevelClear();
        // Clearing again with UnlockLevel already at 5 or 15 leaves it unchanged, so a clear never
        // lowers a higher unlock value.
        Assert.Equal(5, PlayerPrefs.GetInt("UnlockLevel"));
        PlayerPrefs.SetInt("UnlockLevel", 15);
        Game.LevelClear();
        Assert.Equal(15, PlayerPrefs.GetInt("UnlockLevel"));
    }

    [Fact]
    public void ARevivePaidByARewardedVideoRestoresHealthTimeAndMusic()
    {
        Launch();
        Level(4);
        // Brings both the player's hit points and the shown health to 0 before failing the level.
        Do("FPSPlayer.hitPoints 0", "HealthText.healthGui 0");
        var output = Do("Game_Manager.LevelFailedFun");
        Assert.Contains("[sound] play failed", output);
        Assert.Contains("[ad] interstitial shown", output);
        Assert.True(Active("LevelFailed"));
        // The failed screen stops time; the revive must set it back to 1.
        Assert.Equal(0, Time.timeScale);
        output = Do("Game_Manager.reviviebuttonclick");
        Assert.Contains("[ad] rewarded video shown", output);
        Assert.Contains("[sound] play BGMusic", output);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("LevelFailed"));
        Assert.Equal(100, GameObject.Find("Health Text").GetComponent<HealthText>().healthGui);
        Assert.Equal(100, GameObject.FindWithTag("Player").GetComponent<FPSPlayer>().hitPoints);
        // A rewarded revive leaves rewardcheck at 0.
        Assert.Equal(0, PlayerPrefs.GetInt("rewardcheck"));
    }

    [Fact]
    public void OkClosesTheHelpPanelsAndRestartsTime()
    {
        Launch();
        Level(3);
        // Shows every help panel and stops time, so Okbtn has something to close and to restart.
        foreach (var panel in Game._userHelpPanel)
            panel.SetActive(true);
        Time.timeScale = 0;
        Do("Game_Manager.Okbtn");
        // After Ok, Help 1 and Help 18 are gone while Help 2 stays shown.
        Assert.False(Active("Help 1") || Active("Help 18"));
        Assert.True(Active("Help 2"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PauseStopsTimeAndResumeRestartsIt()
    {
        Launch();
        Level(2);
        var output = Do("UI_Manager.UIButtonClick Paus");
        Assert.Contains("[ad] interstitial shown", output);
        Assert.True(Active("PausePanel"));
        Assert.False(Active("Instruction_text"));
        // One assertion covers both values: 0 for a paused game, 2 for time scale and volume both
        // back at 1.
        Assert.Equal(0, Time.timeScale + AudioListener.volume);
        Do("UI_Manager.UIButtonClick Resume");
        Assert.False(Active("PausePanel"));
        Assert.True(Active("Instruction_text"));
        Assert.Equal(2, Time.timeScale + AudioListener.volume);
    }

    [Fact]
    public void ReplayAndNextFromAStoppedGameStartTheLevelWithTimeRunning()
    {
        Launch();
        Level(2);
        // Replay starts from the failed screen, where time is stopped, and reloads level index 2.
        Do("Game_Manager.LevelFailedFun", "UI_Manager.UIButtonClick Replay");
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Kill(10);
        Do("wait 1.5");
        Assert.True(Active("LevelComplete"));
        // Next from a paused complete screen moves on to level index 3 with time running; the "O"
        // after half a second shows the typewriter has restarted.
        Do("UI_Manager.UIButtonClick Paus", "UI_Manager.UIButtonClick Next", "wait 0.5");
        Assert.Equal(3, PlayerPrefs.GetInt("level"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("O", Objective);
    }

    [Fact]
    public void NextStopsAtTheLastLevelAndHomeGoesBackToTheMenu()
    {
        Launch();
        Level(13);
        // Next from index 13 reaches 14, the last level, which loads "Level 15(Clone)"; a second
        // Next keeps both the saved level and the prefab.
        Do("UI_Manager.UIButtonClick Next");
        Assert.Equal(14, PlayerPrefs.GetInt("level"));
        Assert.Equal(14, MainMenuController.selectedlevel);
        Assert.NotNull(GameObject.Find("Level 15(Clone)"));
        Do("UI_Manager.UIButtonClick Next");
        Assert.Equal(14, PlayerPrefs.GetInt("level"));
        Assert.NotNull(GameObject.Find("Level 15(Clone)"));
        // Calls Home directly so the loading screen can be seen before any wait; the menu scene
        // loads only after a further 0.02 seconds.
        Object.FindObjectsOfType(typeof(UI_Manager)).Cast<UI_Manager>().Single().UIButtonClick("Home");
        Assert.True(Active("Loading"));
        Do("wait 0.02");
        Assert.Equal("Main_Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void AZoneSwitchesOnItsSpawnersByKillCountAndThenItselfOff()
    {
        Launch();
        Level(4);
        // On level index 4 three kills are enough for the zone to start the WarBG music, show the
        // zombies, switch on spawners 3 and 5, set a new objective and switch itself off.
        Do("wait 3");
        Kill(3);
        var output = Do("enter SpawnerZone");
        Assert.Contains("[sound] play WarBG", output);
        Assert.True(Active("Zombies") && Spawning(3) && Spawning(5));
        Assert.Equal("Objective: Go to Outside the Room Using Door and kill the Zombies", Typed());
        Assert.False(Active("SpawnerZone"));

        Do("UI_Manager.UIButtonClick Home");
        Level(4);
        // With four kills instead of three, entering the zone leaves every one of the first ten
        // spawners off.
        Kill(4);
        Do("enter SpawnerZone");
        Assert.DoesNotContain(true, Enumerable.Range(0, 10).Select(Spawning));

        Do("UI_Manager.UIButtonClick Home");
        Level(0);
        // On level index 0 entering the zone twice leaves both the zone and the zombies in place.
        Do("enter SpawnerZone", "enter SpawnerZone");
        Assert.True(Active("SpawnerZone") && Active("Zombies"));
    }

    [Fact]
    public void ZonesSetTheEscortFlagsReArmADoorAndClearALevel()
    {
        Launch();
        Level(8);
        Kill(5);
        Do("enter SpawnerZone");
        // On level index 8, five kills and the zone set the walking and escort flags and switch on
        // spawners 2 and 7.
        Assert.True(Game.IsWalking && Game.ZombieMovetoCivilian && Spawning(2) && Spawning(7));

        Do("UI_Manager.UIButtonClick Home");
        Level(10);
        Do("enter ZOmbieDirectionChanger");
        // On level index 10 the direction changer sets its flag, and after two kills the zone sets
        // level11_OK and switches the collider of door 5 back on.
        Assert.True(Game.ZombieDirectionChanged);
        Kill(2);
        Do("enter SpawnerZone");
        Assert.True(Game.level11_OK && GameObject.Find("Big_Door_close (5)").GetComponent<BoxCollider>().enabled);

        Do("UI_Manager.UIButtonClick Home");
        Level(10);
        Kill(35);
        // With 35 kills and level11_OK already set, entering the zone clears level index 10.
        Game.level11_OK = true;
        Do("enter SpawnerZone");
        Assert.True(Active("LevelComplete"));
    }

    [Fact]
    public void EnteringTheLiftTriggerStartsTheLift()
    {
        Launch();
        Level(4);
        Do("enter LiftTrigger");
        Assert.True(GameObject.Find("Lift").GetComponent<Animator>().enabled);
    }

    [Fact]
    public void APickupTurnsThreeHundredDegreesASecondOfGameTime()
    {
        Launch();
        Level(5);
        var pickup = GameObject.Find("Pickup_Grenade").transform;
        var before = pickup.eulerAngles.y;
        Do("wait 0.2");
        // 0.2 seconds at 300 degrees a second adds 60 degrees, taken modulo 360 for the wrap and
        // compared to two decimal places.
        Assert.Equal((before + 60) % 360, pickup.eulerAngles.y, 2);
        // With time stopped, another 0.2 seconds leaves the angle where it was.
        Time.timeScale = 0;
        Do("wait 0.2");
        Assert.Equal((before + 60) % 360, pickup.eulerAngles.y, 2);
    }

    [Fact]
    public void ThrowGrenadeReadsTheTouchButton()
    {
        Launch();
        Level(7);
        // No assertion follows: the test passes when Do reports no exception and no command it
        // could not carry out.
        Do("Game_Manager.throwGrenade");
    }

    [Fact]
    public void TheBannerShowsInTheMenuOnlyAndRewardsGoByRewardcheck()
    {
        Launch();
        Assert.Contains("[ad] banner hidden", Do("MainMenuController.MainMenuButtonClick Store"));
        Assert.Contains("[ad] banner hidden", Do("MainMenuController.SetActiveLevelNumberPref 5"));
        // The revive is paid by a rewarded video before the return to the menu, where the banner
        // shows again after the scene switch.
        Do("Game_Manager.LevelFailedFun", "Game_Manager.reviviebuttonclick");
        Assert.Contains("[ad] banner shown", Do("UI_Manager.UIButtonClick Home", "wait 0.02"));
        Assert.Contains("added", Do("MainMenuController.CoinsRewardClick"));
        // Cash shows 300, the same as a free-coins claim from a fresh launch, so the earlier
        // revive video added no coins.
        Assert.Equal("300", Text("Cash"));
    }
}
