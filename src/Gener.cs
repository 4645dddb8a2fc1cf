/*
 * Drives the player of a forward-flying level in Unity. The player rises while a swing is active
 * and sinks otherwise, slides sideways between x -20 and 20, and has lives, a timed shield, a
 * start countdown, tutorials for each control scheme and an end-of-game camera sequence. Start
 * schedules TestClick, which runs the BackTimer countdown; when it reaches zero, StartFalse begins
 * play and launches the tutorial for the current ControlID. Update reads the shared flags (space,
 * LeftMove, RightMove, Down, END, start) that the UI input handlers set, and moves the
 * TargetPlayer object each frame. Tutorial coroutines almost freeze time, and the next expected
 * input handler sets it back to 1. EndFunc either uses up a life and respawns or starts the
 * game-over path.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class Gener : MonoBehaviour
{
    /// <summary>
    /// Set in Awake only when still null, so a second instance leaves the first one as Instance.
    /// </summary>
    public static Gener Instance;

    /// <summary>
    /// Forward speed. Update keeps it between 60 and 100 during flight (up to 100 while rising,
    /// down to 60 while sinking) and sets it to 0 while start or END is set.
    /// </summary>
    public float speed;
    /// <summary>
    /// Vertical rate, kept between -80 and 100. Update moves the player UpFloat / 3 units per
    /// second, so 100 gives about 33 units/s up and -80 about 27 units/s down.
    /// </summary>
    public float UpFloat;
    /// <summary>
    /// Added to or taken from speed once per frame, not scaled by deltaTime, so the speed change
    /// per second depends on frame rate.
    /// </summary>
    public float TimeUpSpeed;
    public float Timer;
    /// <summary>
    /// Per-frame step for UpFloat: rising adds TimeUpDown / 1.7 and sinking subtracts 0.5 *
    /// TimeUpDown.
    /// </summary>
    public float TimeUpDown;

    private bool spc;
    /// <summary>
    /// Writes are dropped while canUp() is false (countdown label visible or showing "3"), so both
    /// setting and clearing space are ignored during the countdown.
    /// </summary>
    public bool space
    {
        get { return spc; }
        set
        {
            if (canUp())
                spc = value;
        }
    }

    public bool LeftMove;
    public bool RightMove;
    public bool UpBool;
    public bool DownBool;

    private float GameTimer = 180;

    public bool LeftAnim;
    public bool RightAnim;
    public bool Right;
    public bool Down;
    public bool END;
    public Vector3 lp;
    public Vector3 sp;
    public bool start;
    public Animator playerAnim;
    public UISprite rope;
    /// <summary>
    /// Copy of rope.fillAmount taken each playing frame, before the refill step.
    /// </summary>
    public float ropeTime;
    public Transform player;

    public GameObject sprite;
    public GameObject spider;
    public GameObject spider2;
    // управление_1
    public GameObject ControlGO_Type_1;

    /// <summary>
    /// Seconds counted after StartFalse sets xxx; at 0.5 the start freeze ends.
    /// </summary>
    public float timerStart;

    /// <summary>
    /// Set by StartFalse to start the timerStart count; Update clears it together with start.
    /// </summary>
    public bool xxx;

    public ControllerGrin grin;

    internal int LvlNumber = 0;

    bool WebUse = false;
    float DefaultGameTimer = 0;
    public GameObject Canvasishe;

    bool flag = false;

    /// <summary>
    /// Shield flags are internal so other classes in the assembly can set them. Update counts
    /// ShieldTimer down and turns the shield off at 0.
    /// </summary>
    internal bool ShieldBool = false;
    internal float ShieldTimer = 0f;
    public Image ShieldSprite;

    int LvlOpen = 0;
    public Sprite[] LvlsImage;

    bool GameOverStart = false;

    /// <summary>
    /// Resets the shared Glob result flags on each scene load, before any Start runs.
    /// </summary>
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }

        Glob.instanse.OppGotBonuses = false;
        Glob.instanse.isWinner = false;
    }

	/// <summary>
	/// Copies the control scheme and level from GameController before any tutorial check reads
	/// ControlID. True() turns the hit box on after 1 s and TestClick starts the countdown after 2
	/// s.
	/// </summary>
	void Start ()
    {
        ControlID = GameController.Instance.ControlID;
        LvlNumber = GameController.Instance.LvlNumber;
        GameLvlEnTimer.Instance.Player = this;
        start = true;
        playerAnim.SetBool("Start", true);
        ControlGO_Type_1.SetActive(false);
        END = false;
        playerAnim.enabled = true;
        Invoke("True", 1);
        Down = true;
        ropeTime = 1;

        // Туториалы
        if(TutorialEnable_2 == 0)
        {
            NGameMenu.Instance.pauseButton.SetActive(false);
            Tutor_2_Task = 0;
        }
        TapBtn.SetActive(false);
        LeftBtn.SetActive(false);
        RightBtn.SetActive(false);
        // Only tutorial 3's flag is read here; tutorials 1 and 2 are read in StartFalse.
        tutorialEnable_3 = PlayerPrefsHelper.GetInt("Tutorial_3", 0);
        TutorTim = 0;
        YPOS = TargetPlayer.transform.position.y;
        // BackTimer resets this to 4 when the label is hidden, so the countdown shown starts from
        // 3 either way.
        BackTimInt = 3;
        Invoke("TestClick", 2);
        Debug.Log(TutorialEnable_1 + " " + TutorialEnable_2 + " " + tutorialEnable_3 + " ");
    }

    #region Туториалы
    int TutorialEnable_1;

    [Header("Туториал переменные")]
    public Image TutorImg;
    public Sprite DownTutor;
    public Sprite LeftTutor;
    public Sprite UpTutor;
    public Sprite RightTutor;
    int TutorialEnable_2;
    int tutorialEnable_3;
    int Tutor_1_Task;
    int Tutor_2_Task;
    int tutor_3_Task;

    bool TutorailTimerBool = false;
    float TutorialTimer = 0;
    public GameObject HeadTutorial;

    public GameObject TapBtn;
    public GameObject LeftBtn;
    public GameObject LeftHand;
    public GameObject RightBtn;
    public GameObject RightHand;

    public GameObject LeftSwipe;
    public GameObject RightSwipe;
    public GameObject TutorTap;

    public GameObject SwipeController;
    int ControlID = 0;

    // Время для того, чтобы начать типамшоу
    float TutorTim = 0;
    #endregion
    #region КОМАНДЫ ДЛЯ БЛЯТЬ КОРЁЧ, БЛЯТЬ НАХУЙ, КОРОЧ
    public bool downww;
    private void ResY()
    {
        YPOS = 50;

    }
    private float YPOS;

    #endregion
    private void startCamPos_2()
    {
       
    }
    /// <summary>
    /// Starts the countdown by calling BackTimer directly, so the label is first shown by
    /// BackTimer's own reset to 4.
    /// </summary>
    void TestClick()
    {
     
        EndPosCameraGO = true;
        BackTimer();
    }
    
    public Text BackTim;
    #region Type_1
    int AnimID;
    bool WebAdd = false;
    bool PauseBol = false;

    int BackTimInt = 0;

    Ray DownRay;
    Ray ForvatdRay;
    RaycastHit DownHit;
    RaycastHit ForvardHit;

    /// <summary>
    /// Shows the current BackTimInt and shrinks the label over 1 s, then hands over to BackTimer.
    /// </summary>
    void StartBackTimert()
    {
        BackTim.gameObject.SetActive(true);
        BackTim.text = "" + BackTimInt;
        LeanTween.scale(BackTim.gameObject, new Vector3(0.0001f, 0.0001f, 1), 1f).setOnComplete(BackTimer);        
    }

    public GameObject NUpBtn;
    public GameObject NDownBtn;
    public GameObject NLeftBtn;
    public GameObject NRightBtn;
         
    /// <summary>
    /// One countdown tick, chained through LeanTween's completion callback. Trace from a hidden
    /// label: the count is set to 4 and decremented to 3 and shown, then shrunk over 1 s; the next
    /// calls show 2 and 1; at 0 the label is hidden and StartFalse begins play, about 3 s after the
    /// first tick.
    /// </summary>
    void BackTimer()
    {
        // Control scheme 2 uses the on-screen direction buttons, so they appear as soon as the
        // countdown runs.
        if(ControlID == 2)
        {
            NUpBtn.SetActive(true);
            NDownBtn.SetActive(true);
            NLeftBtn.SetActive(true);
            NRightBtn.SetActive(true);
        }
        if (!BackTim.gameObject.activeSelf)
        {
            BackTim.gameObject.SetActive(true);
            BackTimInt = 4;
        }
        CameraGO.GetComponent<UnityStandardAssets.Cameras.FreeLookCam>().m_MoveSpeed = 10;
        // The shrink tween leaves the label at almost zero scale, so each tick restores full size
        // before showing the next number.
        BackTim.gameObject.transform.localScale = new Vector3(1, 1, 1);
        SoundPlayer.Instance.Play("timer", 1);
        BackTimInt--;
        BackTim.text = "" + BackTimInt;
        if (BackTimInt != 0)
        {
            LeanTween.scale(BackTim.gameObject, new Vector3(0.0001f, 0.0001f, 1), 1f).setOnComplete(BackTimer);
        }
        else
        {
            BackTim.gameObject.SetActive(false);
            StartFalse();
        }
    }
    #endregion
    void Update ()
    {
        TutorTim += Time.deltaTime;
        // While paused the label is hidden. It comes back on resume only if the countdown has not
        // reached zero.
        if (NGameMenu.Instance.State == NGameMenu.NGameMenuState.Pause)
            BackTim.enabled = false;
        else if (NGameMenu.Instance.State == NGameMenu.NGameMenuState.Playing && BackTimInt > 0)
            BackTim.enabled = true;

        // End-of-level fly-away. This runs in any menu state, and its camera tweens ignore the
        // time scale.
        if (EndGameBool)
        {
            playerAnim.SetBool("Left", false);
            playerAnim.SetBool("Right", false);
            playerAnim.SetBool("Jamp", false);
            playerAnim.SetBool("pad 0", true);

            TargetPlayer.GetComponent<PlayerDetected>().box.enabled = false;
            // Climbs at 15 units/s and drifts forward at a quarter of the usual rate. Translate
            // uses deltaTime, so this motion slows as the time scale drops.
            TargetPlayer.transform.Translate(Vector3.forward * speed / 4 * Time.deltaTime * 2);
            TargetPlayer.transform.Translate(Vector3.up * Time.deltaTime * 15);
            if (!MeshPlayer[0].activeSelf)
            {
                MeshPlayer[0].SetActive(true);
                MeshPlayer[1].SetActive(true);
            }
               

            // Lowers the time scale by 0.01 per frame, so from 1 it takes about 99 frames to reach
            // 0.01. It is then pinned at a tiny nonzero value instead of 0.
            if (Time.timeScale > 0.01f)
                Time.timeScale -= 0.01f;
            else
            {
                CameraGO.GetComponent<UnityStandardAssets.Cameras.ProtectCameraFromWallClip>().enabled = false;
                Time.timeScale = 1e-15f;
                // otherEndGameBoo makes the camera tweens, the EndGame callback and the winner
                // check run only once, even though this branch repeats every frame.
                if (!otherEndGameBoo)
                {
                    LeanTween.moveLocal(PivotCam, new Vector3(4.02f, 0.68f, 5f), 1f).setIgnoreTimeScale(true);
                    LeanTween.rotateLocal(CAMPivot, new Vector3(0f, -19f, 0f), 1f).setOnComplete(GameController.Instance.EndGame).setIgnoreTimeScale(true);

                    // The player counts as winner only if the opponent has not collected bonuses.
                    if (!Glob.instanse.OppGotBonuses)
                        Glob.instanse.isWinner = true;



                    otherEndGameBoo = true;
                }
            }
        }

        if (NGameMenu.Instance.State == NGameMenu.NGameMenuState.Playing && !EndGameBool)
        {
            // ВКЛ ВЫКЛ ПАУЗА
            if (PauseBol)
            {
                switch (GameController.Instance.otherLvlNumber)
                {
                    case 0:
                        GameLearnController.Instance.StartScoreTween();
                        GameLearnController.Instance.NoOtherInfo();
                        break;
                    case 1:
                        GameLearnController.Instance.StartScoreTween();
                        GameLearnController.Instance.NoOtherInfo();
                        break;
                    case 2:
                        GameLearnController.Instance.StartScoreTween();
                        GameLearnController.Instance.StartOtherTween();
                        break;
                    case 3:
                        GameLearnController.Instance.StartScoreTween();
                        GameLearnController.Instance.StartOtherTween();
                        break;
                    case 4:
                        GameLearnController.Instance.StartTimerTween();
                        GameLearnController.Instance.StartScoreTween();
                        GameLearnController.Instance.NoOtherInfo();
                        break;
                    // Level type 5 restores no HUD tweens.
                    case 5:
                        break;
                }

                // The shield tween is restarted only if a shield is still active.
                if (ShieldBool)
                {
                    GameLearnController.Instance.StartShieldTween(gameObject);
                }

                for (int i = 0; i < LifeImg.Count; i++)
                {
                    LeanTween.moveLocalY(LifeImg[i], 244, 0.25f).setIgnoreTimeScale(true);
                }

                PauseBol = false;
            }


            // Показывание кнопки паузы
            if (grin.Start1)
            {
                if (NGameMenu.Instance.pauseButton.activeSelf)
                    NGameMenu.Instance.pauseButton.SetActive(false);
            }
            else if (TutorialEnable_1 == 1)
            {
                if (!NGameMenu.Instance.pauseButton.activeSelf)
                    NGameMenu.Instance.pauseButton.SetActive(true);
            }

            if (GameOverStart)
            {
                if (NGameMenu.Instance.pauseButton.activeSelf)
                    NGameMenu.Instance.pauseButton.SetActive(false);
            }

            ropeTime = rope.fillAmount; // Таймер для движения
            // The rope refills at 2 per second, so an empty rope is full again in 0.5 s. spaceon
            // only fires at exactly 1, and if the fill goes past 1 the else branch sets it back to
            // 1 on a later frame.
            if (rope.fillAmount <= 1)
                rope.fillAmount += Time.deltaTime * 2;
            else
                rope.fillAmount = 1;

            if (!grin.Start1)
            {
                // Forward motion along the player's local forward axis at speed * 2 units/s.
                TargetPlayer.transform.Translate(Vector3.forward * speed * Time.deltaTime * 2);
                if (Down)
                {
                    if (DownBool)
                    {
                        playerAnim.SetBool("Left", false);
                        playerAnim.SetBool("Right", false);
                        playerAnim.SetBool("pad 0", true);

                        UpBool = false;
                        if (UpFloat > -80)
                            UpFloat -= 0.5f * TimeUpDown;
                        else
                            UpFloat = -80;

                        // A negative UpFloat makes MoveTowards step away from the point 1 unit
                        // above, so the player sinks. The target is only 1 unit away, so one frame
                        // moves at most 1 unit upward.
                        TargetPlayer.transform.position = Vector3.MoveTowards(TargetPlayer.transform.position, (TargetPlayer.transform.position + new Vector3(0, 1, 0)), UpFloat / 3 * Time.deltaTime);

                        if (speed > 60)
                            speed -= TimeUpSpeed;
                        else
                            speed = 60;
                    }
                }
            }

            

            // Lateral moves lerp toward x - 0.5 with t = speed * 5 * deltaTime, which Lerp clamps
            // to 1. At speed 60 and 60 fps, t is 5, so the full 0.5 step is taken each frame.
            // Starting right of centre, the move stops and snaps at x 0. From x 0 or less it keeps
            // going until x -20.
            if (LeftMove == true)
            {
                if (TargetPlayer.transform.position.x > -20)
                {
                    if (TargetPlayer.transform.position.x > 0)
                    {
                        TargetPlayer.transform.position = Vector3.Lerp(TargetPlayer.transform.position, new Vector3(TargetPlayer.transform.position.x - 0.5f, TargetPlayer.transform.position.y, TargetPlayer.transform.position.z), speed * 5 * Time.deltaTime);
                        if (TargetPlayer.transform.position.x <= 0)
                        {
                            LeftMove = false;
                            TargetPlayer.transform.position = new Vector3(0, TargetPlayer.transform.position.y, TargetPlayer.transform.position.z);
                        }
                    }
                    else
                        TargetPlayer.transform.position = Vector3.Lerp(TargetPlayer.transform.position, new Vector3(TargetPlayer.transform.position.x - 0.5f, TargetPlayer.transform.position.y, TargetPlayer.transform.position.z), speed * 5 * Time.deltaTime);

                }
            }

            // Ends the left move at the edge. Position is not clamped, so x can end slightly past
            // -20.
            if (TargetPlayer.transform.position.x <= -20)
                LeftMove = false;

            // Mirrors the left move: from the left half the move stops at centre x 0, from centre
            // or the right half it runs until x reaches 20.
            if (RightMove == true)
            {
                if (TargetPlayer.transform.position.x < 20)
                {
                    if (TargetPlayer.transform.position.x < 0)
                    {
                        TargetPlayer.transform.position = Vector3.Lerp(TargetPlayer.transform.position, new Vector3(TargetPlayer.transform.position.x + 0.5f, TargetPlayer.transform.position.y, TargetPlayer.transform.position.z), speed * 5 * Time.deltaTime);
                        if (TargetPlayer.transform.position.x >= 0)
                        {
                            RightMove = false;
                            TargetPlayer.transform.position = new Vector3(0, TargetPlayer.transform.position.y, TargetPlayer.transform.position.z);
                        }
                    }
                    else
                        TargetPlayer.transform.position = Vector3.Lerp(TargetPlayer.transform.position, new Vector3(TargetPlayer.transform.position.x + 0.5f, TargetPlayer.transform.position.y, TargetPlayer.transform.position.z), speed * 5 * Time.deltaTime);

                }
            }
            if (TargetPlayer.transform.position.x >= 20)
                RightMove = false;
                        
            // space is the only thing that switches between rising and sinking: while it is set,
            // Update rises; once cleared, DownBool makes the sinking branch run.
            if (space == true)
            {
                UpBool = true;
                DownBool = false;
            }
            else
                UpBool = false;
            if (space == true)
            {

                if (UpBool)
                {
                    DownBool = false;
                    // LeftAnim and RightAnim alternate on each swing in spaceon, so the rising
                    // animation switches sides on each swing.
                    if (LeftAnim)
                    {
                        playerAnim.SetBool("Left", true);
                        playerAnim.SetBool("Right", false);
                        playerAnim.SetBool("pad 0", false);
                    }

                    if (RightAnim)
                    {
                        playerAnim.SetBool("Left", false);
                        playerAnim.SetBool("Right", true);
                        playerAnim.SetBool("pad 0", false);

                    }
                    // UpFloat can jump past 100 by one step; the next frame the else branch sets
                    // it to exactly 100, which the check below needs to end the rise.
                    if (UpFloat < 100)
                        UpFloat += TimeUpDown / 1.7f;
                    else
                        UpFloat = 100;

                    // Height is capped at 70; at or above it the player is pinned to y 70.
                    if (TargetPlayer.transform.position.y < 70)
                        TargetPlayer.transform.position = Vector3.MoveTowards(TargetPlayer.transform.position, TargetPlayer.transform.position + Vector3.up, UpFloat / 3 * Time.deltaTime);
                    else
                        TargetPlayer.transform.position = new Vector3(TargetPlayer.transform.position.x, 70, TargetPlayer.transform.position.z);
                }

                // A swing ends once UpFloat has reached its cap, clearing space and starting the
                // sink.
                if (UpFloat == 100)
                    space = false;

                if (speed < 100)
                    speed += TimeUpSpeed;
                else
                    speed = 100;
            }
            else
                DownBool = true;

            // While END is set, motion and animation are forced off every frame.
            if (END == true)
            {
                UpFloat = 0;
                Down = false;
                speed = 0;
                space = false;
                UpBool = false;
                playerAnim.enabled = false;
                TargetPlayer.GetComponent<PlayerDetected>().box.enabled = false;
            }

            // Keeps RightAnim the opposite of LeftAnim.
            if (LeftAnim == false)
                RightAnim = true;
            if (LeftAnim == true)
                RightAnim = false;


            if (ShieldBool)
            {
                ShieldTimer -= Time.deltaTime;
                // The UI fill is ShieldTimer * 0.2, so 5 s shows a full bar and 2.5 s shows half.
                ShieldSprite.fillAmount = ShieldTimer * 0.2f;
                if (ShieldTimer <= 0)
                {
                    ShieldSprite.gameObject.SetActive(false);
                    GameLearnController.Instance.EndShieldTween();
                    TargetPlayer.GetComponent<PlayerDetected>().ShieldGO.SetActive(false);
                    ShieldBool = false;
                }
            }

            
            // During the start freeze all motion is zeroed each frame. xxx ends it 0.5 s after
            // StartFalse.
            if (start == true)
            {
                UpBool = false;
                DownBool = false;
                UpFloat = 0;
                speed = 0;
            }

            if (xxx == true)
            {
                if (timerStart < 0.5)
                    timerStart += Time.deltaTime;
                else
                {
                    start = false;
                    xxx = false;
                    
                }
            }
        }

        // Runs once when pause starts: stops the HUD tweens and slides the life icons up to y 400.
        // PauseBol triggers the reverse on resume.
        if (NGameMenu.Instance.State == NGameMenu.NGameMenuState.Pause)
        {
            if (!PauseBol)
            {
                endTween();

                for (int i = 0; i < LifeImg.Count; i++)
                {
                    LeanTween.moveLocalY(LifeImg[i], 400, 0.25f).setIgnoreTimeScale(true);
                }

                PauseBol = true;
            }
        }
    }

    /// <summary>
    /// Same freeze as the END branch of Update, done once. space is left as it is.
    /// </summary>
    public void GameOver()
    {
        UpFloat = 0;
        Down = false;
        speed = 0;
        UpBool = false;

        playerAnim.enabled = false;
        TargetPlayer.GetComponent<PlayerDetected>().box.enabled = false;
    }

    /// <summary>
    /// False while the countdown label is active or still shows "3". After the countdown it shows
    /// "0" and is hidden, so input is allowed.
    /// </summary>
    public bool canUp()
    {
        return (!BackTim.gameObject.activeInHierarchy && BackTim.text != "3");
    }

    /// <summary>
    /// Swing input, acting only for control schemes 1 and 3 and only after the countdown. The
    /// tutorial blocks first move any waiting tutorial step forward; then a swing starts only if
    /// the rope is full.
    /// </summary>
    public void spaceon()
    {
        if (!BackTim.gameObject.activeInHierarchy && BackTim.text != "3")
        {
            // CONTROL AREA
            if (ControlID == 1 || ControlID == 3)
            {
                // TUTORIAL START
                if(TutorialEnable_1 == 0 && ControlID == 1)
                {
                    // Tutorial 1, step 2 (the tap hint): tapping clears the hint, restarts time
                    // and moves to step 3. The right-button hint then appears after 1.5 s.
                    if(Tutor_1_Task == 2)
                    {
                        if (LeftHand.activeSelf)
                            LeftHand.SetActive(false);
                        if (HeadTutorial.activeSelf)
                            HeadTutorial.SetActive(false);
                        if (Time.timeScale < 1)
                        {
                            Time.timeScale = 1;
                        }

                        Tutor_1_Task = 3;
                        StartCoroutine(TutorialRightBtn(1.5f));
                    }
                }
                if (tutorialEnable_3 == 0 && ControlID == 3)
                {
                    // Tutorial 3, step 2 (tap hint): clears the hints, restarts time and moves to
                    // step 3, so the right-swipe hint appears after 1.5 s.
                    if (tutor_3_Task == 2)
                    {
                        if (LeftSwipe.activeSelf)
                            LeftSwipe.SetActive(false);
                        if (TutorTap.activeSelf)
                        {
                            TutorTap.SetActive(false);
                            LeftSwipe.SetActive(false);
                        }
                        if (RightSwipe.activeSelf)
                        {
                            RightSwipe.SetActive(false);
                            LeftSwipe.SetActive(false);
                            TutorTap.SetActive(false);
                            tutor_3_Task = 4;
                        }
                        if (Time.timeScale < 1)
                        {
                            Time.timeScale = 1;
                        }
                        tutor_3_Task = 3;
                        StartCoroutine(tutorialRightSwipe(1.5f));
                    }

                }
                if (TutorialEnable_1 == 0 && ControlID == 1)
                {
                    if (Time.timeScale < 1)
                    {
                        Time.timeScale = 1;
                    }
                    TutorialTimer = 1f;
                }
                //****

                // MAIN CONTROL
                if (rope.fillAmount == 1)
                {
                    // While WebUse is false, each swing adds to GameController's counter at index
                    // 1.
                    if (!WebUse)
                        AddWebCount();
                    if (!LeftAnim)
                    {
                        LeftAnim = true;
                        RightAnim = false;
                    }
                    else
                    {
                        LeftAnim = false;
                        RightAnim = true;
                    }

                    space = true;

                    SoundPlayer.Instance.Play("rope stretch 3", 1);

                    rope.fillAmount = 0;

                }
                //****
            }
        }
    }

    public void spaceff()
    {
    }

    /// <summary>
    /// Begins play when the countdown ends. It shows the pause and shop buttons, sends BeginGame,
    /// sets xxx so the start freeze ends after 0.5 s, turns on the control panel, then reads the
    /// tutorial prefs for the active scheme and starts its first step, hiding the pause and shop
    /// buttons while it runs.
    /// </summary>
    public void StartFalse()
    {
        NGameMenu.Instance.pauseButton.SetActive(true);
        // The shop button is activated in both cases. For paid users its image and button
        // interaction are turned off.
        if (!PlayerPrefsHelper.GetBool("Paid"))
            GameLearnController.Instance.ShopBtn_2.SetActive(true);
        else
        {
            GameLearnController.Instance.ShopBtn_2.SetActive(true);
            GameLearnController.Instance.ShopBtn_2.GetComponent<Image>().enabled = false;
            GameLearnController.Instance.ShopBtn_2.GetComponent<Button>().interactable = false;
        }
        playerAnim.SetBool("Jamp", true);
        Debug.Log("startG");
        StaticEvents.BeginGame();
        playerAnim.SetBool("Start", false);
        sprite.SetActive(false);
        xxx = true;
        grin.Start1 = false;
        ControlGO_Type_1.SetActive(true);
        playerAnim.SetBool("Left", false);
        playerAnim.SetBool("Right", true);
        playerAnim.SetBool("pad 0", false);
        AnimID = 1;

        Invoke("ResY", 0.5f);

        // Туториал для полёта 2 и третьей фигни
        if (ControlID == 3)
            if (tutorialEnable_3 == 0)
            {
                NGameMenu.Instance.pauseButton.SetActive(false);
                GameLearnController.Instance.ShopBtn_2.SetActive(false);
                tutor_3_Task = 1;
                StartCoroutine(tutorialLeftSwipe(1f));
            }
        // Scheme 2 starts with an active swing. The countdown label is hidden by now, so the space
        // setter accepts it.
        if (ControlID == 2)
        {
            space = true;
            downww = true;
        }
        TutorialEnable_2 = PlayerPrefsHelper.GetInt("Tutorial_2", 0);
        if (TutorialEnable_2 == 0 && ControlID == 2)
        {
            NGameMenu.Instance.pauseButton.SetActive(false);
            GameLearnController.Instance.ShopBtn_2.SetActive(false);
            Tutor_2_Task = 0;
        }
        // Туториал для полёта 1 фигни
        TutorialEnable_1 = PlayerPrefsHelper.GetInt("Tutorial_1", 0);
        // Tutorial 1 steps: after 1 s the left-button hint appears (step 1); LeftP moves to step 2
        // and the tap hint; spaceon moves to step 3 and the right-button hint; RightP finishes it
        // and saves Tutorial_1.
        if (TutorialEnable_1 == 0 && ControlID == 1)
        {
            Tutor_1_Task = 1;
            NGameMenu.Instance.pauseButton.SetActive(false);
            GameLearnController.Instance.ShopBtn_2.SetActive(false);
            TapBtn.SetActive(false);
            LeftBtn.SetActive(false);
            RightBtn.SetActive(false);
            StartCoroutine(TutorialLeftBtn(1f));
        }
        //***
    }

    /// <summary>
    /// Left input. Any tutorial 1 step is handled first, then the move starts; it replaces any
    /// right move in progress.
    /// </summary>
    public void LeftP()
    {
        if (TutorialEnable_1 == 0 && ControlID == 1)
        {
            // Step 1 done: clears the hint, restarts time and schedules the tap hint.
            if (Tutor_1_Task == 1)
            {
                if (LeftHand.activeSelf)
                    LeftHand.SetActive(false);
                if (Time.timeScale < 1)
                {
                    Time.timeScale = 1;
                }
                Tutor_1_Task = 2;
                StartCoroutine(TutorialStart(1.25f));

            }
        }

        LeftMove = true;
        RightMove = false;
    }

    // TUTOR 3
    public void SwipeP()
    {
        if (tutorialEnable_3 == 0 && tutor_3_Task == 1 && ControlID == 3)
        {
            if (LeftSwipe.activeSelf)
                LeftSwipe.SetActive(false);

            if (Time.timeScale < 1)
            {
                Time.timeScale = 1;
            }

            tutor_3_Task = 2;
            StartCoroutine(tutorialTap(1.25f));
        }
        if (tutorialEnable_3 == 0 && tutor_3_Task == 3 && ControlID == 3)
        {
            if (RightSwipe.activeSelf)
            {
                RightSwipe.SetActive(false);
                LeftSwipe.SetActive(false);
                TutorTap.SetActive(false);
                tutor_3_Task = 4;
                tutorialEnable_3 = 1;

                NGameMenu.Instance.pauseButton.SetActive(true);
                PlayerPrefsHelper.SetInt("Tutorial_3", 1);
            }

            if (Time.timeScale < 1)
            {
                Time.timeScale = 1;
            }

        }
    }
    /// <summary>
    /// Right input. Step 3 of tutorial 1 finishes the tutorial here, saves the flag and brings the
    /// pause button back; the shop button returns only for non-paid users. This step check does not
    /// look at ControlID.
    /// </summary>
    public void RightP()
    {
        if (TutorialEnable_1 == 0)
        {
            if (Tutor_1_Task == 3)
            {
                if (RightHand.activeSelf)
                    RightHand.SetActive(false);

                // ОБУЧЕНИЕ ЗАКОНЧЕНО)
                TutorialEnable_1 = 1;
                PlayerPrefsHelper.SetInt("Tutorial_1", TutorialEnable_1);

                if (Time.timeScale < 1)
                {
                    Time.timeScale = 1;
                }
                if (!PlayerPrefsHelper.GetBool("Paid"))
                    GameLearnController.Instance.ShopBtn_2.SetActive(true);
                NGameMenu.Instance.pauseButton.SetActive(true);
            }
        }


        RightMove = true;
        LeftMove = false;
    }

    private void AnimPadOn()
    {
        playerAnim.SetBool("Right", false);
        playerAnim.SetBool("Left", false);
    }
    /// <summary>
    /// Turns on the player's hit box; Start calls it with a 1 s delay.
    /// </summary>
    private void True()
    {
        TargetPlayer.GetComponent<PlayerDetected>().box.enabled = true;
    }
    /// <summary>
    /// Uses a tiny nonzero time scale rather than 0, then syncs the sound and music toggle buttons
    /// with the current volumes.
    /// </summary>
    public void pouseOn()
    {
        Time.timeScale = 1e-21f;
        CheckSounds();
    }

    public GameObject SoundDisabledButton;
    public GameObject SoundEnabledButton;
    public GameObject MusicDisabledButton;
    public GameObject MusicEnabledButton;

    /// <summary>
    /// Each pair shows the enabled button when its volume is above 0 and the disabled one
    /// otherwise.
    /// </summary>
    public void CheckSounds()
    {
        if (UserSettings.SoundVolume > 0)
        {
            SoundEnabledButton.SetActive(true);
            SoundDisabledButton.SetActive(false);
        }
            else
        {
            SoundEnabledButton.SetActive(false);
            SoundDisabledButton.SetActive(true);
        }
        if (UserSettings.MusicVolume > 0)
        {
            MusicEnabledButton.SetActive(true);
            MusicDisabledButton.SetActive(false);
        }
        else
        {
            MusicEnabledButton.SetActive(false);
            MusicDisabledButton.SetActive(true);
        }
    }

    /// <summary>
    /// Resumes at the base flight speed of 60 with sinking allowed.
    /// </summary>
    public void pouseOff()
    {
        Time.timeScale = 1;
        speed = 60;
        Down = true;
        UpBool = true;
    }

    public void BombCountSwitch()
    {
        // Index 0 of GameController's counter; spaceon uses index 1 for swings.
        GameController.Instance.AddOtherCount(0);
    }

    /// <summary>
    /// Saves the chosen level with PlayerPrefs directly, not the helper, then restarts through the
    /// menu.
    /// </summary>
    public void ButtonNextLvlPress(int Lvl)
    {
        PlayerPrefs.SetInt("Lvl", Lvl);
        NGameMenu.Instance.OnRestartButton_Click();
    }

    void AddWebCount()
    {
        GameController.Instance.AddOtherCount(1);
    }



    /// <summary>
    /// Each tutorial step freezes time to almost zero and turns off gravity after its delay, then
    /// shows its hint. The matching input handler brings the time scale back to 1. WaitForSeconds
    /// uses scaled time, so these delays follow the time scale.
    /// Once game over has started, the right-swipe and tap steps leave time running.
    /// </summary>
    IEnumerator tutorialLeftSwipe(float timer)
    {
        if (!GameOverStart)
            if (ControlID == 3)
            {
                spaceon();
                yield return new WaitForSeconds(timer);
                Time.timeScale = 1e-19f;
                TargetPlayer.GetComponent<Rigidbody>().useGravity = false;
                LeftSwipe.SetActive(true);

            }

    }

    IEnumerator tutorialRightSwipe(float timer)
    {

        yield return new WaitForSeconds(timer);

        // Only the time freeze depends on GameOverStart; gravity is turned off and the hint is
        // shown in every case.
        if (!GameOverStart)
            Time.timeScale = 1e-19f;
        TargetPlayer.GetComponent<Rigidbody>().useGravity = false;
        RightSwipe.SetActive(true);


    }

    IEnumerator tutorialTap(float timer)
    {

        yield return new WaitForSeconds(timer);

        if (!GameOverStart)
            Time.timeScale = 1e-19f;
        TargetPlayer.GetComponent<Rigidbody>().useGravity = false;
        TutorTap.SetActive(true);
    }

    /// <summary>
    /// Reached from LeftP at step 2. After 0.1 s it freezes time and shows the header and tap hints
    /// for scheme 1.
    /// </summary>
    IEnumerator TutorialStart(float timer)
    {
        if (!GameOverStart)
        {
            if (ControlID == 1)
            {
                yield return new WaitForSeconds(0.1f);

                Time.timeScale = 1e-19f;
                TargetPlayer.GetComponent<Rigidbody>().useGravity = false;
                TutorailTimerBool = true;
                HeadTutorial.SetActive(true);
                TapBtn.SetActive(true);
            }

        }


    }
    /// <summary>
    /// Started by StartFalse for tutorial 1. After the delay it freezes time, turns off gravity and
    /// shows the left-button hint.
    /// </summary>
    IEnumerator TutorialLeftBtn(float timer)
    {
        if (!GameOverStart)
            if (ControlID == 1)
            {
                yield return new WaitForSeconds(timer);
                Time.timeScale = 1e-19f;
                TargetPlayer.GetComponent<Rigidbody>().useGravity = false;


                LeftHand.SetActive(true);
                LeftBtn.SetActive(true);

            }
    }

    /// <summary>
    /// Once game over has started, time is not frozen and the hints are skipped.
    /// </summary>
    IEnumerator TutorialRightBtn(float timer)
    {
        // The header hint from the previous step is hidden before the checks, so it is cleared
        // even after game over.
        yield return new WaitForSeconds(timer);
        HeadTutorial.SetActive(false);
        if (!GameOverStart)
            Time.timeScale = 1e-19f;
        TargetPlayer.GetComponent<Rigidbody>().useGravity = false;
        if (!GameOverStart)
            if (ControlID == 1)
            {

                RightHand.SetActive(true);
                RightBtn.SetActive(true);
            }
    }

    //***

    public void LeftAnimEvent()
    {
        if (ControlID == 2)
        {
            RightP();
        }
    }

    public void RightAnimEvent()
    {
        if (ControlID == 2)
        {
            LeftP();

        }
    }

    /// <summary>
    /// Turns on the shield UI, object and flag. ShieldTimer is not set here, so the shield lasts as
    /// long as the time ShieldTimer already holds.
    /// </summary>
    public void ShieldStartFun()
    {
        ShieldSprite.gameObject.SetActive(true);
        TargetPlayer.GetComponent<PlayerDetected>().ShieldGO.SetActive(true);
        ShieldBool = true;
    }

    /// <summary>
    /// Result of a hit or a finish. A loss with no life icons left, or a win, ends the game: it
    /// sets END, disables grin, shows Canvasishe, stops the HUD tweens and calls GameOver2 after 2
    /// s. A loss with lives left removes the last icon and respawns.
    /// </summary>
    public void EndFunc(bool win)
    {

        if (!win)
        {
            if (LifeImg.Count == 0)
            {
                END = true;
                grin.enabled = false;
                Canvasishe.SetActive(true);
                GameOverStart = true;
                endTween();
                Invoke("GameOver2", 2);
                spider.SetActive(false);
                spider2.SetActive(true);
            }

            else
            {
                // The icon is stored before removing it from the list so it can still be hidden
                // afterward.
                GameObject lifeIcon = LifeImg[LifeImg.Count - 1];
                LifeImg.Remove(LifeImg[LifeImg.Count - 1]);
                lifeIcon.SetActive(false);

                YPOS = 50;
                spider.SetActive(false);
                RedSprite.SetActive(true);
                // Respawns at centre x 0 and height 50, keeping forward progress on z.
                TargetPlayer.transform.position = new Vector3(0, 50, TargetPlayer.transform.position.z);
                StartCoroutine("ShowAndHideMeshPlayer");
            }
        }
        else
        {
            END = true;
            grin.enabled = false;
            Canvasishe.SetActive(true);
            GameOverStart = true;
            endTween();
            Invoke("GameOver2", 2);
            spider.SetActive(false);
            spider2.SetActive(true);

        }

    }
    /// <summary>
    /// Shows the lost screen without its menu and restart buttons, ends the game, then stops time
    /// fully with a time scale of 0.
    /// </summary>
    void GameOver2()
    {
        NGameMenu.Instance.OnLost();
        NGameMenu.Instance.menuButton.SetActive(false);
        NGameMenu.Instance.restartButton.SetActive(false);

        GameController.Instance.EndGame();

        Time.timeScale = 0;
    }

    public GameObject RedSprite;

    #region ПОПАПЫ
    public GameObject CameraGO;
    bool EndPosCameraGO = false;

    #region для поо
    public Vector3[] CamPosition;
    public Vector3[] CamPosition_2;

    /// <summary>
    /// Scheme 2 buttons. They act only while grin.Start1 is clear. The first left press moves
    /// tutorial 2 to step 1 and restarts time.
    /// </summary>
    public void LeftBtnClick()
    {
        if(!grin.Start1)
        {
            if (TutorialEnable_2 == 0)
            {
                Tutor_2_Task = 1;
                Time.timeScale = 1f;
                TutorImg.enabled = false;
                TutorTim = 0;
            }
            LeftP();


        }
    }

    public void RightBtnClick()
    {
        if (!grin.Start1)
        {
            // A right press finishes tutorial 2. The field is set to 2 but the pref is saved as 1;
            // either value stops this branch from running again.
            if (TutorialEnable_2 == 0)
            {
                TutorialEnable_2 = 2;
                Tutor_2_Task = 4;
                Time.timeScale = 1f;
                TutorImg.enabled = false;
                PlayerPrefsHelper.SetInt("Tutorial_2", 1);
                if (!PlayerPrefsHelper.GetBool("Paid"))
                    GameLearnController.Instance.ShopBtn_2.SetActive(true);
                NGameMenu.Instance.pauseButton.SetActive(true);

            }
            RightP();
        }
    }

    /// <summary>
    /// Stops any tween on the tutorial image and puts its scale back to 1.
    /// </summary>
    private void resetTutorImg()
    {
        LeanTween.cancel(TutorImg.gameObject);
        TutorImg.gameObject.transform.localScale = new Vector3(1, 1, 1);
    }
    #endregion

    /// <summary>
    /// After a second of a red flash, respawns with a shot and about 2 s of blinking while
    /// ShieldBool is on. If no real shield object is active afterward, the shield flag is cleared.
    /// ShieldTimer is raised to at least the blink's 2 s, so the shield check in Update keeps it.
    /// </summary>
    IEnumerator ShowAndHideMeshPlayer()
    {
        yield return new WaitForSeconds(1f);
        RedSprite.SetActive(false);
        spider.SetActive(true);
        spaceon();
        ShieldBool = true;
        ShieldTimer = Mathf.Max(ShieldTimer, 2f);
        // Four off/on cycles of 0.25 s each make the 2 s blink, and the loop ends with both meshes
        // visible.
        for (int i = 0; i < 4; i++)
        {
            MeshPlayer[0].SetActive(false);
            MeshPlayer[1].SetActive(false);
            yield return new WaitForSeconds(0.25f);
            
            MeshPlayer[0].SetActive(true);
            MeshPlayer[1].SetActive(true);
            yield return new WaitForSeconds(0.25f);
            
        }
        if (TargetPlayer.GetComponent<PlayerDetected>().ShieldGO.activeSelf)
        {

        }
        else ShieldBool = false;

    }

    public List<GameObject> LifeImg;

    
    #endregion

    #region Конец игры
    public List<GameObject> MeshPlayer;

    public GameObject TargetPlayer;

    bool EndGameBool = false;
    public GameObject PivotCam;
    public GameObject CAMPivot;
    /// <summary>
    /// Only sets the flag; the fly-away and the time-scale slowdown run in Update.
    /// </summary>
    internal void EndGameScene()
    {
        EndGameBool = true;

    }

    bool otherEndGameBoo = false;

    /// <summary>
    /// Stops the four HUD tweens; used on pause and when the game ends.
    /// </summary>
    private void endTween()
    {
        GameLearnController.Instance.EndScoreTween();
        GameLearnController.Instance.EndOtherTween();
        GameLearnController.Instance.EndShieldTween();
        GameLearnController.Instance.EndTimerTween();
    }
    #endregion
}
