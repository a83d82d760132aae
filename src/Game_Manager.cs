/*
 * Runs one gameplay session. Start reads the saved "level" index from PlayerPrefs, instantiates
 * the matching prefab from Levels and moves the player to the object named PlayerPOS. It then
 * picks music, reward cash and objective text for that level and toggles scene doors, markers and
 * UI found by name. Timed Invoke calls play scripted dialogue: each sets Instruction_text, asks
 * UITextTypeWriter to type it and sends a clip name to SoundManager, and the last line of a
 * sequence restores the movement controls. Kill reports through zombiekillfun move the story on
 * and end a level when the count reaches the total held by spawneron. LevelClear and
 * LevelFailedFun show the result panels, and PlayerPrefs keys such as "level", "UnlockLevel",
 * "Music" and "TotalCash" carry state between scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class Game_Manager : MonoBehaviour
{
		/// <summary>
		/// Assigned in Start, not Awake, so code that reads it before this object's Start has run
		/// sees whatever value was stored before.
		/// </summary>
		public static Game_Manager instance;
		/// <summary>
		/// Indexed by the saved "level" value, which the Start switch handles from 0 to 14. Exactly
		/// one prefab is instantiated per load.
		/// </summary>
		public GameObject[] Levels;
		public GameObject TPS_BTN;
		public GameObject FPS_BTN;
		/// <summary>
		/// Grenade weapon whose ammo Start sets to 0 on every load.
		/// </summary>
		public GameObject GrenadeAmmo;
		public Text TotalKill;
		public Text HeadShot;
		public Text credit;
		public GameObject LevelComplete;
		public GameObject LevelFailed;
		/// <summary>
		/// Counted by other scripts. In level 0, zombiekillfun waits for a value of 2 before
		/// starting the spawners and a value of 3 before loading the next level.
		/// </summary>
		[HideInInspector]
		public int pickedObject_Count = 0;

		/// <summary>
		/// Root object that every Start case moves onto the PlayerPOS marker.
		/// </summary>
		public GameObject Playerobj;
		private GameObject Playerpos;
		/// <summary>
		/// zombiekill is compared with spawneron.instance.TotalKillingZombie to clear a level.
		/// headshot is only shown on the result panel.
		/// </summary>
		public int zombiekill, headshot;
		/// <summary>
		/// joystick and runBtn are hidden while the level 0 and level 1 intro dialogue plays, and
		/// skip is shown in their place.
		/// </summary>
		public GameObject joystick;
		public GameObject runBtn;
		public GameObject skip;
		[HideInInspector]
		public bool
				ZombieMovetoCivilian;
		[HideInInspector]
		public bool
				ZombieDirectionChanged;
		/// <summary>
		/// Okbtn hides entries 0 and 1 of this array, and entry 17 on level 3, so the array must
		/// hold at least 18 panels for that level.
		/// </summary>
		[Header ("User Instruction Panel Array")]
		public GameObject[]
				_userHelpPanel;
		[HideInInspector]
		public bool
				level11_OK,
				level14_OK;

		/// <summary>
		/// Start sets this to false on level indexes 8, 10 and 13.
		/// </summary>
		[TooltipAttribute ("IsWalking used for Civilian walking or not")]
		[HideInInspector]
		public bool
				IsWalking;
		/// <summary>
		/// False on every load. It becomes true 2 seconds after the 15th kill on level index 1.
		/// </summary>
		[HideInInspector]
		public bool
				isBossZombie;
		public GameObject flashLight;
		/// <summary>
		/// Looked up and hidden only on level 0.
		/// </summary>
		[HideInInspector]
		public GameObject
				hideHealthKit;
		/// <summary>
		/// Fetched from this object's own AudioSource in Start. Each level assigns its clip only
		/// when the "Music" pref is 0.
		/// </summary>
		[HideInInspector]
		public AudioSource
				gamplaySound;
		public Text Instruction_text;
		/// <summary>
		/// Reward for the current level, set per case in Start and added to TotalCash by
		/// LevelClear. For example, level index 4 pays 1500, and indexes 11 and 12 both pay 3500.
		/// </summary>
		int cash;
		public AudioClip BGMusic, SironMusic, WarBG;
		/// <summary>
		/// Never reassigned in this class, so Okbtn always starts from panel 0.
		/// </summary>
		int index = 0;
		[Header ("Show Only When Level 1 Completed.")]
		public GameObject
				level1Complete;

		/// <summary>
		/// Start this method instance.1.Instigating the current level instance.
		/// 2.SetInteger the grenade.
		/// 3.Hiding the UI panel if condition on levels.
		/// </summary>
		void Start ()
		{
				// Hides the banner ad as gameplay begins.
				Adds.instance.HideAdmobBannerAd ();
				// Time.timeScale is global and survives scene loads, so a reload after a failure
				// (which sets it to 0) would otherwise start frozen.
				Time.timeScale = 1f;
				isBossZombie = false;
				Debug.Log ("Level No." + PlayerPrefs.GetInt ("level"));
				// Looked up before the level prefab exists. Each case looks it up again after
				// Instantiate, so the search also covers objects the prefab adds.
				Playerpos = GameObject.Find ("PlayerPOS");
				instance = this;
				gamplaySound = GetComponent<AudioSource> ();
				GrenadeAmmo.GetComponent<WeaponBehavior> ().ammo = 0;
				// A saved "level" outside the bounds of Levels throws here, and the rest of Start
				// does not run.
				Instantiate (Levels [PlayerPrefs.GetInt ("level")]);

				level11_OK = false;
				level14_OK = false;
				Instruction_text.text = string.Empty;
				// Each case follows the same pattern: music when "Music" is 0, reward cash,
				// objective text, player placement, and named doors (BoxCollider) or markers
				// (MeshRenderer) switched on or off. GameObject.Find returns null for a missing
				// name, which makes the chained call throw.
				switch (PlayerPrefs.GetInt ("level")) {
				// The intro timeline is a zombie sound at 0.8 seconds, then dialogue at 2.2, 6 and
				// 12 seconds. The last line restores movement, and SkipCommunicationBtn cancels
				// any part still pending.
				case 0:	//Level 1
						Invoke ("SoundDelay", 2.2f);
						skip.SetActive (true);
						joystick.SetActive (false);
						runBtn.SetActive (false);
						Invoke ("ZombieSound", 0.8f);
						Invoke ("SoundDelay2", 6f);
						Invoke ("SoundDelay3", 12f);
						hideHealthKit = GameObject.Find ("Pickup_Health");
						if (PlayerPrefs.GetInt ("Music") == 0) {
								gamplaySound.clip = SironMusic;
								gamplaySound.Play ();
						}
						cash = 100;
						hideHealthKit.SetActive (false);
						Instruction_text.text = string.Empty;
						// The health display starts at 35 on this level only.
						GameObject.Find ("Health Text").GetComponent<HealthText> ().healthGui = 35;
						Playerpos = GameObject.Find ("PlayerPOS");
						Playerobj.transform.position = Playerpos.transform.position;
						flashLight.SetActive (false);
						// Clears the weapon-unlock keys so the tutorial always starts with these
						// weapons locked, whatever an earlier run saved.
						PlayerPrefs.SetInt ("UnlockWeaponNo8", 0);
						// Hides children 0 and 2 of the pistol pickup. zombiekillfun turns them
						// back on at the seventh kill.
						GameObject.Find ("Pickup_M1911(pick)").transform.GetChild (0).gameObject.SetActive (false);
						GameObject.Find ("Pickup_M1911(pick)").transform.GetChild (2).gameObject.SetActive (false);
						PlayerPrefs.SetInt ("hammer", 0);
						PlayerPrefs.SetInt ("Pistal", 0);
						PlayerPrefs.SetInt ("UnlockWeaponNo2", 0);
						GameObject.Find ("Plane7").GetComponent<MeshRenderer> ().enabled = false;
						GameObject.Find ("Plane77").GetComponent<MeshRenderer> ().enabled = false;
						GameObject.Find ("Big_Door_close (13)").GetComponent<BoxCollider> ().enabled = false;
						pickedObject_Count = 0;
						break;
				// Dialogue runs at 2, 4.5, 8, 19, 25 and 36 seconds. level2_6 at 36 seconds gives
				// back control and opens door (9) two seconds later.
				case 1:	//Level 2
						Playerpos = GameObject.Find ("PlayerPOS");
						Playerobj.transform.position = Playerpos.transform.position;
						Invoke ("level2_1", 2f);
						Invoke ("level2_2", 4.5f);
						Invoke ("level2_3", 8f);
						Invoke ("level2_4", 19f);
						Invoke ("level2_5", 25f);
						Invoke ("level2_6", 36f);
						if (PlayerPrefs.GetInt ("Music") == 0) {
								gamplaySound.clip = SironMusic;
								gamplaySound.Play ();
						}
						cash = 400;
						joystick.SetActive (false);
						runBtn.SetActive (false);
						skip.SetActive (true);
						Debug.Log (Playerpos.transform.position);
						GameObject.Find ("Big_Door_close (10)").GetComponent<BoxCollider> ().enabled = false;
						GameObject.Find ("Helper_Ab_2").GetComponent<MeshRenderer> ().enabled = true;

						break;
				case 2:	//Level 3
						Instruction_text.text = "Objective: Find Gun, You'll Need it";
						GameObject.Find ("Big_Door_close (2)").GetComponent<BoxCollider> ().enabled = false;
						GameObject.Find ("Big_Door_close").GetComponent<BoxCollider> ().enabled = false;

						PlayerPrefs.SetInt ("MachinePickip", 0);

						if (PlayerPrefs.GetInt ("Music") == 0) {
								gamplaySound.clip = BGMusic;
								gamplaySound.Play ();
						}
						cash = 600;
						Playerpos = GameObject.Find ("PlayerPOS");
						Playerobj.transform.position = Playerpos.transform.position;
						break;
				case 3:	//Level 4
						if (PlayerPrefs.GetInt ("Music") == 0) {
								gamplaySound.clip = BGMusic;
								gamplaySound.Play ();
						}
						cash = 1000;
						Instruction_text.text = "Objective: Go and Save the nurses from zombies";
						Playerpos = GameObject.Find ("PlayerPOS");
						Playerobj.transform.position = Playerpos.transform.position;
						GameObject.Find ("Big_Door_close (11)").GetComponent<BoxCollider> ().enabled = false;

						break;
				case 4:	//Level-5
						Instruction_text.text = "Objective: Find Lift and go to upper floor and kill the wave of Zombie.";

						if (PlayerPrefs.GetInt ("Music") == 0) {
								gamplaySound.clip = BGMusic;
								gamplaySound.Play ();
						}
						Playerpos = GameObject.Find ("PlayerPOS");
						Playerobj.transform.position = Playerpos.transform.position;
						GameObject.Find ("Plane8").GetComponent<MeshRenderer> ().enabled = true;
						GameObject.Find ("Plane88").GetComponent<MeshRenderer> ().enabled = true;
						cash = 1500;
						GameObject.Find ("Big_Door_close (9)").GetComponent<BoxCollider> ().enabled = false;
						GameObject.Find ("Helper_Ab_2 (2)").GetComponent<MeshRenderer> ().enabled = true;

						break;
				case 5:	//Level-6
						if (PlayerPrefs.GetInt ("Music") == 0) {
								gamplaySound.clip = BGMusic; gamplaySound.Play ();
						}
						cash = 2000;
						Instruction_text.text = "Objective: You've just 10 bullets for Pistol. Go and pick up the bullets.";
						// Caps the weapon under the fourth child of the pivot at 10 rounds,
						// matching the objective text.
						GameObject.Find ("Weapon Pivot V Bob").transform.GetChild (3).GetComponent<WeaponBehavior> ().maxAmmo = 10;
						GameObject.Find ("Helper_Ab_7 (1)").GetComponent<MeshRenderer> ().enabled = true;
						GameObject.Find ("Helper_Aa_4 (1)").GetComponent<MeshRenderer> ().enabled = false;
						Playerpos = GameObject.Find ("PlayerPOS");
						Playerobj.transform.position = Playerpos.transform.position;
						break;
				case 6:	//Level-7
						Instruction_text.text = "Objective: Go and kill the zombies.";

						if (PlayerPrefs.GetInt ("Music") == 0) {
								gamplaySound.clip = BGMusic;
								gamplaySound.Play ();
						}
						cash = 2300;
						GameObject.Find ("Helper_Ab_2").GetComponent<MeshRenderer> ().enabled = true;
						GameObject.Find ("Big_Door_close (10)").GetComponent<BoxCollider> ().enabled = false;
						Playerpos = GameObject.Find ("PlayerPOS");
						Playerobj.transform.position = Playerpos.transform.position;

						break;
				case 7:	//Level-8
						Instruction_text.text = "Objective: Go and find the grenade to kill the zombies.";
						if (PlayerPrefs.GetInt ("Music") == 0) {
								gamplaySound.clip = BGMusic;
								gamplaySound.Play ();
						}
						cash = 2500;
						Playerpos = GameObject.Find ("PlayerPOS");
						Playerobj.transform.position = Playerpos.transform.position;
						GameObject.Find ("Helper_Ab_7").GetComponent<MeshRenderer> ().enabled = false;
						break;
				case 8:	//Level-9
						Instruction_text.text = "Objective: Now go and save the Nurse. Drop her at destination point";
						if (PlayerPrefs.GetInt ("Music") == 0) {
								gamplaySound.clip = BGMusic;
								gamplaySound.Play ();
						}
						Playerpos = GameObject.Find ("PlayerPOS");
						Playerobj.transform.position = Playerpos.transform.position;
						GameObject.Find ("Big_Door_close (10)").GetComponent<BoxCollider> ().enabled = false;
						GameObject.Find ("Helper_Ab_2").GetComponent<MeshRenderer> ().enabled = true;
						IsWalking = false;
						cash = 2800;
						break;
				case 9:	//Level-10
						Instruction_text.text = "Objective: Zombies are attacking on the nurses. Go and save them";
						if (PlayerPrefs.GetInt ("Music") == 0) {
								gamplaySound.clip = BGMusic;
								gamplaySound.Play ();
						}
						cash = 3000;
						Playerpos = GameObject.Find ("PlayerPOS");
						Playerobj.transform.position = Playerpos.transform.position;
						GameObject.Find ("Big_Door_close (1)").GetComponent<BoxCollider> ().enabled = false;
						GameObject.Find ("Helper_Ab_7 (1)").GetComponent<MeshRenderer> ().enabled = false;

						break;
				case 10:	//Level-11
						Instruction_text.text = "Objective: Save the girl and drop her at destination point.";

						if (PlayerPrefs.GetInt ("Music") == 0) {
								gamplaySound.clip = BGMusic;
								gamplaySound.Play ();
						}
						cash = 3200;
						Playerpos = GameObject.Find ("PlayerPOS");
						Playerobj.transform.position = Playerpos.transform.position;
						GameObject.Find ("Plane5").GetComponent<MeshRenderer> ().enabled = false;
						GameObject.Find ("Plane55").GetComponent<MeshRenderer> ().enabled = false;
						GameObject.Find ("Big_Door_close (13)").GetComponent<BoxCollider> ().enabled = false;
						GameObject.Find ("Helper_Aa_4 (2)").GetComponent<MeshRenderer> ().enabled = true;
						GameObject.Find ("Helper_Aa_4 (1)").GetComponent<MeshRenderer> ().enabled = false;
						// Setting the "updoor" integer to 1 is the same Animator change
						// AutometicallyDoorOPenDelay uses to open door (9).
						GameObject.Find ("Big_Door_close").GetComponent<Animator> ().SetInteger ("updoor", 1);
						GameObject.Find ("Big_Door_close (1)").GetComponent<Animator> ().SetInteger ("updoor", 1);
						GameObject.Find ("Big_Door_close (3)").GetComponent<BoxCollider> ().enabled = false;
						GameObject.Find ("Big_Door_close (5)").GetComponent<BoxCollider> ().enabled = false;
						GameObject.Find ("Plane3").GetComponent<MeshRenderer> ().enabled = false;
						GameObject.Find ("Plane33").GetComponent<MeshRenderer> ().enabled = false;
						IsWalking = false;

						break;
				case 11:	//Level-12
						Instruction_text.text = "Objective: There is heavy wave of 45 zombies. You've limited bullets. Now go and shoot out the sci fi drums.";


						if (PlayerPrefs.GetInt ("Music") == 0) {
								gamplaySound.clip = BGMusic;
								gamplaySound.Play ();
						}
						cash = 3500;
						Playerpos = GameObject.Find ("PlayerPOS");
						Playerobj.transform.position = Playerpos.transform.position;
						GameObject.Find ("Big_Door_close (1)").GetComponent<Animator> ().SetInteger ("updoor", 1);
						GameObject.Find ("Big_Door_close (5)").GetComponent<Animator> ().SetInteger ("updoor", 1);
						GameObject.Find ("Plane3").GetComponent<MeshRenderer>().enabled = false;
						GameObject.Find ("Plane33").GetComponent<MeshRenderer>().enabled = false;
						GameObject.Find ("Big_Door_close (5)").GetComponent<BoxCollider>().enabled = false;
						GameObject.Find ("Plane4").GetComponent<MeshRenderer>().enabled = false;
						GameObject.Find ("Plane44").GetComponent<MeshRenderer>().enabled = false;
						break;
				case 12:	//Level-13
						Instruction_text.text = "Objective: Now go and save the Nurses. Drop them at destination point.";
						if (PlayerPrefs.GetInt ("Music") == 0) {
								gamplaySound.clip = BGMusic;
								gamplaySound.Play ();
						}
						cash = 3500;

						Playerpos = GameObject.Find ("PlayerPOS");
						Playerobj.transform.position = Playerpos.transform.position;
						GameObject.Find ("Plane8").GetComponent<MeshRenderer>().enabled = true;
						GameObject.Find ("Plane88").GetComponent<MeshRenderer>().enabled = true;

						GameObject.Find ("Big_Door_close (1)").GetComponent<BoxCollider>().enabled = false;

						GameObject.Find ("Plane13").GetComponent<MeshRenderer>().enabled = true;
						GameObject.Find ("Plane1313").GetComponent<MeshRenderer>().enabled = true;

						GameObject.Find ("Helper_Ab_7 (1)").GetComponent<MeshRenderer>().enabled = true;
						GameObject.Find ("Helper_Aa_4 (1)").GetComponent<MeshRenderer>().enabled = true;

						GameObject.Find ("Plane14").GetComponent<MeshRenderer>().enabled = true;
						GameObject.Find ("Plane1414").GetComponent<MeshRenderer>().enabled = true;

						break;
				case 13:	//Level-14
						Instruction_text.text = "Objective: Save the 2 Nurses and drop them at destination point.";
						if (PlayerPrefs.GetInt ("Music") == 0) {
								gamplaySound.clip = BGMusic;
								gamplaySound.Play ();
						}
						cash = 3800;
						Playerpos = GameObject.Find ("PlayerPOS");
						Playerobj.transform.position = Playerpos.transform.position;
						GameObject.Find ("Helper_Ab_7 (1)").GetComponent<MeshRenderer> ().enabled = true;
						GameObject.Find ("Big_Door_close (1)").GetComponent<BoxCollider> ().enabled = false;
						GameObject.Find ("Big_Door_close").GetComponent<BoxCollider> ().enabled = false;
						GameObject.Find ("Big_Door_close (5)").GetComponent<BoxCollider> ().enabled = false;
						IsWalking = false;
						break;
				// Playerpos is looked up here, but the player is moved only after the door
				// colliders are switched off.
				case 14:	//Level-15
						Playerpos = GameObject.Find ("PlayerPOS");
						if (PlayerPrefs.GetInt ("Music") == 0) {
								gamplaySound.clip = BGMusic; gamplaySound.Play ();
						}
						cash = 4000;
						GameObject.Find ("Big_Door_close (2)").GetComponent<BoxCollider> ().enabled = false;
						GameObject.Find ("Big_Door_close").GetComponent<BoxCollider> ().enabled = false;
						Playerobj.transform.position = Playerpos.transform.position;

						break;

				}
		}

		/// <summary>
		/// Each of the three intro lines sends a clip name to SoundManager, sets the text, then
		/// calls the typewriter. SendMessage logs an error if nothing on that object receives
		/// PlaySound.
		/// </summary>
		void SoundDelay ()
		{
				GameObject.Find ("SoundManager").SendMessage ("PlaySound", "Hello");
				Instruction_text.text = "Hello, can you hear me Hello.";
				UITextTypeWriter.instance.delay ();
		}
		void SoundDelay2 ()
		{
				GameObject.Find ("SoundManager").SendMessage ("PlaySound", "Oh");
				Instruction_text.text = "Oh, what happened, where am I, whats going on.";
				UITextTypeWriter.instance.delay ();
		}
		void SoundDelay3 ()
		{
				GameObject.Find ("SoundManager").SendMessage ("PlaySound", "FindWeapon");
				Instruction_text.text = "There is no time, find a weapon quickly there is trouble coming your way";
				UITextTypeWriter.instance.delay ();
				// Arrives at 12 seconds and ends the intro by restoring movement and hiding skip.
				joystick.SetActive (true);
				runBtn.SetActive (true);
				skip.SetActive (false);
		}

		void ZombieSound ()
		{
				GameObject.Find ("SoundManager").SendMessage ("PlaySound", "zombiesound");
		}

		/// <summary>
		/// Throws the grenade.
		/// </summary>
		public void throwGrenade ()
		{
				ControlFreak2.CF2Input.GetButton ("Throw Grenade");
		}

		/// <summary>
		/// Cameras the TP s.
		/// </summary>
		public void CameraTPS ()
		{
				// The two buttons swap so only the button for the other camera mode is visible.
				TPS_BTN.SetActive (false);
				FPS_BTN.SetActive (true);
				// Relies on the MainCamera-tagged object carrying a CameraControl component.
				GameObject.FindWithTag ("MainCamera").GetComponent<CameraControl> ().thirdPersonActive = true;
		}

		/// <summary>
		/// Cameras the FP s.
		/// </summary>
		public void CameraFPS ()
		{
				TPS_BTN.SetActive (true);
				FPS_BTN.SetActive (false);
				GameObject.FindWithTag ("MainCamera").GetComponent<CameraControl> ().thirdPersonActive = false;
		}
	
		
		public void LevelClear ()
		{

				// UnlockLevel rises by one only while it is below 15 and not ahead of the level
				// just played. For example, UnlockLevel 3 after level 3 becomes 4, while replaying
				// level 1 with UnlockLevel 4 leaves it unchanged.
				if (PlayerPrefs.GetInt ("UnlockLevel") < 15 && PlayerPrefs.GetInt ("UnlockLevel") <= PlayerPrefs.GetInt ("level")) {
						PlayerPrefs.SetInt ("UnlockLevel", PlayerPrefs.GetInt ("UnlockLevel") + 1);
				}
				Instruction_text.text = string.Empty;
				LevelComplete.SetActive (true);
				gamplaySound.Stop ();
				GameObject.Find ("SoundManager").SendMessage ("PlaySound", "complete");
				// Level 0 always reports 5 kills, whatever zombiekill holds.
				if (PlayerPrefs.GetInt ("level") == 0) {
						TotalKill.text = 5.ToString ();
				} else {
						TotalKill.text = zombiekill.ToString ();
				}
				HeadShot.text = headshot.ToString ();
				credit.text = cash.ToString ();
				// Each call adds this level's cash again. zombiekillfun schedules it only when the
				// count equals the target exactly, which happens once per count.
				PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash") + cash);
				Adds.instance.ShowAdmobInterstitialAd ();
		}

		public void LevelFailedFun ()
		{
				gamplaySound.Stop ();
				GameObject.Find ("SoundManager").SendMessage ("PlaySound", "failed");
				Instruction_text.text = string.Empty;
				LevelFailed.SetActive (true);
				Adds.instance.ShowAdmobInterstitialAd ();
				// activeSelf reports the panel's own flag, so right after SetActive(true) this
				// check passes and the game pauses after the ad request.
				if (LevelFailed.activeSelf) {
						Time.timeScale = 0;
				}
		}

		/// <summary>
		/// Same failure path as LevelFailedFun, except the failed sound plays only when "Music" is
		/// 0 and no interstitial is requested.
		/// </summary>
		void failddelay ()
		{
				gamplaySound.Stop ();
				if (PlayerPrefs.GetInt ("Music") == 0) {
						GameObject.Find ("SoundManager").SendMessage ("PlaySound", "failed");
				}
				Instruction_text.text = string.Empty;
				LevelFailed.SetActive (true);

				if (LevelFailed.activeSelf) {
						Time.timeScale = 0;
				}
		}
		/// <summary>
		/// Freezes physics, Invoke timers and other scaled time until something sets timeScale back
		/// to 1.
		/// </summary>
		void Timescale0 ()
		{
				Time.timeScale = 0;
		}

		/// <summary>
		/// Invoked when player died because of zombie attack or gun.
		/// </summary>
		public void reviviebuttonclick ()
		{
				// Stores the "rewardcheck" flag first, then asks Adds to show the rewarded video.
				PlayerPrefs.SetInt ("rewardcheck", 1);
				Adds.instance.ShowRewardBasedVideo ();

		}

		public void reviveReward ()
		{
				Debug.Log ("calling revive video");
				// Undoes the pause set by the failure path, so scaled timers and movement resume.
				Time.timeScale = 1;
				// Both the on-screen value and FPSPlayer.hitPoints are set to 100, keeping the
				// display and the real health in step.
				GameObject.Find ("Health Text").GetComponent<HealthText> ().healthGui = 100;
				GameObject.FindWithTag ("Player").GetComponent<FPSPlayer> ().hitPoints = 100;
				LevelFailed.SetActive (false);
				// Resumes whatever clip was last assigned, or keeps it stopped when the music pref
				// is not 0.
				if (PlayerPrefs.GetInt ("Music") == 0) {
						gamplaySound.Play ();
				} else {
						gamplaySound.Stop ();
				}
		}
		/// <summary>
		/// Called when player successfully kill me.
		/// </summary>
		public void Headshotcount ()
		{
				// Only counted here. LevelClear copies it into the HeadShot text.
				headshot++;
		}

		public void zombiekillfun ()
		{
				Debug.Log ("Kill Fin Called");
				// Incremented first, so every check below sees the count including this kill.
				zombiekill++;
				if (PlayerPrefs.GetInt ("level") != 0) {
						// Uses equality, so the 1.5-second delayed clear is scheduled once, when
						// the count reaches the total. Level 0 never ends this way.
						if (zombiekill == spawneron.instance.TotalKillingZombie) {
								Invoke ("LevelClear", 1.5f);
						}
				}
				// The level 0 tutorial step needs two picked objects and exactly two kills. It
				// then announces the wave and enables the first two NPCSpawner children.
				if (PlayerPrefs.GetInt ("level") == 0 && pickedObject_Count == 2 && zombiekill == 2) {
						Instruction_text.text = "Now Kill the Zombies";
						GameObject.Find ("SoundManager").SendMessage ("PlaySound", "comming");
						UITextTypeWriter.instance.delay ();
						GameObject.Find ("NPC Spawner").transform.GetChild (0).GetComponent<NPCSpawner> ().enabled = true;
						GameObject.Find ("NPC Spawner").transform.GetChild (1).GetComponent<NPCSpawner> ().enabled = true;
				}
				// The seventh kill in level 0 shows the pistol pickup, switches to quiet
				// background music at 0.2 volume and queues two dialogue lines at 2 and 3.5
				// seconds.
				if (PlayerPrefs.GetInt ("level") == 0 && zombiekill == 7) {
						GameObject.Find ("Pickup_M1911(pick)").transform.GetChild (0).gameObject.SetActive (true);
						GameObject.Find ("Pickup_M1911(pick)").transform.GetChild (2).gameObject.SetActive (true);
						gamplaySound.clip = BGMusic;
						gamplaySound.Play ();
						gamplaySound.volume = 0.2f;
						Invoke ("delaylevel1Comming", 2);
						Invoke ("delayPistal_level1", 3.5f);
				}
				// Level 0 ends by loading the next level instead of LevelClear. IsInvoking stops
				// repeated kills from stacking several loads.
				if (PlayerPrefs.GetInt ("level") == 0 && pickedObject_Count == 3 && !IsInvoking ("DelayFirstLevel")) {
						Invoke ("DelayFirstLevel", 2f);
				}
				// On level index 1, the 15th kill prompts the boss and sets isBossZombie 2 seconds
				// later.
				if (PlayerPrefs.GetInt ("level") == 1 && zombiekill == 15) {
						Invoke ("BossCommingDelay", 2);
						Instruction_text.text = "Kill the Boss Zombie to Complete the mission.";
						UITextTypeWriter.instance.delay ();
				}
				// From here the checks form an else-if chain, so at most one of these branches
				// runs per kill.
				if (PlayerPrefs.GetInt ("level") == 2 && zombiekill == 5) {
						Instruction_text.text = "Objective: Now save the Nurses from zombies";
						UITextTypeWriter.instance.delay ();
						gamplaySound.clip = BGMusic;
						gamplaySound.Play ();
						gamplaySound.volume = 0.1f;
				} else if (PlayerPrefs.GetInt ("level") == 6 && zombiekill == 10) {
						Instruction_text.text = "Objective: Now Find the Lift and go to Upper floor and pick up the grenade to kill the whole wave.";
						UITextTypeWriter.instance.delay ();
				} else if (PlayerPrefs.GetInt ("level") == 3 && zombiekill == 3) {
						Instruction_text.text = "Objective: Now find the Lift.Using Lift go on upper floor and save Nurses.";
						UITextTypeWriter.instance.delay ();
						gamplaySound.clip = BGMusic;
						gamplaySound.Play ();
						gamplaySound.volume = 0.1f;
				} else if (PlayerPrefs.GetInt ("level") == 4 && zombiekill == 3) {
						gamplaySound.clip = BGMusic;
						gamplaySound.Play ();
						gamplaySound.volume = 0.1f;
				} else if (PlayerPrefs.GetInt ("level") == 14 && zombiekill == 30) {
						GameObject.Find ("Big_Door_close").GetComponent<BoxCollider> ().enabled = true;
						GameObject.Find ("Helper_Aa_4 (1)").GetComponent<MeshRenderer> ().enabled = false;
				}
		}

		void DelayFirstLevel ()
		{
				
				// Moves the saved level from 0 to 1. UnlockLevel then grows by one only if it
				// trails the new level, so 0 becomes 1 and 1 stays 1.
				PlayerPrefs.SetInt ("level", PlayerPrefs.GetInt ("level") + 1);
				if (PlayerPrefs.GetInt ("UnlockLevel") < PlayerPrefs.GetInt ("level")) {
						PlayerPrefs.SetInt ("UnlockLevel", PlayerPrefs.GetInt ("UnlockLevel") + 1);
				}
				// Reloads by scene name, so the next Start that reads "level" gets the new value.
				SceneManager.LoadScene ("SCI-FI-LIghts-Bake");
		}

		void delaylevel1Comming ()
		{
				Instruction_text.text = "WHAT are coming?";
				UITextTypeWriter.instance.delay ();
				GameObject.Find ("SoundManager").SendMessage ("PlaySound", "whoComming");
		}

		void delayPistal_level1 ()
		{
				Instruction_text.text = "There should be a better weapon near you find it";
				UITextTypeWriter.instance.delay ();
				GameObject.Find ("SoundManager").SendMessage ("PlaySound", "FineWeapon");
		}

		public void Okbtn ()
		{
				// index is always 0 here. Levels 2, 4, 6, 8, 10 and 13 also hide panel 1, and
				// level 3 also hides panel 17.
				_userHelpPanel [index].SetActive (false);
				if (PlayerPrefs.GetInt ("level") == 2 || PlayerPrefs.GetInt ("level") == 4 || PlayerPrefs.GetInt ("level") == 6
				    || PlayerPrefs.GetInt ("level") == 8 || PlayerPrefs.GetInt ("level") == 10 || PlayerPrefs.GetInt ("level") == 13) {
						_userHelpPanel [index + 1].SetActive (false);
				}
				if (PlayerPrefs.GetInt ("level") == 3) {
						_userHelpPanel [17].SetActive (false);
				}
				
				// Resumes scaled time however the panels were reached.
				Time.timeScale = 1;
		}

		void BossCommingDelay ()
		{
				isBossZombie = true;

		}

		void AutometicallyDoorOPenDelay ()
		{
				// Only acts on level index 1, where level2_6 schedules it two seconds after the
				// last dialogue line. It also starts the WarBG track when music is on.
				if (PlayerPrefs.GetInt ("level") == 1) {
						GameObject.Find ("Big_Door_close (9)").GetComponent<Animator> ().SetInteger ("updoor", 1);
						GameObject.Find ("Big_Door_close (9)").GetComponent<AudioSource> ().Play ();
						if (PlayerPrefs.GetInt ("Music") == 0) {
								gamplaySound.clip = WarBG;
								gamplaySound.Play ();
						}
				}
		}

		public void SkipCommunicationBtn ()
		{
				if (PlayerPrefs.GetInt ("level") == 0) {
						Instruction_text.text = string.Empty;
						// CancelInvoke with no argument drops every pending Invoke on this
						// component, including the rest of the dialogue and the zombie sound.
						CancelInvoke ();
						joystick.SetActive (true);
						runBtn.SetActive (true);
						Invoke ("TextClearDelay", 2.5f);
						skip.SetActive (false);
				} else if (PlayerPrefs.GetInt ("level") == 1) {
						// Opens door (9) directly, because CancelInvoke below also removes the
						// scheduled AutometicallyDoorOPenDelay. This path does not switch the
						// music to WarBG.
						GameObject.Find ("Big_Door_close (9)").GetComponent<Animator> ().SetInteger ("updoor", 1);
						GameObject.Find ("Big_Door_close (9)").GetComponent<AudioSource> ().Play ();
						CancelInvoke ();
						// Halts the typewriter's PlayText coroutine so the line that was cut off
						// stops typing.
						UITextTypeWriter.instance.StopCoroutine ("PlayText");
						Invoke ("TextClearDelay", 2.5f);
						skip.SetActive (false);
						joystick.SetActive (true);
						runBtn.SetActive (true);
				}
		}

		/// <summary>
		/// Runs 2.5 seconds after a skip and replaces the cut-off dialogue with a short objective
		/// for level 0 or 1. Other levels keep their text.
		/// </summary>
		void TextClearDelay ()
		{
				if (PlayerPrefs.GetInt ("level") == 0) {
						Instruction_text.text = "Find Sci-fi Hammer.";
				} else if (PlayerPrefs.GetInt ("level") == 1) {
						Instruction_text.text = "Go and Kill the Wave of Zombies.";
				}
		}

		/// <summary>
		/// First of six level index 1 dialogue lines, timed from Start. Each pairs a text line with
		/// a SoundManager clip name.
		/// </summary>
		void level2_1 ()
		{
				Instruction_text.text = "I am glad you are still alive Agent.";
				UITextTypeWriter.instance.delay ();
				GameObject.Find ("SoundManager").SendMessage ("PlaySound", "Glad");
		}
		void level2_2 ()
		{
				Instruction_text.text = "Yeah right, How do I get out of this place.";
				UITextTypeWriter.instance.delay ();
				GameObject.Find ("SoundManager").SendMessage ("PlaySound", "Right");
		}
		void level2_3 ()
		{
				Instruction_text.text = "You are our only asset left alive in the facility, you need to extract the hard drive from the main frame, I can guide you for the extraction.";
				UITextTypeWriter.instance.delay ();
				GameObject.Find ("SoundManager").SendMessage ("PlaySound", "Survived");
		}
		void level2_4 ()
		{
				Instruction_text.text = "I don’t care about your hard drive, Im getting out.";
				UITextTypeWriter.instance.delay ();
				GameObject.Find ("SoundManager").SendMessage ("PlaySound", "Care");
		}

		void level2_5 ()
		{
				Instruction_text.text = "The only way out is to get the hard drive, there are zombies headed your way I think they will convince you to do what I am saying.";
				UITextTypeWriter.instance.delay ();
				GameObject.Find ("SoundManager").SendMessage ("PlaySound", "Hardrive");
		}

		void level2_6 ()
		{
				Instruction_text.text = "I said I dont care..I didn’t sign up for this";
				UITextTypeWriter.instance.delay ();
				GameObject.Find ("SoundManager").SendMessage ("PlaySound", "Said");
				// The final line hands control back to the player, schedules the door opening 2
				// seconds later and hides skip.
				joystick.SetActive (true);
				runBtn.SetActive (true);
				Invoke ("AutometicallyDoorOPenDelay", 2f);
				skip.SetActive (false);

		}

		void Update ()
		{
						
		}
}
