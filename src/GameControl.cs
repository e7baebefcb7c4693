/*
 * Keeps the run-wide state as a scene singleton and drives one run from start to game over.
 * GameStart resets score and player stats and holds the opening steps while a tutor panel is up
 * (isTutoring). It then sets the scroll speed, starts the distance counter and starts the spawners
 * for the active style. Update watches the player's Hp and calls GameOver, which stops scrolling,
 * keeps the best distance and score, and saves them through RecordControl. Other scripts read
 * scrollspeed, ActiveStyle and isGameStart from instance every frame, so these fields are the
 * game's shared state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameControl : MonoBehaviour
{
    public static GameControl instance;
    
    public bool isGameStart;

    //Objects get together to create a world scrolling effect
    public float scrollspeed;

    public float meters;
    public float BestMeters;

    public float score;
    public float BestScore;

    public float HPDrop;

    public bool isFreeze;
    public bool isCartoonDone;
    public bool isChangingStyle;
    public bool isTutoring;

    public bool isMusicOn = true;
    public bool isSoundOn = true;

    public bool isFirstTimeClassic = true;
    public bool isFirstTimeCartoon = true;
    public bool isFirstTimePixel = true;

    public GameStyle ActiveStyle;
    [HideInInspector]
    public UIControl UIController;
    [HideInInspector]
    public RecordControl RecordController;
    [HideInInspector]
    public StyleControl StyleController;
    [HideInInspector]
    public NewSpawnWave WaveSpawner;
    
    //Tutor panel
    public GameObject ClassicTutor;
    public GameObject CartoonTutor;
    public GameObject PixelTutor;

    public List<IStyleable> StyleableObject = new List<IStyleable>();
    private void Awake()
    {
        #region single ton
        //create instance
        if (instance == null)
        {
            // The instance must be set before RecordController.Load below, because Load writes the
            // saved values through GameControl.instance.
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
        #endregion

        //Import controller into the game
        RecordController = GetComponent<RecordControl>();
        RecordController.Load();
        WaveSpawner = GetComponent<NewSpawnWave>();
        UIController = GetComponent<UIControl>();
        StyleController = GetComponent<StyleControl>();
        
        //Set the world original style
        ActiveStyle = GameStyle.Real;

    }
    void Update()
    {
        HpDropMon();

        //Detect Game over
        if(PlayerController.instance.Hp <= 0 && isGameStart)
        {
            // GameOver clears isGameStart, so this test fires only once per run.
            GameOver();
        }
    }
    

    #region function
    /// <summary>
    /// Sets HPDrop to scrollspeed / 25, with a floor of 0.2. At speed 3, 3 / 25 = 0.12, so the
    /// floor of 0.2 is used; at 5.5 the result is 0.22. The floor stops applying above speed 5.
    /// </summary>
    private void HpDropMon()
    {
        if(scrollspeed/25 > 0.2)
        {
            HPDrop = scrollspeed / 25;
        }
        else
        {
            HPDrop = 0.2f;
        }
    }
    public void GameStart()
    {
        isGameStart = true;
        UIController.PlayUION();

        //initialize value when start each time
        InitializedValueOnce();
        // Setup is split in two: the classic tutor and the score reset, then the style tutor, the
        // Hp/Mp reset and spawning. Both parts wait while isTutoring is true.
        InitializeValueEveryTime();
    }
    public void GameOver()
    {
        AdManager.instance.ShowBanner();
        // Clearing isGameStart ends CountMeters and the spawn loops, which test it on each pass.
        isGameStart = false;
        scrollspeed = 0;
        PlayerController.instance.ZeroStat();
        PlayerController.instance.VelocityToZero();

        if(meters > BestMeters)
        {
            BestMeters = meters;
        }
        if(score > BestScore)
        {
            BestScore = score;
        }

        PlayerController.instance.GravityOn();
        // Save runs after the best values are updated, so the file gets the new records.
        RecordController.Save();
        UIController.PlayUIOFF();
        UIController.GameOverUION();
    }
    public void Restart()
    {
        meters = 0f;
        score = 0;

        UIController.GameOverUIOFF();
        StartCoroutine(PlayerController.instance.BeginTheGame());
    }
    public void BackToMainMenu()
    {
        UIController.GameOverUIOFF();
        UIController.MMUION();
        PlayerController.instance.Hp = Constant.MaxHP;
    }
    private IEnumerator CountMeters()
    {
        while (isGameStart)
        {
            // Advances once per frame, not per second. At speed 3 each frame adds 0.03 meters and
            // 0.6 score, so the totals depend on the frame count.
            meters += scrollspeed / 100;
            score += scrollspeed / 5;
            yield return null;
        }
    }
    #endregion

    #region before Game Start
    public void InitializedValueOnce()
    {
        AdManager.instance.HideBanner();
        if (isFirstTimeClassic)
        {
            isTutoring = true;
            ClassicTutor.SetActive(true);
            isFirstTimeClassic = false;
            // Saving at once stores the cleared flag, so the classic tutor is not shown on later
            // runs or after the saved data is loaded again.
            RecordController.Save();
        }
        StartCoroutine(InitializeValueOnStart());
    }
    private IEnumerator InitializeValueOnStart()
    {
        //reset score
        score = 0;
        meters = 0;

        // Waits frame by frame until TurnOffTutor clears isTutoring, so counting and the start
        // speed begin only after that.
        while(isTutoring)
        {
            yield return null;
        }
        //Initialize speed
        scrollspeed = 3f;
        StartCoroutine(CountMeters());
    }
    public void InitializeValueEveryTime()
    {
        // Cartoon and Pixel each show their own tutor once, tracked by saved flags; Real has no
        // style tutor here.
        if (ActiveStyle == GameStyle.Cartoon && isFirstTimeCartoon)
        {
            isTutoring = true;
            CartoonTutor.SetActive(true);
            isFirstTimeCartoon = false;
            RecordController.Save();
        }
        else if (ActiveStyle == GameStyle.Pixel && isFirstTimePixel)
        {
            isTutoring = true;
            PixelTutor.SetActive(true);
            isFirstTimePixel = false;
            RecordController.Save();
        }
        StartCoroutine(SetValueOfGame());
    }
    private IEnumerator SetValueOfGame()
    {
        //Reset hp, mp, cartoon flag and hug
        PlayerController.instance.Hp = Constant.MaxHP;
        PlayerController.instance.Mp = Constant.MaxMP;
        isCartoonDone = false;
        PlayerController.instance.Hug = 0;

        while (isTutoring)
        {
            yield return null;
        }
        // Real starts faster, at 3.5, than the other styles, which start at 3.
        if (ActiveStyle == GameStyle.Real)
        {
            scrollspeed = 3.5f;
        }
        else
        {
            scrollspeed = 3f;
        }
        // Spawning starts only after the wait, so nothing spawns while a tutor is up. Real also
        // starts the trail spawner and the Hp drain, Pixel starts the Mp drain, and Cartoon starts
        // neither.
        WaveSpawner.Spawn();
        if(ActiveStyle == GameStyle.Real)
        {
            StartCoroutine(PlayerController.instance.TrailSpawner.GameStartSpawn());
            StartCoroutine(PlayerController.instance.HPDrop());
        }
        else if (ActiveStyle == GameStyle.Pixel)
        {
            StartCoroutine(PlayerController.instance.MpDrop());
        }
    }
    #endregion
    #region Tutor
    public void TurnOnTutor()
    {
        isTutoring = true;
    }
    public void TurnOffTutor()
    {
        isTutoring = false;
    }
    #endregion
}
