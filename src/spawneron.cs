/*
 * A trigger volume that drives per-level wave progression when the player walks into it. On entry
 * it activates a linked object, may retire itself and switches gameplay music. Then, by the saved
 * PlayerPrefs level and Game_Manager's kill count at that moment, it enables NPCSpawner components
 * on numbered children of the scene object named "NPC Spawner". It also sets Game_Manager flags,
 * toggles door parts and updates the typed objective text through UITextTypeWriter. Nothing is
 * polled: each check runs once per entry, so a threshold only takes effect if the count matches
 * when the player crosses the trigger.
 */
using UnityEngine;

public class spawneron : MonoBehaviour
{

    /// <summary>
    /// Activated on every player entry, whatever the level or kill count.
    /// </summary>
    public GameObject spawnerOn;
    [Tooltip("Total number of Zombies For Complete Level .")]
    public int TotalKillingZombie;

    /// <summary>
    /// Assigned in Start, so it is null before then. When several objects carry this component, it
    /// refers to whichever ran Start last.
    /// </summary>
    public static spawneron instance;
    [HideInInspector]
    public bool isDestination;
    void Start()
    {
        instance = this;
    }

    void OnTriggerEnter(Collider other)
    {
        // Colliders with any other tag are ignored, skipping the music and spawner steps alike.
        if (other.transform.tag == "Player")
        {
            spawnerOn.SetActive(true);

            // Outside level 0 the trigger object deactivates itself, so it cannot fire again
            // unless it is re-enabled. On level 0 it stays live and repeats on every entry.
            // Deactivating does not stop this call, and all the steps below still run.
            if (PlayerPrefs.GetInt("level") != 0)
            {
                this.gameObject.SetActive(false);
            }


            // With the Music pref at 0, gameplay audio restarts on the WarBG clip. The first
            // AudioSource found on the Game_Manager object is then set to volume 0.5.
            if (PlayerPrefs.GetInt("Music") == 0)
            {

                Game_Manager.instance.gamplaySound.clip = Game_Manager.instance.WarBG;
                Game_Manager.instance.gamplaySound.Play();
                Game_Manager.instance.GetComponent<AudioSource>().volume = 0.5f;
            }

            // Each branch re-reads the level pref, and levels outside 2 to 14, for example 0 or 1,
            // enable no spawners here. Children are addressed by index, so the "NPC Spawner"
            // hierarchy must keep its order and have enough children, or GetChild fails.
            if (PlayerPrefs.GetInt("level") == 2)
            {
                // Level 2 uses >=, so any count of 5 or more enables children 2 and 3. Entering at
                // 4 kills enables nothing.
                if (Game_Manager.instance.zombiekill >= 5)
                {
                    GameObject spwner = GameObject.Find("NPC Spawner");
                    spwner.transform.GetChild(2).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(3).GetComponent<NPCSpawner>().enabled = true;
                }

            }
            else if (PlayerPrefs.GetInt("level") == 3)
            {
                // Level 3 likewise accepts 3 or more kills and enables children 3 through 7
                // together.
                if (Game_Manager.instance.zombiekill >= 3)
                {
                    GameObject spwner = GameObject.Find("NPC Spawner");
                    spwner.transform.GetChild(3).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(4).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(5).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(6).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(7).GetComponent<NPCSpawner>().enabled = true;
                }

            }
            else if (PlayerPrefs.GetInt("level") == 4)
            {

                // Level 4 checks exact counts. Entering at 3 enables children 3 to 5 and retypes
                // the objective, at 8 it enables children 6 and 7, and at 12 children 8 and 9. A
                // count such as 5 matches none.
                if (Game_Manager.instance.zombiekill == 3)
                {
                    GameObject spwner = GameObject.Find("NPC Spawner");
                    spwner.transform.GetChild(3).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(4).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(5).GetComponent<NPCSpawner>().enabled = true;
                    // create instruction text change
                    Game_Manager.instance.Instruction_text.text = "Objective: Go to Outside the Room Using Door and kill the Zombies";
                    // delay() snapshots the text now on the typewriter's own Text and types it
                    // afresh, so it must come after the new string is assigned.
                    UITextTypeWriter.instance.delay();

                }
                else if (Game_Manager.instance.zombiekill == 8)
                {
                    GameObject spwner = GameObject.Find("NPC Spawner");
                    spwner.transform.GetChild(6).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(7).GetComponent<NPCSpawner>().enabled = true;
                    // No delay() call follows this assignment, so the typewriter is not restarted
                    // for it.
                    Game_Manager.instance.Instruction_text.text = "Objective: Go to Outside the Room Using Door and kill the Zombies";
                }
                else if (Game_Manager.instance.zombiekill == 12)
                {
                    GameObject spwner = GameObject.Find("NPC Spawner");
                    spwner.transform.GetChild(8).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(9).GetComponent<NPCSpawner>().enabled = true;

                }



            }
            else if (PlayerPrefs.GetInt("level") == 5)
            {

                // Level 5: exactly 3 kills enables children 3 and 4, and exactly 7 enables
                // children 5 through 9.
                if (Game_Manager.instance.zombiekill == 3)
                {
                    GameObject spwner = GameObject.Find("NPC Spawner");
                    spwner.transform.GetChild(3).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(4).GetComponent<NPCSpawner>().enabled = true;

                }
                else if (Game_Manager.instance.zombiekill == 7)
                {
                    GameObject spwner = GameObject.Find("NPC Spawner");
                    spwner.transform.GetChild(5).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(6).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(7).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(8).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(9).GetComponent<NPCSpawner>().enabled = true;

                }



            }
            else if (PlayerPrefs.GetInt("level") == 6)
            {

                // Level 6 has a single step: exactly 10 kills enables children 3 through 7.
                if (Game_Manager.instance.zombiekill == 10)
                {
                    GameObject spwner = GameObject.Find("NPC Spawner");
                    spwner.transform.GetChild(3).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(4).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(5).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(6).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(7).GetComponent<NPCSpawner>().enabled = true;

                }

            }
            else if (PlayerPrefs.GetInt("level") == 7)
            {

                // Level 7: exactly 6 kills enables children 2 through 5.
                if (Game_Manager.instance.zombiekill == 6)
                {
                    GameObject spwner = GameObject.Find("NPC Spawner");
                    spwner.transform.GetChild(2).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(3).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(4).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(5).GetComponent<NPCSpawner>().enabled = true;

                }

            }
            else if (PlayerPrefs.GetInt("level") == 8)
            {

                // Level 8 at exactly 5 kills sets the walking and zombie-to-civilian flags on
                // Game_Manager. It also retypes the new objective and enables the spawners on
                // children 2 through 7.
                if (Game_Manager.instance.zombiekill == 5)
                {
                    GameObject spwner = GameObject.Find("NPC Spawner");
                    Game_Manager.instance.IsWalking = true;
                    Game_Manager.instance.ZombieMovetoCivilian = true;
                    Game_Manager.instance.Instruction_text.text = "Objective: Now take them with you and reach at destination!";
                    UITextTypeWriter.instance.delay();
                    spwner.transform.GetChild(2).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(3).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(4).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(5).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(6).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(7).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(6).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(7).GetComponent<NPCSpawner>().enabled = true;

                }
            }
            else if (PlayerPrefs.GetInt("level") == 9)
            {

                // Level 9 stages two waves: exactly 10 kills enables child 2, and exactly 16
                // enables children 3 to 5.
                if (Game_Manager.instance.zombiekill == 10)
                {
                    GameObject spwner = GameObject.Find("NPC Spawner");
                    spwner.transform.GetChild(2).GetComponent<NPCSpawner>().enabled = true;

                }
                else if (Game_Manager.instance.zombiekill == 16)
                {
                    GameObject spwner = GameObject.Find("NPC Spawner");
                    spwner.transform.GetChild(3).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(4).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(5).GetComponent<NPCSpawner>().enabled = true;
                }

            }

            else if (PlayerPrefs.GetInt("level") == 10)
            {
                // A trigger object named exactly "ZOmbieDirectionChanger" only raises
                // ZombieDirectionChanged. Because the chain is else-if, it skips every kill-count
                // step.
                if (this.gameObject.name == "ZOmbieDirectionChanger")
                {
                    Game_Manager.instance.ZombieDirectionChanged = true;
                }
                else if (Game_Manager.instance.zombiekill >= 2 && Game_Manager.instance.level11_OK == false)
                {
                    // The first non-changer entry with 2 or more kills enables the door's
                    // BoxCollider and sets level11_OK, so this branch cannot repeat. Because 4 and
                    // 35 both satisfy >= 2, the later branches run only on an entry after the flag
                    // is set. Entering at 4 kills with the flag still false only enables the door
                    // collider.
                    GameObject.Find("Big_Door_close (5)").GetComponent<BoxCollider>().enabled = true;
                    Game_Manager.instance.level11_OK = true;
                }
                else if (Game_Manager.instance.zombiekill == 4)
                {
                    // Four kills with level11_OK already true starts the escort step. It sets both
                    // Game_Manager movement flags, retypes the follow objective and enables
                    // spawners 2 to 5.
                    GameObject spwner = GameObject.Find("NPC Spawner");
                    Game_Manager.instance.ZombieMovetoCivilian = true;
                    Game_Manager.instance.IsWalking = true;
                    Game_Manager.instance.Instruction_text.text = "Objective: Follow me, I’ll save you";
                    UITextTypeWriter.instance.delay();
                    spwner.transform.GetChild(2).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(3).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(4).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(5).GetComponent<NPCSpawner>().enabled = true;

                }
                else if (Game_Manager.instance.zombiekill == 35)
                {
                    // Exactly 35 kills on a later entry ends the level through
                    // Game_Manager.LevelClear.
                    Game_Manager.instance.LevelClear();
                }

            }
            else if (PlayerPrefs.GetInt("level") == 11)
            {

                // Level 11: exactly 15 kills enables children 2 and 3, and exactly 30 enables
                // children 4 and 5.
                if (Game_Manager.instance.zombiekill == 15)
                {
                    GameObject spwner = GameObject.Find("NPC Spawner");
                    spwner.transform.GetChild(2).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(3).GetComponent<NPCSpawner>().enabled = true;

                }
                else if (Game_Manager.instance.zombiekill == 30)
                {
                    GameObject spwner = GameObject.Find("NPC Spawner");
                    spwner.transform.GetChild(4).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(5).GetComponent<NPCSpawner>().enabled = true;

                }

            }
            else if (PlayerPrefs.GetInt("level") == 12)
            {

                // Level 12: exactly 15 kills sets IsWalking and enables children 2 to 5, and
                // exactly 45 enables children 6 and 7.
                if (Game_Manager.instance.zombiekill == 15)
                {
                    GameObject spwner = GameObject.Find("NPC Spawner");
                    Game_Manager.instance.IsWalking = true;
                    spwner.transform.GetChild(2).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(3).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(4).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(5).GetComponent<NPCSpawner>().enabled = true;

                }
                else if (Game_Manager.instance.zombiekill == 45)
                {
                    GameObject spwner = GameObject.Find("NPC Spawner");
                    spwner.transform.GetChild(6).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(7).GetComponent<NPCSpawner>().enabled = true;

                }

            }


            else if (PlayerPrefs.GetInt("level") == 13)
            {
                // Level 13 repeats level 10's order with its own level14_OK flag. The direction
                // changer short-circuits, and the first qualifying entry enables the door collider
                // once. The 4-kill branch runs only after that flag is set.
                if (this.gameObject.name == "ZOmbieDirectionChanger")
                {
                    Game_Manager.instance.ZombieDirectionChanged = true;
                }
                else if (Game_Manager.instance.zombiekill >= 2 && Game_Manager.instance.level14_OK == false)
                {
                    GameObject.Find("Big_Door_close (5)").GetComponent<BoxCollider>().enabled = true;
                    Game_Manager.instance.level14_OK = true;
                }

                else if (Game_Manager.instance.zombiekill == 4)
                {
                    GameObject spwner = GameObject.Find("NPC Spawner");
                    Game_Manager.instance.ZombieMovetoCivilian = true;
                    Game_Manager.instance.IsWalking = true;
                    // The door's collider is disabled again, the helper object's renderer is
                    // shown, and the door's Animator integer updoor is set to 2. GameObject.Find
                    // returns null for an inactive or renamed object, and these lines would then
                    // fail.
                    GameObject.Find("Big_Door_close (5)").GetComponent<BoxCollider>().enabled = false;
                    GameObject.Find("Helper_Ab_7 (2)").GetComponent<MeshRenderer>().enabled = true;
                    GameObject.Find("Big_Door_close (5)").GetComponent<Animator>().SetInteger("updoor", 2);
                    Game_Manager.instance.Instruction_text.text = "Objective: Follow me, I’ll save you";
                    UITextTypeWriter.instance.delay();
                    spwner.transform.GetChild(2).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(3).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(4).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(5).GetComponent<NPCSpawner>().enabled = true;

                }

            }

            else if (PlayerPrefs.GetInt("level") == 14)
            {
                // Level 14 stages three waves at exactly 10, 25 and 35 kills: children 2 to 4,
                // then 5 and 6, then 7 to 9.
                if (Game_Manager.instance.zombiekill == 10)
                {
                    GameObject spwner = GameObject.Find("NPC Spawner");
                    spwner.transform.GetChild(2).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(3).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(4).GetComponent<NPCSpawner>().enabled = true;
                }
                else if (Game_Manager.instance.zombiekill == 25)
                {
                    GameObject spwner = GameObject.Find("NPC Spawner");
                    spwner.transform.GetChild(5).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(6).GetComponent<NPCSpawner>().enabled = true;
                }
                else if (Game_Manager.instance.zombiekill == 35)
                {
                    GameObject spwner = GameObject.Find("NPC Spawner");
                    spwner.transform.GetChild(7).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(8).GetComponent<NPCSpawner>().enabled = true;
                    spwner.transform.GetChild(9).GetComponent<NPCSpawner>().enabled = true;
                }
            }
        }


    }

    // Update is called once per frame
    void Update()
    {

    }
}
