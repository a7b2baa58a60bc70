/*
 * Runs one level of the game: Start reads the saved level number and skin, moves the player to
 * that level's spawn point, turns on that level's objects, text and animal info, and sets up the
 * windows. Update then counts the timer down after Ok is pressed, shows the current kill counters
 * for the level, and checks that level's win target. Reaching the target starts Wait_Success,
 * which adds to the saved total score and shows the success window. A timeout or PlayerDead turns
 * off the player's components and starts wait_fail. The pause, resume and success coroutines move
 * Time.timeScale between 1, 0.5 and 0, and each later step relies on the value the one before it
 * left.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GameControll : MonoBehaviour
{

    /// <summary>
    /// Start gives this object's SkinnedMeshRenderer the material from TigerMaterial at the saved
    /// "PlayerIndex" position, so this array needs an entry for every skin index that can be saved.
    /// </summary>
    public GameObject Tiger;
    public Material[] TigerMaterial;
   
    /// <summary>
    /// Counter labels. Update writes to a label only in the branch for its level, so a label
    /// belongs to its level through that branch and not through the number in its name; for
    /// example, WolfLevel6T and DachLevel6T are written in level 10.
    /// </summary>
    public Text HenLevel1T;
    public Text HumanLevel2T;
    public Text FoxLevel3T;
    public Text HorseLevel4T;
    public Text CowLevel5T;
    public Text HumanLevel6T;
    public Text GoatLevel7T;
    public Text HorseLevel8T;
    public Text GoatLevel8T;
    public Text GermanLevel9T;
    public Text HenLevel9T;
    public Text WolfLevel6T;
    public Text DachLevel6T;
    public Text PigLevel7;
    public Text SheepLevel7;
    public Text CowLevel8T;
    public Text GoatsLevel8T;
    public Text HumanLevel9T;
    public Text HorseLevel10T;
    public Text GoatsLevel10T;
    public Text SheepLevel11T;
    public Text FoxLevel11T;
    public Text HorseLevel12T;
    public Text HumanLevel13T;
    public Text Germanlevel14T;
    public Text WolfLevel14T;
    public Text DachLevel19T;
    public Text PigLevel20T;
    public Text FoxLevel20T;
    public Text PoliceLevel21T;
    public Text PoliceLevel22T;
    public Text MonsterLevel23T;
    public Text MonsterLevel24T;
    public Text MonsterLevel25T;
    public Text Timetxt;
    bool completed;

    /// <summary>
    /// Per-level info objects that Start turns on. Levels do not map one-to-one: levels 8–12, 14,
    /// 15, 18 and 20 each turn on two entries, and level 25 uses index 33, so the array needs 34
    /// entries.
    /// </summary>
    public GameObject[] AnimalInfo;
    /// <summary>
    /// LevelToOpen, LeveltextStatment and Player_Position are all indexed by level number minus one
    /// in LevelInit, so each needs at least 25 entries in level order.
    /// </summary>
    public GameObject[] LevelToOpen;
    public GameObject[] LeveltextStatment;
    public GameObject Player_On;
    public GameObject[] Player_Position;

    
    public Canvas StartCanvas;
    public Canvas SuccessWind;
    /// <summary>
    /// Copy of the saved "TotalScore" that Update reloads every frame. Wait_Success adds its bonus
    /// to this copy.
    /// </summary>
    private int ScoreLevel;
    public Text LevelScore;
    public Canvas FailWind;
    public Text FailScore;
    public Canvas PauseWind;

    /// <summary>
    /// Kill counters compared against each level's target in Update. This class only reads them.
    /// </summary>
    public int Fox_Count;
    public int Cow_Count;
    public int Sheep_Count;
    public int Hen_Count;
    public int Dachshund_Count;
    public int Bull_Count;
    public int Horse_Count;
    public int GermanShepherd;
    public int Wolf_Count;
    public int Human_Count;
    public int Goat_Count;
    public int Pig_Count;
    public int Hlevel12;
    public int Police_count;
    public int Monster_count ;

    public GameObject PanelPause;
    public GameObject PanelSuccess;
    public GameObject PanelFail;

    public GameObject QuestCanvas;
    /// <summary>
    /// Chooses which quest panel animation Update plays every frame: true plays "Left" and false
    /// plays "Right". Winning, failing and timing out all set it to false.
    /// </summary>
    public bool playanim;

    /// <summary>
    /// While true, Update disables the player's components every frame and starts wait_fail again.
    /// </summary>
    public bool PlayerDead;
    public GameObject Cfpp;
    public Material[] skybox;
    public bool RunAdd;
    /// <summary>
    /// Set by Ok and cleared by Wait_Success. The countdown only advances while it is true, because
    /// the decrement lives inside convertToHHMMSS.
    /// </summary>
    public bool starttime;

    public GameObject Di;

    public AudioClip sound_touch;
    
    AudioSource audio;
    AudioClip defaultClip;

    /// <summary>
    /// Level number from PlayerPrefs "CurrentLevel". If the key is missing it is 0, and then no
    /// level branch in Start or Update matches.
    /// </summary>
    public int indexLevel;
    /// <summary>
    /// Latch that lets each level's win branch start Wait_Success only once, because Update keeps
    /// running after the target is met.
    /// </summary>
    private int levelWon;

    /// <summary>
    /// Seconds left on the countdown. It starts at 300, and level 16 lowers it to 122.
    /// </summary>
    float interval = 300;
    private float sec;

   
    // Use this for initialization
    void Start()
    {
        allAds.chartboostAdsInter();

        // Time.timeScale is global and survives scene loads, so it is reset here after a Restart
        // or load that happened while time was paused or slowed.
        Time.timeScale = 1;
        audio = GetComponent<AudioSource>();
        audio.volume = 1;
        // Kept so waitSeconds can switch the source back to its original clip.
        defaultClip = audio.clip;

        StartCanvas = StartCanvas.GetComponent<Canvas>();
        SuccessWind = SuccessWind.GetComponent<Canvas>();
        // All three windows start disabled. PauseButton refuses to open while any of them, or the
        // start canvas, is enabled.
        SuccessWind.enabled = false;

        FailWind = FailWind.GetComponent<Canvas>();
        FailWind.enabled = false;

        PauseWind = PauseWind.GetComponent<Canvas>();
        PauseWind.enabled = false;
    
        // Hides the start canvas for 3 seconds and then shows it. Ok hides it again and starts the
        // timer.
        StartCoroutine(wait_strt());

        // Turns off every level object first, so only the entries that LevelInit and the branches
        // below enable stay active.
        for (int i = 0; i < LevelToOpen.Length; i++)
        {
            LevelToOpen[i].SetActive(false);
        }

        for (int i = 0; i < LeveltextStatment.Length; i++)
        {
            LeveltextStatment[i].SetActive(false);
        }

       

        for (int i = 0; i < AnimalInfo.Length; i++)
        {
            AnimalInfo[i].SetActive(false);
        }

       indexLevel =PlayerPrefs.GetInt("CurrentLevel");

         // For each level from 1 to 25, LevelInit runs and then the matching AnimalInfo entries
         // are enabled; any other value leaves every level object off.
         if (indexLevel == 1)
        {
          LevelInit(indexLevel);  
          AnimalInfo[0].SetActive(true);
        }
        else if (indexLevel == 2)
        {
          LevelInit(indexLevel);
		AnimalInfo[1].SetActive(true);
        }
        else if (indexLevel == 3)
        {
          LevelInit(indexLevel);
		AnimalInfo[2].SetActive(true);
        }
        else if (indexLevel == 4)
        {
          LevelInit(indexLevel);
          AnimalInfo[3].SetActive(true);
        }
        else if (indexLevel == 5)
        {
          LevelInit(indexLevel);
		AnimalInfo[4].SetActive(true);
        }
        else if (indexLevel == 6)
        {
          LevelInit(indexLevel);
          AnimalInfo[5].SetActive(true);
        
        }
        else if (indexLevel == 7)
        {
          LevelInit(indexLevel);
          AnimalInfo[6].SetActive(true);
        }
        else if (indexLevel == 8)
        {
          LevelInit(indexLevel);
            AnimalInfo[7].SetActive(true);
            AnimalInfo[8].SetActive(true);
        }
        else if (indexLevel == 9)
        {
          LevelInit(indexLevel);
            AnimalInfo[9].SetActive(true);
            AnimalInfo[10].SetActive(true);
        }
        else if (indexLevel == 10)
        {
          LevelInit(indexLevel);
           AnimalInfo[11].SetActive(true);
           AnimalInfo[12].SetActive(true);
        }
        else if (indexLevel == 11)
        {
          LevelInit(indexLevel);
            AnimalInfo[13].SetActive(true);
            AnimalInfo[14].SetActive(true);
        }
        else if (indexLevel == 12)
        {
          LevelInit(indexLevel);
            AnimalInfo[15].SetActive(true);
            AnimalInfo[16].SetActive(true);
        }

        else if (indexLevel == 13)
        {
          LevelInit(indexLevel);
            AnimalInfo[17].SetActive(true);
          
        }
        else if (indexLevel == 14)
        {
          LevelInit(indexLevel);
            AnimalInfo[18].SetActive(true);
            AnimalInfo[19].SetActive(true);
          
        }
        else if (indexLevel == 15)
        {
          LevelInit(indexLevel);
            AnimalInfo[20].SetActive(true);
            AnimalInfo[21].SetActive(true);
        }
        else if (indexLevel == 16)
        {
          LevelInit(indexLevel);
            // Level 16 is the only level that shortens the countdown, to 122 seconds instead of
            // 300.
            interval = 122;
            AnimalInfo[22].SetActive(true);
        }
        else if (indexLevel == 17)
        {
          LevelInit(indexLevel);
            AnimalInfo[23].SetActive(true);
        }
        else if (indexLevel == 18)
        {
          LevelInit(indexLevel);
            AnimalInfo[24].SetActive(true);
            AnimalInfo[25].SetActive(true);
        }
        else if (indexLevel == 19)
        {
          LevelInit(indexLevel);
            AnimalInfo[26].SetActive(true);
        }
        else if (indexLevel == 20)
        {
          LevelInit(indexLevel);
            AnimalInfo[27].SetActive(true);
            AnimalInfo[28].SetActive(true);
        }
        else if (indexLevel == 21)
        {
          LevelInit(indexLevel);
            AnimalInfo[29].SetActive(true);
        }
        else if (indexLevel == 22)
        {
          LevelInit(indexLevel);
            AnimalInfo[30].SetActive(true);
        }
        else if (indexLevel == 23)
        {
          LevelInit(indexLevel);
            AnimalInfo[31].SetActive(true);
        }
        else if (indexLevel == 24)
        {
          LevelInit(indexLevel);
            AnimalInfo[32].SetActive(true);
        }
        else if (indexLevel == 25)
        {
          LevelInit(indexLevel);
            AnimalInfo[33].SetActive(true);
        }

        // A missing "PlayerIndex" key reads as 0, which selects the first material.
        int TigerSkin = PlayerPrefs.GetInt("PlayerIndex");
        print("Player Index: " + TigerSkin);
        Tiger.GetComponent<SkinnedMeshRenderer>().material = TigerMaterial[TigerSkin];

        // Cfpp stays off until Ok, and the label shows zero time until the countdown starts.
        Timetxt.text = "00:00";
        Cfpp.SetActive(false);

    }



    /// <summary>
    /// Converts the 1-based level number to 0-based indices. For level 3 it uses element 2 of
    /// Player_Position, LevelToOpen and LeveltextStatment, and moves Player_On to that spawn point.
    /// </summary>
    void LevelInit(int index)
    {
        Player_On.transform.position = Player_Position[index - 1].transform.position;
        LevelToOpen[index - 1].SetActive(true);
        LeveltextStatment[index - 1].SetActive(true);
        
    }

    void Play_ButtonClickSound()
    {
        AudioSource.PlayClipAtPoint(sound_touch, transform.position);
    }
    /// <summary>
    /// Waits 0.1 s and then restarts the original clip on a loop.
    /// </summary>
    IEnumerator waitSeconds()
    {
        yield return new WaitForSeconds(0.1f);
        audio.clip = defaultClip;
        audio.loop = true;
        audio.Play();
    }

    /// <summary>
    /// Start runs this coroutine. The 3 s wait uses scaled time, and Start has just set the scale
    /// to 1.
    /// </summary>
    IEnumerator wait_strt()
    {
        StartCanvas.enabled = false;

        yield return new WaitForSeconds(3);

        StartCanvas.enabled = true;
        
    }

    /// <summary>
    /// Start button: plays the click, lets the timer run, turns on Cfpp and hides the start canvas.
    /// Hiding the canvas also makes pausing possible.
    /// </summary>
    public void Ok()
    {
		allAds.adMobInt();
        Play_ButtonClickSound();
        starttime = true;
        Cfpp.SetActive(true);
        StartCanvas.enabled = false;
    }

   /// <summary>
   /// Formats seconds as MM:SS, or as HH:MM:SS when hours are not zero. Each call also advances the
   /// countdown, so Update only needs to call it once per frame.
   /// </summary>
   public string convertToHHMMSS(float seconds)
    {

        // The countdown is lowered here, so it only moves on frames when Update calls this method,
        // which happens while interval > 0 and starttime is set.
        interval -= Time.deltaTime;
        sec = Mathf.FloorToInt(interval);
       
   
        // Example: 125.7 gives secs 5.7, mins floor(125.7/60) = 2 and hrs 0, so the result is
        // "02:05", with the fractional second dropped by the uint cast.
        float secs = seconds % 60;

        float mins = Mathf.Floor((seconds % 3600) / 60);
        float hrs = Mathf.Floor(seconds / 3600);
        // Any zero part becomes "00", and the hours part and its colon are left out completely
        // when hrs is 0.
        string timeText =
            (hrs == 0 ? string.Empty : doubleDigitFormat((uint)hrs) + ":") +
            (mins > 0 ? doubleDigitFormat((uint)mins) : "00") +
            (secs > 0 ? ":" + doubleDigitFormat((uint)secs) : ":00");
        return timeText;
    }

    /// <summary>
    /// Pads single digits: 7 becomes "07" and 12 stays "12".
    /// </summary>
    private string doubleDigitFormat(uint value)
    {
        return (value > 9 ? string.Empty : "0") + value;
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey is true on every frame the key is held, so PauseButton is called repeatedly; its
        // canvas check stops it from opening a second time.
        if (Input.GetKey(KeyCode.Escape))
        {
            PauseButton();
        }
        
        
        if (playanim)
        {
            QuestCanvas.GetComponent<Animator>().Play("Left");
          
        }
        if (!playanim)
        {
            QuestCanvas.GetComponent<Animator>().Play("Right");
        }

        // Shows the remaining time. The value passed in is the one from before this frame's
        // decrement.
        if (interval > 0 && starttime == true)
        {
            Timetxt.text = convertToHHMMSS(interval);
            
        }

        // Timeout. Setting interval to 0 below means neither this branch nor the countdown branch
        // runs again, so the fail sequence starts only once.
        if (interval < 0)
        {
            Player_On.GetComponent<HealthBarC>().enabled = false;
            Player_On.GetComponent<AttackTriggerC>().enabled = false;
            Player_On.GetComponent<PlayerAnimationC>().enabled = false;
            Player_On.GetComponent<PlayerInputControllerC>().enabled = false;
            playanim = false;
            PanelFail.GetComponent<Animator>().Play("Up");
            interval = 0;
            Timetxt.text = "00:00";
            StartCoroutine(wait_fail());
        }

        // Every frame, the branch for the current level sets the skybox, updates that level's
        // counter labels and checks the win target. skybox needs at least 11 entries because level
        // 17 uses index 10.
        if (indexLevel == 1)
        {
            RenderSettings.skybox = skybox[0];
            HenLevel1T.text = Hen_Count.ToString();
            // The targets are exact equalities, so a win only fires while the count equals the
            // target. When it does, time slows to 0.6 here and 0.5 in the other levels for the
            // success animation.
            if ((Hen_Count == 1) && levelWon == 0)
            {
                Time.timeScale = 0.6f;
                playanim = false;
                StartCoroutine("Wait_Success");
                levelWon = 1;
                
            }
        }
        else if (indexLevel == 2)
        {
            RenderSettings.skybox = skybox[1];
            HumanLevel2T.text = Human_Count.ToString();
            if ((Human_Count == 2) && levelWon == 0)
            {
                Time.timeScale = 0.5f;
                playanim = false;
                StartCoroutine("Wait_Success");
                levelWon = 1;
                
            }
        }
        else if (indexLevel == 3)
        {
            RenderSettings.skybox = skybox[2];
            FoxLevel3T.text = Fox_Count.ToString();
            print("Fox: " + Fox_Count);
            // Level 3 is the only level that accepts any count of at least 1 instead of an exact
            // value.
            if ((Fox_Count >= 1) && levelWon == 0)
            {
                Time.timeScale = 0.5f;
                playanim = false;
                StartCoroutine("Wait_Success");
                levelWon = 1;
                
            }
        }
        else if (indexLevel == 4)
        {
            HorseLevel4T.text = Horse_Count.ToString();
            RenderSettings.skybox = skybox[3];
            if ((Horse_Count == 2) && levelWon == 0)
            {
                Time.timeScale = 0.5f;
                playanim = false;
                StartCoroutine("Wait_Success");
                levelWon = 1;
              
            }
        }
        else if (indexLevel == 5)
        {
            RenderSettings.skybox = skybox[1];
            CowLevel5T.text = Cow_Count.ToString();
            if ((Cow_Count == 2) && levelWon == 0)
            {
                Time.timeScale = 0.5f;
                playanim = false;
                StartCoroutine("Wait_Success");
                levelWon = 1;
               

            }
        }
        else if (indexLevel == 6)
        {
            RenderSettings.skybox = skybox[2];
            HumanLevel6T.text = Human_Count.ToString();
            if ((Human_Count == 4) && levelWon == 0)
            {
                Time.timeScale = 0.5f;
                playanim = false;
                StartCoroutine("Wait_Success");
                levelWon = 1;
               

            }
        }
        else if (indexLevel == 7)
        {
            GoatLevel7T.text = Goat_Count.ToString();
            RenderSettings.skybox = skybox[3];
            if ((Goat_Count==2 ) && levelWon == 0)
            {
                Time.timeScale = 0.5f;
                playanim = false;
                StartCoroutine("Wait_Success");
                levelWon = 1;
               

            }


        }
        else if (indexLevel == 8)
        {
            HorseLevel8T.text = Horse_Count.ToString();
            GoatLevel8T.text = Goat_Count.ToString();
            RenderSettings.skybox = skybox[3];
            if (Horse_Count == 2 && Goat_Count == 2 && levelWon == 0)
            {
                Time.timeScale = 0.5f;
                playanim = false;
                StartCoroutine("Wait_Success");
                levelWon = 1;
               

            }
        }
        else if (indexLevel == 9)
        {       
            GermanLevel9T.text = GermanShepherd.ToString();
            HenLevel9T.text = Hen_Count.ToString();
            RenderSettings.skybox = skybox[4];
            if ((Hen_Count == 2 && GermanShepherd == 2) && levelWon == 0)
            {
                Time.timeScale = 0.5f;
                playanim = false;
                StartCoroutine("Wait_Success");
                levelWon = 1;
               

            }
        }
        else if (indexLevel==10)
        {
            WolfLevel6T.text = Wolf_Count.ToString();
            DachLevel6T.text = Dachshund_Count.ToString();
            RenderSettings.skybox = skybox[5];
            if (Wolf_Count ==2 && Dachshund_Count == 2 && levelWon == 0)
            {
                Time.timeScale = 0.5f;
                playanim = false;
                StartCoroutine("Wait_Success");
                levelWon = 1;
                

            }
        }
        else if (indexLevel == 11) 
        {
            RenderSettings.skybox = skybox[6];
            PigLevel7.text = Pig_Count.ToString();
            SheepLevel7.text = Sheep_Count.ToString();
            if ((Pig_Count==2 && Sheep_Count == 2) && levelWon == 0)
            {
                Time.timeScale = 0.5f;
                playanim = false;
                StartCoroutine("Wait_Success");
                levelWon = 1;
                

            }
        }
        else if (indexLevel == 12)
        {
            RenderSettings.skybox = skybox[7];
            GoatsLevel8T.text = Goat_Count.ToString();
            CowLevel8T.text = Cow_Count.ToString();
            if ((Goat_Count == 2 &&  Cow_Count == 2) && levelWon == 0)
            {
                Time.timeScale = 0.5f;
                playanim = false;
                StartCoroutine("Wait_Success");
                levelWon = 1;
              

            }
        }
        else if (indexLevel == 13)
        {
            RenderSettings.skybox = skybox[7];
            HumanLevel9T.text = Human_Count.ToString();
            if ((Human_Count == 5) && levelWon == 0)
            {
                Time.timeScale = 0.5f;
                playanim = false;
                StartCoroutine("Wait_Success");
                levelWon = 1;
               

            }
        }
        else if (indexLevel == 14)
        {
            Di.GetComponent<Light>().intensity = 0.4f;
            RenderSettings.skybox = skybox[7];
            HorseLevel10T.text = Horse_Count.ToString();
            GoatsLevel10T.text = Goat_Count.ToString();
            if ((Horse_Count == 2 && Goat_Count ==2 ) && levelWon == 0)
            {
                Time.timeScale = 0.5f;
                playanim = false;
                StartCoroutine("Wait_Success");
                levelWon = 1;
               

            }
        }
        else if (indexLevel == 15)
        {
            RenderSettings.skybox = skybox[8];
            SheepLevel11T.text = Sheep_Count.ToString();
            FoxLevel11T.text = Fox_Count.ToString();
            if ((Sheep_Count == 2 && Fox_Count == 2) && levelWon == 0)
            {
                Time.timeScale = 0.5f;
                playanim = false;
                StartCoroutine("Wait_Success");
                levelWon = 1;
               

            }
        }
        else if (indexLevel == 16)
        {
            RenderSettings.skybox = skybox[9];
            HorseLevel12T.text = Horse_Count.ToString();
            if ((Horse_Count ==1 ) && levelWon == 0)
            {
                Time.timeScale = 0.5f;
                playanim = false;
                StartCoroutine("Wait_Success");
                levelWon = 1;
               

            }
        }
        else if (indexLevel == 17)
        {
            RenderSettings.skybox = skybox[10];
            HumanLevel13T.text = Human_Count.ToString();
            if (Human_Count == 5 && levelWon == 0)
            {
                Time.timeScale = 0.5f;
                playanim = false;
                StartCoroutine("Wait_Success");
                levelWon = 1;
               

            }
        }
        else if (indexLevel == 18)
        {
            RenderSettings.skybox = skybox[5];
            Germanlevel14T.text = GermanShepherd.ToString();
            WolfLevel14T.text = Wolf_Count.ToString();
            if ((GermanShepherd == 2 && Wolf_Count ==2 ) && levelWon == 0)
            {
                Time.timeScale = 0.5f;
                playanim = false;
                StartCoroutine("Wait_Success");
                levelWon = 1;
               

            }
        }
        else if (indexLevel == 19)
        {
            RenderSettings.skybox = skybox[7];
            DachLevel19T.text = Dachshund_Count.ToString();
            if (Dachshund_Count == 3 && levelWon == 0)
            {
                Time.timeScale = 0.5f;
                playanim = false;
                StartCoroutine("Wait_Success");
                levelWon = 1;
              

            }
        }
        else if (indexLevel == 20)
        {
            RenderSettings.skybox = skybox[7];
            PigLevel20T.text = Pig_Count.ToString();
            FoxLevel20T.text = Fox_Count.ToString();
            if ((Pig_Count==2 && Fox_Count == 1) && levelWon ==0)
            {
                Time.timeScale = 0.5f;
                playanim = false;
                
                StartCoroutine("Wait_Success");
                levelWon = 1;
               

            }
        }
        else if (indexLevel == 21)
        {
            RenderSettings.skybox = skybox[5];
            PoliceLevel21T.text = Police_count.ToString();

            if (Police_count == 2 && levelWon == 0)
            {
                Time.timeScale = 0.5f;
                playanim = false;

                StartCoroutine("Wait_Success");
                levelWon = 1;
                
            }
        }
        else if (indexLevel == 22)
        {
            RenderSettings.skybox = skybox[4];
            PoliceLevel22T.text = Police_count.ToString();

            if (Police_count == 5 && levelWon == 0)
            {
                Time.timeScale = 0.5f;
                playanim = false;

                StartCoroutine("Wait_Success");
                levelWon = 1;
               
            }
        }
        else if (indexLevel == 23)
        {
            RenderSettings.skybox = skybox[2];
            MonsterLevel23T.text = Monster_count.ToString();

            if (Monster_count == 1 && levelWon == 0)
            {
                Time.timeScale = 0.5f;
                playanim = false;

                StartCoroutine("Wait_Success");
                levelWon = 1;
                
            }
        }
        else if (indexLevel == 24)
        {
            RenderSettings.skybox = skybox[5];
            MonsterLevel24T.text = Monster_count.ToString();

            if (Monster_count == 2 && levelWon == 0)
            {
                Time.timeScale = 0.5f;
                playanim = false;

                StartCoroutine("Wait_Success");
                levelWon = 1;
               
            }
        }
        else if (indexLevel == 25)
        {
            RenderSettings.skybox = skybox[1];
            MonsterLevel25T.text = Monster_count.ToString();

            if (Monster_count == 1 && levelWon == 0)
            {
                Time.timeScale = 0.5f;
                playanim = false;

                StartCoroutine("Wait_Success");
                levelWon = 1;
               
            }
        }


        // The saved total is read into ScoreLevel every frame and copied to both the success and
        // fail score labels.
        ScoreLevel = PlayerPrefs.GetInt("TotalScore");
        LevelScore.text = ScoreLevel.ToString();
        FailScore.text = ScoreLevel.ToString();

        // Uses the same shutdown as the timeout, but it repeats on every frame while PlayerDead
        // stays true.
        if (PlayerDead)
        {
            Player_On.GetComponent<HealthBarC>().enabled = false;
            Player_On.GetComponent<AttackTriggerC>().enabled = false;
            Player_On.GetComponent<PlayerAnimationC>().enabled = false;
            Player_On.GetComponent<PlayerInputControllerC>().enabled = false;
            playanim = false;
            PanelFail.GetComponent<Animator>().Play("Up");
            StartCoroutine("wait_fail");

        }
    }

    /// <summary>
    /// Enables the fail window at once and turns off Cfpp 3 seconds later.
    /// </summary>
    IEnumerator wait_fail()
    {

        FailWind.enabled = true;

        yield return new WaitForSeconds(3);

        Cfpp.SetActive(false);

       
    }
    //----------------------------To Win It Section-------------------------
    IEnumerator Wait_Success()
    {
       // Stopping the timer here freezes the countdown at its current value.
       starttime = false;
        PanelSuccess.GetComponent<Animator>().Play("Down");
        Player_On.GetComponent<HealthBarC>().enabled = false;
        Player_On.GetComponent<AttackTriggerC>().enabled = false;
        Player_On.GetComponent<PlayerAnimationC>().enabled = false;
        Player_On.GetComponent<PlayerInputControllerC>().enabled = false;
        // WaitForSeconds uses scaled time, so at the 0.5 scale set by the win branch this lasts
        // about 3 real seconds.
        yield return new WaitForSeconds(1.5f);
        Cfpp.SetActive(false);
        // Adds 250 to the copy of the total that Update read last. For example, 1000 is saved as
        // 1250, and it is then read back so the labels show the new total.
        PlayerPrefs.SetInt("TotalScore", ScoreLevel + 250);
        ScoreLevel = PlayerPrefs.GetInt("TotalScore");
        // Restores normal speed before the success window appears 0.5 s later.
        Time.timeScale = 1;
        StartCoroutine(Wait_SuccessShow());
    }

    /// <summary>
    /// Toggles which quest panel animation Update plays.
    /// </summary>
    public void animplay()
    {
        Play_ButtonClickSound();
        playanim = !playanim;
    }

    /// <summary>
    /// Slides the success panel away; Wait_SuccessDisable then records the completion and loads
    /// level selection.
    /// </summary>
    public void Nextlevel()
    {  
		allAds.unityAdsWLeadbolt ();
        Play_ButtonClickSound();
        PanelSuccess.GetComponent<Animator>().Play("Up");
        StartCoroutine(Wait_SuccessDisable());

    }



    /// <summary>
    /// Loads the "MainMenu" scene. It does not reset Time.timeScale, so Start in that scene would
    /// have to do that.
    /// </summary>
    public void HomeButton()
    {
        Play_ButtonClickSound();
        Application.LoadLevel("MainMenu");
    }


    //------------------To Fail It Section------------------
    IEnumerator Wait_FailWind()
    {
        // Slows time and, after 1 scaled second (about 2 real seconds), shows the fail window and
        // plays the fail panel's "Up" animation.
        Time.timeScale = 0.5f;
        yield return new WaitForSeconds(1);
        FailWind.enabled = true;
        PanelFail.GetComponent<Animator>().Play("Up");
    }


    //-------------------- To Pause It Section---------------------------------
    public void PauseButton()
    {
        Play_ButtonClickSound();
        // Pausing is only allowed during active play, meaning the start, success, fail and pause
        // windows are all off.
        if (!SuccessWind.enabled && !FailWind.enabled && !PauseWind.enabled && !StartCanvas.enabled)
            {
            PanelPause.GetComponent<Animator>().Play("Right");
            PauseWind.enabled = true;
            Cfpp.SetActive(false);
            Player_On.GetComponent<HealthBarC>().enabled = false;
            // Time is frozen only after the pause panel's slide-in has played, so that animation
            // can finish first.
            StartCoroutine(Wait_pauseCanvas());
        }
        
        
       
    }
    /// <summary>
    /// Reloads the current scene, and the new scene's Start resets time, windows and level state.
    /// </summary>
    public void Restart()
    {
        
		allAds.unityAds();
        Play_ButtonClickSound();
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Opens the store developer page in the external browser.
    /// </summary>
    public void RateUrl()
    {
        Play_ButtonClickSound();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
    }

    /// <summary>
    /// Slides the pause panel out, then Wait_DisablePause gives control back.
    /// </summary>
    public void Resume()
    {
        Play_ButtonClickSound();
        PanelPause.GetComponent<Animator>().Play("Left");

        StartCoroutine(Wait_DisablePause());
    }
    /// <summary>
    /// Waits for the clip length of the legacy Animation component on PanelPause, not its Animator.
    /// It then sets the time scale to 0, which also stops scaled waits.
    /// </summary>
    IEnumerator Wait_pauseCanvas()
    {
        yield return new WaitForSeconds(PanelPause.GetComponent<Animation>().clip.length);
        Time.timeScale = 0;
    }
    IEnumerator Wait_DisablePause()
    {
        // Time must be running again before the wait below, because a scaled WaitForSeconds would
        // never finish at a scale of 0.
        Time.timeScale = 1;
        yield return new WaitForSeconds(PanelPause.GetComponent<Animation>().clip.length);
        Player_On.GetComponent<HealthBarC>().enabled = true;
        Cfpp.SetActive(true);
        PauseWind.enabled = false;

    }
    
    /// <summary>
    /// Shows the success window half a second after Wait_Success has put time back to normal speed.
    /// </summary>
    IEnumerator Wait_SuccessShow()
    {

        yield return new WaitForSeconds(0.5f);
        SuccessWind.enabled = true;
    }
    
    /// <summary>
    /// Waits 3 seconds for the success panel's exit before leaving the scene.
    /// </summary>
    IEnumerator Wait_SuccessDisable()
    {
        yield return new WaitForSeconds(3f);
        MarkLevelCompleted();
      

    }
    
    /// <summary>
    /// Reports completion to LevelManger with the argument 3, then loads the "LevelSelection"
    /// scene.
    /// </summary>
    void MarkLevelCompleted()
    {
        LevelManger.ins.LevelCompleted(3);
        Application.LoadLevel("LevelSelection");
    }
   
    
}
