/*
 * Runs one level of the game. On start it picks a goal from the saved level number: reach a score,
 * collect bombs, collect webs, or last out a countdown. It then tracks progress as other code
 * reports points and pickups, and declares a win when the goal is met. Progress comes in through
 * AddScoreCount and AddOtherCount, whose counter properties add to running totals and refresh the
 * HUD; every win path calls NGameMenu.OnWon and then EndGameScene. EndGame saves statistics,
 * stars, unlocks and per-level records to PlayerPrefs and fills the result panel through
 * StarVisible and ResultsLvl. Two values set in Start steer everything else: RealType decides
 * which counter can win, and otherLvlNumber picks the HUD layout, the countdown in Update and the
 * result layout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = System.Object;
using UnityEngine.Purchasing;
using Stores;
using UnityEngine.SceneManagement;


public class GameController : MonoBehaviour, OutputTextInterface {
    
    /// <summary>
    /// Set by the first instance that runs Awake; any later instance leaves it pointing at the
    /// first.
    /// </summary>
    public static GameController Instance;    

    /// <summary>
    /// Index of the level being played, read from the "Lvl" key in Awake. Levels 0 to 19 get goals
    /// in Start, and any other value leaves the goal fields as they were.
    /// </summary>
    internal int LvlNumber;
    /// <summary>
    /// Read from the "Controls" key with 3 as the default; nothing else in this class reads it.
    /// </summary>
    public int ControlID;    

    /// <summary>
    /// Unlock value as read in Awake; EndGame compares against the stored "OpenLvl" key, not this
    /// field.
    /// </summary>
    internal int LvlOpen;
    private int NeedWeb;
    /// <summary>
    /// Target for score goals. It is public, so when Start sets no goal it keeps whatever value it
    /// already had; multiplayer replaces it.
    /// </summary>
    public int NeedScore;
    private int NeedBomb;
    /// <summary>
    /// Countdown in seconds for timed levels. Update subtracts frame time from it, so it ends at or
    /// just below zero.
    /// </summary>
    private float NeedTime;            

    /// <summary>
    /// Raw totals behind the counter properties below; only those properties' setters change them.
    /// </summary>
    private int scoreCount;
    private int bombCount;
    private int webCount;    

    /// <summary>
    /// Which counter can end the level in a win. Tim is the countdown mode: reaching the score
    /// there does not win, and the level is won when the time runs out.
    /// </summary>
    enum TypeGame {
        Score,        
        Bomb,
        Web,
        Tim
    }    

    TypeGame RealType;    

    /// <summary>
    /// The setter adds the assigned value instead of replacing it, so ScoreCount = 100 raises the
    /// total by 100. In Score mode the total is capped at NeedScore: with NeedScore 1000 and 950
    /// banked, adding 100 gives 1050, which is cut to 1000 and shown as "1000 / 1000". Other modes
    /// show the bare number and have no cap.
    /// </summary>
    private int ScoreCount {
        get { return scoreCount; }
        set {
            scoreCount += value;
            if (RealType == TypeGame.Score) {
                if (scoreCount > NeedScore) {
                    scoreCount = NeedScore;
                }

                OutputText(ScoreCount.ToString() + " / " + NeedScore.ToString(), ScoreUiText);
                // Cancelling running tweens first stops quick successive gains from stacking
                // pulses. The text grows to 1.25x over 0.2 s, then shrinks back over 0.1 s once
                // that has finished.
                LeanTween.cancel(ScoreUiText.gameObject);
                LeanTween.scale(ScoreUiText.gameObject, new Vector3(1.25f, 1.25f, 1f), 0.2f);
                LeanTween.scale(ScoreUiText.gameObject, new Vector3(1f, 1f, 1f), 0.1f).setDelay(0.2f);
            } else {
                OutputText(ScoreCount.ToString(), ScoreUiText);
            }
        }
    }

    /// <summary>
    /// Accumulates like ScoreCount: BombCount = 1 counts one bomb and rewrites the "count / target"
    /// text in the second HUD slot. There is no cap.
    /// </summary>
    private int BombCount {
        get { return bombCount; }
        set {
            bombCount += value;            

            OutputText(BombCount.ToString() + " / " + NeedBomb.ToString(), OtherUiText);
        }
    }

    /// <summary>
    /// Same accumulating setter for webs. It shares OtherUiText with the bomb counter, since a
    /// level tracks only one of the two.
    /// </summary>
    private int WebCount {
        get { return webCount; }
        set {
            webCount += value;            

            OutputText(WebCount.ToString() + " / " + NeedWeb.ToString(), OtherUiText);
        }
    }    

    /// <summary>
    /// Loads the level choice, control setting and unlock value before Start uses them, and zeroes
    /// the elapsed-seconds counter.
    /// </summary>
    private void Awake() {        
        if (Instance == null) {
            Instance = this;
        }

        TimerGameCount = 0;        

        ControlID = PlayerPrefsHelper.GetInt("Controls", 3);

        LvlNumber = PlayerPrefs.GetInt("Lvl");
        LvlOpen = PlayerPrefs.GetInt("OpenLvl", 0);        
    }    

    /// <summary>
    /// Writes t into the given Text; every HUD and counter update in this class goes through it.
    /// </summary>
    public void OutputText(string t, Text otherText) {
        otherText.text = t;
    }    

    /// <summary>
    /// Starts the one-second game clock, sets the goal for LvlNumber, lets multiplayer override it,
    /// then lays out the HUD for the chosen otherLvlNumber. From level 1 on, levels cycle through
    /// score, bomb, web and timed goals, and the targets grow every four levels. Level 0 uses
    /// layout 0; later score levels use layout 1.
    /// </summary>
    private void Start()
    {
        StartCoroutine(TimerGame());               
        switch (LvlNumber) {
            case 0:         // задача: набрать 1000 очков            
                NeedScore = 1000;
                RealType = TypeGame.Score;                                
                otherLvlNumber = 0;
                break;
            case 1:         // задача: набрать 1250 очков            
                NeedScore = 1250;
                RealType = TypeGame.Score;                                
                otherLvlNumber = 1;
                break;
            case 2:         // задача: набрать 10 бомб            
                NeedBomb = 10;
                RealType = TypeGame.Bomb;                                
                otherLvlNumber = 2;
                break;
            case 3:         // задача: набрать 25 паутин            
                NeedWeb = 25;
                RealType = TypeGame.Web;                                
                otherLvlNumber = 3;
                break;
            case 4:         // задача: набрать 750 очков    
                NeedScore = 750;
                // NeedTime is in seconds: 60 here, then 180, 240 and 300 on later timed levels.
                NeedTime = 60;
                RealType = TypeGame.Tim;                                
                otherLvlNumber = 4;
                break;
            case 5:         // задача: набрать 2500 очков            
                NeedScore = 2500;
                RealType = TypeGame.Score;
                
                otherLvlNumber = 1;
                break;
            case 6:         // задача: набрать 20 бомб            
                NeedBomb = 20;
                RealType = TypeGame.Bomb;                                
                otherLvlNumber = 2;
                break;
            case 7:         // задача: набрать 45 паутин            
                NeedWeb = 45;
                RealType = TypeGame.Web;                                
                otherLvlNumber = 3;
                break;
            case 8:         // задача: набрать 1000 очков            
                NeedScore = 1000;
                NeedTime = 180;
                RealType = TypeGame.Tim;                                
                otherLvlNumber = 4;
                break;

            case 9:         // задача: набрать 4000 очков            
                NeedScore = 4000;
                RealType = TypeGame.Score;

                otherLvlNumber = 1;
                break;
            case 10:         // задача: набрать 40 бомб            
                NeedBomb = 40;
                RealType = TypeGame.Bomb;                                
                otherLvlNumber = 2;
                break;
            case 11:         // задача: набрать 80 паутин            
                NeedWeb = 80;
                RealType = TypeGame.Web;                                
                otherLvlNumber = 3;
                break;
            case 12:         // задача: набрать 1500 очков            
                NeedScore = 1500;
                NeedTime = 240;
                RealType = TypeGame.Tim;                                
                otherLvlNumber = 4;
                break;
            case 13:         // задача: набрать 8000 очков            
                NeedScore = 8000;
                RealType = TypeGame.Score;
                
                otherLvlNumber = 1;
                break;
            case 14:         // задача: набрать 70 бомб            
                NeedBomb = 70;
                RealType = TypeGame.Bomb;                                
                otherLvlNumber = 2;
                break;
            case 15:         // задача: набрать 130 паутин            
                NeedWeb = 130;
                RealType = TypeGame.Web;                                
                otherLvlNumber = 3;
                break;
            case 16:         // задача: набрать 1750 очков            
                NeedScore = 1750;
                NeedTime = 300;
                RealType = TypeGame.Tim;                                
                otherLvlNumber = 4;
                break;

            case 17:         // задача: набрать 15000 очков            
                NeedScore = 15000;
                RealType = TypeGame.Score;

                otherLvlNumber = 1;
                break;
            case 18:         // задача: набрать 120 бомб            
                NeedBomb = 120;
                RealType = TypeGame.Bomb;                                
                otherLvlNumber = 2;
                break;
            case 19:         // задача: набрать 200 паутин            
                NeedWeb = 200;
                RealType = TypeGame.Web;                                
                otherLvlNumber = 3;
                break;            
            // Any other level number changes nothing here. RealType stays Score, the first enum
            // member, and otherLvlNumber stays 0, which selects layout 0.
            default:
                break;            
        }

        // Multiplayer replaces whatever the level chose with a plain score race. Its target comes
        // from Glob, and it uses layout 0.
        if (Glob.instanse.isMulti) {
            NeedScore = Glob.instanse.MultiNeedScore;
            RealType = TypeGame.Score;                        
            otherLvlNumber = 0;
        }
        
        // Must come after the switch and the multiplayer block, because the layout prints the
        // NeedScore, NeedBomb, NeedWeb or NeedTime set above.
        LvlSwitch(otherLvlNumber);        
    }    
    
    /// <summary>
    /// Only the timed layout (otherLvlNumber 4) does anything here. The countdown runs only while
    /// TargetPlayer.grin.Start1 is false. It is shown as mm:ss from the TimeSpan's Minutes and
    /// Seconds parts, so 75.4 s left shows "01:15".
    /// </summary>
    void Update () {
        if (otherLvlNumber == 4) {
            if (NeedTime > 0) {
                if (!TargetPlayer.grin.Start1) {
                    TimeSpan t = TimeSpan.FromSeconds(NeedTime);
                    TimerUiText.text = string.Format("{0:00}:{1:00}", t.Minutes, t.Seconds);
                    NeedTime -= Time.deltaTime;
                }
            } else if (Time.timeScale == 1) {                
                NGameMenu.Instance.OnWon();
                EndGameScene();
                GameLearnController.Instance.ShopBtn_2.SetActive(false);
                ShadowEndGame.gameObject.SetActive(true);
            }            
        }
    }   

    /// <summary>
    /// Adds count to the level score and to the saved "MoneyBox" and "TotalScore" totals. The saved
    /// totals always get the full count, even when the level score is capped. In the example on
    /// ScoreCount they gain 100 while the level score gains 50. Only Score mode can win here.
    /// </summary>
    internal void AddScoreCount(int count) {
        ScoreCount = count;
        PlayerPrefs.SetInt("MoneyBox", PlayerPrefs.GetInt("MoneyBox", 0) + count);
        PlayerPrefsHelper.SetInt("TotalScore", PlayerPrefsHelper.GetInt("TotalScore", 0) + count);        

        if (ScoreCount >= NeedScore && RealType == TypeGame.Score) {            
            NGameMenu.Instance.OnWon();
            EndGameScene();
            GameLearnController.Instance.ShopBtn_2.SetActive(false);
            ShadowEndGame.gameObject.SetActive(true);
        } 
    }

    /// <summary>
    /// typeID 0 is a bomb and 1 a web. A pickup counts only when it matches the level's goal;
    /// anything else is ignored. Each counted pickup shows the AddProgressTask icon sliding up from
    /// y -40 to 5 over 0.5 s, after which CloseAdd hides it.
    /// </summary>
    internal void AddOtherCount(int typeID) {
        if (RealType == TypeGame.Bomb && typeID == 0) {
            BombCount = 1;
            // The win check runs before the popup, so the winning pickup still shows its icon.
            if (BombCount >= NeedBomb) {                
                NGameMenu.Instance.OnWon();
                EndGameScene();
                GameLearnController.Instance.ShopBtn_2.SetActive(false);
                ShadowEndGame.gameObject.SetActive(true);
            }

            AddProgressTask.gameObject.SetActive(true);
            AddProgressTask.sprite = ScoreSpr[1];
            AddProgressTask.gameObject.transform.localPosition = new Vector3(138f, -40f, 0f);
            // setIgnoreTimeScale keeps the slide and its CloseAdd callback running even while
            // Time.timeScale is 0.
            LeanTween.moveLocal(AddProgressTask.gameObject, new Vector3(138f, 5f, 0f), 0.5f).setOnComplete(CloseAdd).setIgnoreTimeScale(true);
        } else if (RealType == TypeGame.Web && typeID == 1) {
            WebCount = 1;
            if (WebCount >= NeedWeb) {
                NGameMenu.Instance.OnWon();
                EndGameScene();
                GameLearnController.Instance.ShopBtn_2.SetActive(false);
                ShadowEndGame.gameObject.SetActive(true);
            }

            AddProgressTask.gameObject.SetActive(true);
            AddProgressTask.sprite = ScoreSpr[2];
            AddProgressTask.gameObject.transform.localPosition = new Vector3(138f, -40f, 0f);
            LeanTween.moveLocal(AddProgressTask.gameObject, new Vector3(138f, 5f, 0f), 0.5f).setOnComplete(CloseAdd).setIgnoreTimeScale(true);
        }        
    }

    /// <summary>
    /// Completion callback of the pickup slide; hides the icon until the next counted pickup.
    /// </summary>
    private void CloseAdd () {
        AddProgressTask.gameObject.SetActive(false);
    }

    /// <summary>
    /// Stops the HUD tweens driven by GameLearnController and hands over to Gener.EndGameScene.
    /// Every win path calls this right after NGameMenu.OnWon.
    /// </summary>
    internal void EndGameScene() {
        GameLearnController.Instance.ShopBtn_2.SetActive(false);
        GameLearnController.Instance.EndScoreTween();
        GameLearnController.Instance.EndOtherTween();
        GameLearnController.Instance.EndShieldTween();
        GameLearnController.Instance.EndTimerTween();                

        Gener.Instance.EndGameScene();
    }

    /// <summary>
    /// Saves stats and records, unlocks levels and fills in the result panel, as a win or a loss
    /// by Glob.instanse.isWinner.
    /// </summary>
    internal void EndGame() {
        GameLearnController.Instance.ShopBtn_2.SetActive(false);
        GameLearnController.Instance.EndScoreTween();
        GameLearnController.Instance.EndOtherTween();
        GameLearnController.Instance.EndShieldTween();
        GameLearnController.Instance.EndTimerTween();
        
		if (Glob.instanse.isWinner) {
			Debug.Log ("You win");
		} else {
			Debug.Log ("You lost");			
		}			

        // Shows the result panel and puts the restart button into its restart look before the
        // panel content is filled below.
        EndGamePanel.SetActive(true);
        BackGroundRestartBtn.sprite = RestartSprite;
        RestartIcon.enabled = true;

        // This runs on wins and losses alike. The level counters are added to lifetime float
        // totals, so a level with 3 bombs adds 3 to "AllBombStatic".
        PlayerPrefsHelper.SetFloat("AllScoreStatic", PlayerPrefsHelper.GetFloat("AllScoreStatic", 0f) + ScoreCount);
        PlayerPrefsHelper.SetFloat("AllBombStatic", PlayerPrefsHelper.GetFloat("AllBombStatic", 0f) + BombCount);
        PlayerPrefsHelper.SetFloat("AllWebStatic", PlayerPrefsHelper.GetFloat("AllWebStatic", 0f) + WebCount);                
    
        // The per-level key is the level number as a string. It keeps the highest
        // Gener.Instance.LifeImg.Count seen, the same count StarVisible lights as stars, and is
        // never lowered.
        if (PlayerPrefsHelper.GetInt(LvlNumber.ToString(), 0) < Gener.Instance.LifeImg.Count) {
            PlayerPrefsHelper.SetInt(LvlNumber.ToString(), Gener.Instance.LifeImg.Count);
        }
        
        // For level n below 19, level n + 1 opens once CountAllStars() reaches 2 × (n + 1);
        // otherwise n itself is the unlock value. Finishing level 4 with 10 stars in total gives
        // 5; with 9 it gives 4. Level 19 gives 19, and any other number leaves 0.
        int curOpen = 0;        
        switch (LvlNumber) {
            case 0:                
                if (MenuLvlController.Instance.CountAllStars() >= 2) {
                    curOpen = 1;                
                } else {
                    curOpen = 0;
                }
                break;
            case 1:                
                if (MenuLvlController.Instance.CountAllStars() >= 4) {
                    curOpen = 2;
                } else {
                    curOpen = 1;
                }
                break;
            case 2:                
                if (MenuLvlController.Instance.CountAllStars() >= 6) {
                    curOpen = 3;
                } else {
                    curOpen = 2;
                }
                break;
            case 3:                
                if (MenuLvlController.Instance.CountAllStars() >= 8) {
                    curOpen = 4;
                } else {
                    curOpen = 3;
                }
                break;
            case 4:                                    
                if (MenuLvlController.Instance.CountAllStars() >= 10) {
                    curOpen = 5;
                } else {
                    curOpen = 4;
                }
                break;
            case 5:                                       
                if (MenuLvlController.Instance.CountAllStars() >= 12) {
                    curOpen = 6;
                } else {
                    curOpen = 5;
                }
                break;
            case 6:                                       
                if (MenuLvlController.Instance.CountAllStars() >= 14) {
                    curOpen = 7;
                } else {
                    curOpen = 6;
                }
                break;
            case 7:                                       
                if (MenuLvlController.Instance.CountAllStars() >= 16) {
                    curOpen = 8;
                } else {
                    curOpen = 7;
                }
                break;
            case 8:                                       
                if (MenuLvlController.Instance.CountAllStars() >= 18) {
                    curOpen = 9;
                } else {
                    curOpen = 8;
                }
                break;
            case 9:                                       
                if (MenuLvlController.Instance.CountAllStars() >= 20) {
                    curOpen = 10;
                } else {
                    curOpen = 9;
                }
                break;
            case 10:                                       
                if (MenuLvlController.Instance.CountAllStars() >= 22) {
                    curOpen = 11;
                } else {
                    curOpen = 10;
                }
                break;
            case 11:                                       
                if (MenuLvlController.Instance.CountAllStars() >= 24) {
                    curOpen = 12;
                } else {
                    curOpen = 11;
                }
                break;
            case 12:                                       
                if (MenuLvlController.Instance.CountAllStars() >= 26) {
                    curOpen = 13;
                } else {
                    curOpen = 12;
                }
                break;
            case 13:                                       
                if (MenuLvlController.Instance.CountAllStars() >= 28) {
                    curOpen = 14;
                } else {
                    curOpen = 13;
                }
                break;
            case 14:                                       
                if (MenuLvlController.Instance.CountAllStars() >= 30) {
                    curOpen = 15;
                } else {
                    curOpen = 14;
                }
                break;
            case 15:                                       
                if (MenuLvlController.Instance.CountAllStars() >= 32) {
                    curOpen = 16;
                } else {
                    curOpen = 15;
                }
                break;
            case 16:                                       
                if (MenuLvlController.Instance.CountAllStars() >= 34) {
                    curOpen = 17;
                } else {
                    curOpen = 16;
                }
                break;
            case 17:                                       
                if (MenuLvlController.Instance.CountAllStars() >= 36) {
                    curOpen = 18;
                } else {
                    curOpen = 17;
                }
                break;
            case 18:                                       
                if (MenuLvlController.Instance.CountAllStars() >= 38) {
                    curOpen = 19;
                } else {
                    curOpen = 18;
                }
                break;
            case 19:                
                curOpen = 19;
                break;
            default:                
                break;            
        }
        CDebug.Log("open lvl " + curOpen + "\nstars " +MenuLvlController.Instance.CountAllStars(), null);
        // "OpenLvl" is only ever raised here, so a weak replay of an early level cannot relock
        // later ones.
        if (curOpen > PlayerPrefs.GetInt("OpenLvl", 0)) {            
            PlayerPrefs.SetInt("OpenLvl", curOpen);            
        }
        // StarVisible reads the unlock state to decide whether to offer the next level. ResultsLvl
        // lays out the records by otherLvlNumber.
        StarVisible(Glob.instanse.isWinner, Gener.Instance.LifeImg.Count);        
        ResultsLvl(otherLvlNumber);
    }

    /// <summary>
    /// Sets up the HUD for a layout number from Start. Layouts 0 and 1 show "score / target".
    /// Layouts 2 and 3 show a plain score plus a bomb or web "count / target" with its icon. Layout
    /// 4 adds the countdown. Layout 0 also sets RealType to Score again.
    /// </summary>
    private void LvlSwitch(int i) {
        switch (i) {
            case 0:
                ScoreImg.sprite = ScoreSpr[0];
                RealType = TypeGame.Score;
                OutputText(ScoreCount.ToString() + " / " + NeedScore.ToString(), ScoreUiText);

                GameLearnController.Instance.StartScoreTween();
                GameLearnController.Instance.NoOtherInfo();
                break;            
            case 1:
                GameLearnController.Instance.StartScoreTween();
                GameLearnController.Instance.NoOtherInfo();
                ScoreImg.sprite = ScoreSpr[0];
                OutputText("00:00", TimerUiText);                
                OutputText(ScoreCount.ToString() + " / " + NeedScore.ToString(), ScoreUiText);
                break;                            
            case 2:                
                GameLearnController.Instance.StartScoreTween();
                GameLearnController.Instance.StartOtherTween();
                ScoreImg.sprite = ScoreSpr[0];
                OutputText("0", ScoreUiText);
                OtherCount.sprite = ScoreSpr[1];
                OutputText(BombCount.ToString() + " / " + NeedBomb.ToString(), OtherUiText);
                break;
            case 3:                
                GameLearnController.Instance.StartScoreTween();
                GameLearnController.Instance.StartOtherTween();
                ScoreImg.sprite = ScoreSpr[0];
                OutputText("00:00", TimerUiText);
                OutputText("0", ScoreUiText);
                OtherCount.sprite = ScoreSpr[2];
                OutputText(WebCount.ToString() + " / " + NeedWeb.ToString(), OtherUiText);
                break;
            case 4:                
                GameLearnController.Instance.StartTimerTween();
                GameLearnController.Instance.StartScoreTween();
                GameLearnController.Instance.NoOtherInfo();
                ScoreImg.sprite = ScoreSpr[0];
                // Shows the starting countdown in the same mm:ss form Update uses, so 60 s shows
                // "01:00".
                TimeSpan t = TimeSpan.FromSeconds(NeedTime);
                OutputText(string.Format("{0:00}:{1:00}", t.Minutes, t.Seconds), TimerUiText);
                OutputText(ScoreCount.ToString() + " / " + NeedScore.ToString(), ScoreUiText);
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// True when the unlock value saved under "OpenLvl" is past this level.
    /// </summary>
    private bool isNextLvlUnlocked() {
        return PlayerPrefsHelper.GetInt("OpenLvl", 0) > LvlNumber;
    }

    /// <summary>
    /// enabl is the win flag and count the star count. On a win it grants count experience, shows
    /// the win art and sound, and offers the next level when that level is unlocked and this is not
    /// level 19. It then lights the first count stars and animates them; count must not exceed
    /// StarWinCount.Length. On a loss, unpaid players get the shop button, paid players see a
    /// disabled next-level button, and all stars are hidden.
    /// </summary>
    private void StarVisible(bool enabl, int count) {
            
        if (enabl == true) {
            ExpControl.Instance.AddExp(count);
            
            WinAndLoseImg.sprite = WinSpite;            
            SoundPlayer.Instance.Play("win", 1f);                                    
            if (isNextLvlUnlocked() == true && LvlNumber < 19) {		                
                RestartBtn.SetActive(false);
                NextLvlBtn.SetActive(true);
                RestartBtn_2.SetActive(true);
                // Unpaid players get ShopBtn_1 beside the next-level button. Paid players get
                // neither shop button, and ShopBtn_1's image and button are switched off as well
                // as the object.
                if (!PlayerPrefsHelper.GetBool("Paid")) {
                    ShopBtn_1.SetActive(true);
                    ShopBtn_2.SetActive(false);
                } else {
                    ShopBtn_1.GetComponent<Image>().enabled = false;
                    ShopBtn_1.GetComponent<Button>().interactable = false;
                    ShopBtn_1.SetActive(false);
                    ShopBtn_2.SetActive(false);
                }
			} 
			
			for(int i = 0; i < count; i++)
			{
				StarWinCount[i].SetActive(true);				
			}
			
			EffectStar(count);
			
		} else if (enabl == false) {
            if (!PlayerPrefsHelper.GetBool("Paid")) {
                ShopBtn_1.SetActive(false);
                ShopBtn_2.SetActive(true);
            } else {
                RestartBtn.SetActive(false);
                NextLvlBtn.SetActive(true);
                RestartBtn_2.SetActive(true);
                NextLvlBtn.GetComponent<Button>().interactable = false;
                IconNextLvl.SetActive(false);
                ShopBtn_1.GetComponent<Image>().enabled = false;
                ShopBtn_1.GetComponent<Button>().interactable = false;
                ShopBtn_2.SetActive(false);
            }
			
			WinAndLoseImg.sprite = LoseSprite;						
			SoundPlayer.Instance.Play("loose", 1f);
			
			for(int i = 0; i < StarWinCount.Length; i++)
			{								
				StarWinCount[i].SetActive(false);
			}
		}
    }  

    /// <summary>
    /// Pulses each lit star to 3x and back, 0.5 s each way, with each star starting 0.5 s after the
    /// one before. With three stars the last pulse ends at 2 s. The tweens ignore time scale, so
    /// they also play while Time.timeScale is 0. Counts other than 1 to 3 get no animation.
    /// </summary>
    private void EffectStar(int i)
    {
	switch (i)
	{
		case 1:
		LeanTween.scale(StarWinCount[0], new Vector3(3f, 3f, 3f), 0.5f).setIgnoreTimeScale(true);
		LeanTween.scale(StarWinCount[0], new Vector3(1f, 1f, 1f), 0.5f).setIgnoreTimeScale(true).setDelay(0.5f);
		break;
		
		case 2:
		LeanTween.scale(StarWinCount[0], new Vector3(3f, 3f, 3f), 0.5f).setIgnoreTimeScale(true);
		LeanTween.scale(StarWinCount[0], new Vector3(1f, 1f, 1f), 0.5f).setIgnoreTimeScale(true).setDelay(0.5f);
		LeanTween.scale(StarWinCount[1], new Vector3(3f, 3f, 3f), 0.5f).setIgnoreTimeScale(true).setDelay(0.5f);
		LeanTween.scale(StarWinCount[1], new Vector3(1f, 1f, 1f), 0.5f).setIgnoreTimeScale(true).setDelay(1.0f);		
		break;
		
		case 3:
		LeanTween.scale(StarWinCount[0], new Vector3(3f, 3f, 3f), 0.5f).setIgnoreTimeScale(true);
		LeanTween.scale(StarWinCount[0], new Vector3(1f, 1f, 1f), 0.5f).setIgnoreTimeScale(true).setDelay(0.5f);
		LeanTween.scale(StarWinCount[1], new Vector3(3f, 3f, 3f), 0.5f).setIgnoreTimeScale(true).setDelay(0.5f);
		LeanTween.scale(StarWinCount[1], new Vector3(1f, 1f, 1f), 0.5f).setIgnoreTimeScale(true).setDelay(1.0f);		
		LeanTween.scale(StarWinCount[2], new Vector3(3f, 3f, 3f), 0.5f).setIgnoreTimeScale(true).setDelay(1.0f);
		LeanTween.scale(StarWinCount[2], new Vector3(1f, 1f, 1f), 0.5f).setIgnoreTimeScale(true).setDelay(1.5f);
		break;
	}
    }			

    /// <summary>
    /// Scratch copies of the saved records, reloaded by ResultsLvl on every call.
    /// </summary>
    private int BestTimer;
    private int BestScore;

    /// <summary>
    /// Writes and shows the records for result layout i. A lower time is better, with 0 meaning no
    /// record yet; a higher score is better. Best-time texts are built from the value read before
    /// this run's update, and a new best time is shown from the current run instead. This runs on
    /// wins and losses alike.
    /// </summary>
    private void ResultsLvl(int i) {
        switch (i) {
            case 0:
                BestTimer = PlayerPrefs.GetInt("BestTimer" + LvlNumber, 0);
                // Cases 0 and 1 are identical. The goal there is a score, so only time is
                // recorded, and the record score line just repeats the target.
                if (TimerGameCount < BestTimer || BestTimer == 0) {
                    PlayerPrefs.SetInt("BestTimer" + LvlNumber, TimerGameCount);
                }

                RecordTimerText.gameObject.SetActive(true);
                ScoreTimerText.gameObject.SetActive(true);

                // Splits seconds into whole minutes and leftover seconds, each padded to two
                // digits: 135 s gives 2 and 15, shown as "02:15".
                MinRec = BestTimer / 60;
                SecRec = BestTimer - MinRec * 60;

                Min = TimerGameCount / 60;
                Sec = TimerGameCount - Min * 60;

                if (BestTimer == 0 || BestTimer > TimerGameCount) {
                    RecordTimerText.text = (Min < 10 ? "0" + Min.ToString() : Min.ToString()) + ":" + (Sec < 10 ? "0" + Sec.ToString() : Sec.ToString());
                    RecordScoreText.text = NeedScore.ToString();
                } else {
                    RecordTimerText.text = (MinRec < 10 ? "0" + MinRec.ToString() : MinRec.ToString()) + ":" + (SecRec < 10 ? "0" + SecRec.ToString() : SecRec.ToString());
                    RecordScoreText.text = NeedScore.ToString();
                }

                ScoreTimerText.text = (Min < 10 ? "0" + Min.ToString() : Min.ToString()) + ":" + (Sec < 10 ? "0" + Sec.ToString() : Sec.ToString());
                ScoreText.text = ScoreCount.ToString();

                break;
            case 1:
                BestTimer = PlayerPrefs.GetInt("BestTimer" + LvlNumber, 0);
                if (TimerGameCount < BestTimer || BestTimer == 0) {
                    PlayerPrefs.SetInt("BestTimer" + LvlNumber, TimerGameCount);
                }

                RecordTimerText.gameObject.SetActive(true);
                ScoreTimerText.gameObject.SetActive(true);

                MinRec = BestTimer / 60;
                SecRec = BestTimer - MinRec * 60;

                Min = TimerGameCount / 60;
                Sec = TimerGameCount - Min * 60;

                if (BestTimer == 0 || BestTimer > TimerGameCount) {
                    RecordTimerText.text = (Min < 10 ? "0" + Min.ToString() : Min.ToString()) + ":" + (Sec < 10 ? "0" + Sec.ToString() : Sec.ToString());
                    RecordScoreText.text = NeedScore.ToString();
                } else {
                    RecordTimerText.text = (MinRec < 10 ? "0" + MinRec.ToString() : MinRec.ToString()) + ":" + (SecRec < 10 ? "0" + SecRec.ToString() : SecRec.ToString());
                    RecordScoreText.text = NeedScore.ToString();
                }

                ScoreTimerText.text = (Min < 10 ? "0" + Min.ToString() : Min.ToString()) + ":" + (Sec < 10 ? "0" + Sec.ToString() : Sec.ToString());
                ScoreText.text = ScoreCount.ToString();
                break;

            case 2:
                BestTimer = PlayerPrefs.GetInt("BestTimer" + LvlNumber, 0);
                BestScore = PlayerPrefs.GetInt("BestScore" + LvlNumber, 0);
                // Bomb and web levels keep both a best score and a best time. BestScore is updated
                // in memory too, so the record text shows the new value straight away.
                if (BestScore < ScoreCount || BestScore == 0) {
                    PlayerPrefs.SetInt("BestScore" + LvlNumber, ScoreCount);
                    BestScore = ScoreCount;
                }
                RecordScoreText.text = BestScore.ToString();

                if (TimerGameCount < BestTimer || BestTimer == 0) {
                    PlayerPrefs.SetInt("BestTimer" + LvlNumber, TimerGameCount);
                }

                RecordTimerText.gameObject.SetActive(true);
                ScoreTimerText.gameObject.SetActive(true);
                
                MinRec = BestTimer / 60;
                SecRec = BestTimer - MinRec * 60;

                Min = TimerGameCount / 60;
                Sec = TimerGameCount - Min * 60;

                if (BestTimer == 0 || BestTimer > TimerGameCount) {
                    RecordTimerText.text = (Min < 10 ? "0" + Min.ToString() : Min.ToString()) + ":" + (Sec < 10 ? "0" + Sec.ToString() : Sec.ToString());                    
                } else {
                    RecordTimerText.text = (MinRec < 10 ? "0" + MinRec.ToString() : MinRec.ToString()) + ":" + (SecRec < 10 ? "0" + SecRec.ToString() : SecRec.ToString());
                }

                ScoreTimerText.text = (Min < 10 ? "0" + Min.ToString() : Min.ToString()) + ":" + (Sec < 10 ? "0" + Sec.ToString() : Sec.ToString());
                ScoreText.text = ScoreCount.ToString();
                break;
            case 3:
                BestTimer = PlayerPrefs.GetInt("BestTimer" + LvlNumber, 0);
                BestScore = PlayerPrefs.GetInt("BestScore" + LvlNumber, 0);
                if (BestScore < ScoreCount || BestScore == 0) {
                    PlayerPrefs.SetInt("BestScore" + LvlNumber, ScoreCount);
                    BestScore = ScoreCount;
                }
                RecordScoreText.text = BestScore.ToString();

                if (TimerGameCount < BestTimer || BestTimer == 0) {
                    PlayerPrefs.SetInt("BestTimer" + LvlNumber, TimerGameCount);
                }

                RecordTimerText.gameObject.SetActive(true);
                ScoreTimerText.gameObject.SetActive(true);
                
                MinRec = BestTimer / 60;
                SecRec = BestTimer - MinRec * 60;

                Min = TimerGameCount / 60;
                Sec = TimerGameCount - Min * 60;

                if (BestTimer == 0 || BestTimer > TimerGameCount) {
                    RecordTimerText.text = (Min < 10 ? "0" + Min.ToString() : Min.ToString()) + ":" + (Sec < 10 ? "0" + Sec.ToString() : Sec.ToString());                    
                } else {
                    RecordTimerText.text = (MinRec < 10 ? "0" + MinRec.ToString() : MinRec.ToString()) + ":" + (SecRec < 10 ? "0" + SecRec.ToString() : SecRec.ToString());
                }

                ScoreTimerText.text = (Min < 10 ? "0" + Min.ToString() : Min.ToString()) + ":" + (Sec < 10 ? "0" + Sec.ToString() : Sec.ToString());
                ScoreText.text = ScoreCount.ToString();
                break;
            case 4:
                // Timed levels store the remaining countdown, truncated to whole seconds, only
                // when it is below the stored value. The record text shows the value read before
                // that write.
                BestTimer = PlayerPrefs.GetInt("BestTimer" + LvlNumber, 0);
                if (NeedTime < BestTimer) {
                    PlayerPrefs.SetInt("BestTimer" + LvlNumber, (int)NeedTime);
                }
                TimeSpan t = TimeSpan.FromSeconds(BestTimer);
                RecordTimerText.text = string.Format("{0:00}:{1:00}", t.Minutes, t.Seconds);

                // This run's own time is the countdown left, in the same mm:ss form.
                TimeSpan t2 = TimeSpan.FromSeconds(NeedTime);
                ScoreTimerText.text = string.Format("{0:00}:{1:00}", t2.Minutes, t2.Seconds);

                BestScore = PlayerPrefs.GetInt("BestScore" + LvlNumber, 0);
                if (BestScore < ScoreCount || BestScore == 0) {
                    PlayerPrefs.SetInt("BestScore" + LvlNumber, ScoreCount);
                    BestScore = ScoreCount;
                }

                RecordTimerText.gameObject.SetActive(true);
                ScoreTimerText.gameObject.SetActive(true);

                RecordScoreText.text = BestScore.ToString();
                ScoreText.text = ScoreCount.ToString();
                break;
            default:
                break;
        }

    }    

    /// <summary>
    /// Moving on costs energy. "Iteration" (default 10) is spent first, and it is decremented even
    /// when InfinityEnergy or Paid is set. When it is at 0 or below, one "iterationCount" is spent
    /// instead. With neither available and no InfinityEnergy or Paid, the click does nothing.
    /// </summary>
    public void NextLvlBtnClick() {
        // Level 19 has no next level, so the click does nothing there.
        if (LvlNumber < 19) {
            if ((PlayerPrefsHelper.GetInt("Iteration", 10) > 0) || (PlayerPrefsHelper.GetBool("InfinityEnergy")) || (PlayerPrefsHelper.GetBool("Paid"))) {
                // Iteration is reduced even when only InfinityEnergy or Paid let the click
                // through, so it can go below zero: 0 becomes -1.
                PlayerPrefsHelper.SetInt("Iteration", PlayerPrefsHelper.GetInt("Iteration", 10) - 1);
                // Starts a chain: the button shrinks to half size over 0.15 s,
                // NextLvlBtnTweenProcess then scales RestartBtn to full size, and NextLvlTweenEnd
                // finally changes the level.
                LeanTween.scale(NextLvlBtn, new Vector3(0.5f, 0.5f, 0.5f), 0.15f).setOnComplete(NextLvlBtnTweenProcess).setIgnoreTimeScale(true);

            } else if ((PlayerPrefsHelper.GetInt("Iteration", 10) <= 0) && (PlayerPrefsHelper.GetInt("iterationCount", 0) > 0 && !PlayerPrefsHelper.GetBool("InfinityEnergy"))) {

                PlayerPrefsHelper.SetInt("iterationCount", PlayerPrefsHelper.GetInt("iterationCount", 0) - 1);
                LeanTween.scale(NextLvlBtn, new Vector3(0.5f, 0.5f, 0.5f), 0.15f).setOnComplete(NextLvlBtnTweenProcess).setIgnoreTimeScale(true);

            } else if ((PlayerPrefsHelper.GetInt("Iteration", 10) <= 0) && (PlayerPrefsHelper.GetInt("iterationCount", 0) <= 0) && !PlayerPrefsHelper.GetBool("InfinityEnergy")) {

            }            
        }
    }   
    
    /// <summary>
    /// Counts whole seconds spent in the Playing state into TimerGameCount, which the time records
    /// use. Each tick starts a fresh coroutine instead of looping, and it keeps going for as long
    /// as Unity runs this component's coroutines.
    /// </summary>
    private IEnumerator TimerGame() {
        yield return new WaitForSeconds(1);
        if (NGameMenu.Instance.State == NGameMenu.NGameMenuState.Playing) {
            TimerGameCount++;
        }
        StartCoroutine(TimerGame());
    } 

    /// <summary>
    /// Second step of the next-level chain, called when the button shrink finishes.
    /// </summary>
    private void NextLvlBtnTweenProcess() {
        LeanTween.scale(RestartBtn, new Vector3(1f, 1f, 1f), 0.15f).setOnComplete(NextLvlTweenEnd).setIgnoreTimeScale(true);        
    }

    /// <summary>
    /// Saves the next level number under "Lvl", the key Awake reads into LvlNumber, then asks
    /// NGameMenu to restart.
    /// </summary>
    private void NextLvlTweenEnd() {
        PlayerPrefs.SetInt("Lvl", LvlNumber + 1);
        NGameMenu.Instance.OnRestartButton_Click();        
    }      
        
    //--TEXT--//
    int MinRec;
    /// <summary>
    /// Scratch parts filled by ResultsLvl: MinRec and SecRec hold the stored record's minutes and
    /// seconds, and Min and Sec hold this run's.
    /// </summary>
    int SecRec;
    int Min;
    int Sec;

    [Header("UI variable")]
    public Text TimerUiText;    
    public Text ScoreUiText;    
    public Text OtherUiText;    
    public Image ScoreImg;    
    public Image OtherCount;             
    public GameObject IconNextLvl;

    [Space(5)]
    [Header("Обьекты панели окончания игры")]
    public GameObject EndGamePanel;    
    /// <summary>
    /// Star objects on the result panel, in order. StarVisible lights the first N, and EffectStar
    /// animates up to three.
    /// </summary>
    public GameObject[] StarWinCount;    
    public Sprite WinSpite;        
    public Sprite LoseSprite;    
    public Image WinAndLoseImg;            
    public Text RecordTimerText;
    public Text RecordScoreText;
    public Text ScoreTimerText;
    public Text ScoreText;
    /// <summary>
    /// Icons indexed by goal: 0 score, 1 bomb, 2 web. They are used for the HUD icons and the
    /// pickup popup.
    /// </summary>
    public Sprite[] ScoreSpr;
    public Image BackGroundRestartBtn;
    public Image RestartIcon;
    public Sprite RestartSprite;

    float DefaultGameTimer;

    /// <summary>
    /// Its grin.Start1 flag holds the countdown in Update.
    /// </summary>
    public Gener TargetPlayer;    

    public Image ShadowEndGame;    

    /// <summary>
    /// HUD and result layout chosen in Start: 0 or 1 score, 2 bomb, 3 web, 4 timed.
    /// </summary>
    internal int otherLvlNumber;    

    public GameObject NextLvlBtn;
    public GameObject RestartBtn;
    public GameObject RestartBtn_2;
    public GameObject ShopBtn_1;
    public GameObject ShopBtn_2;    
    /// <summary>
    /// Seconds of play counted by TimerGame, zeroed in Awake.
    /// </summary>
    int TimerGameCount;
    /// <summary>
    /// Popup icon for counted pickups; AddOtherCount shows it and CloseAdd hides it.
    /// </summary>
    public Image AddProgressTask;
}
