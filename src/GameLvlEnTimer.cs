using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GameLvlEnTimer : MonoBehaviour
{
    private bool Consider;
    public Text TimerText;
    private int ExtraTimer;
    public static GameLvlEnTimer Instance;
    public Gener Player;
    private float M;
    private float S;

    private int LvlNumber;
    private float AllOst;

    private void Awake()
    {
        this.Consider = true;
        this.ExtraTimer = 10;
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            // Removes only this component, leaving its GameObject alive.
            UnityEngine.Object.Destroy(this);
        }
    }

    private void Start()
    {
        this.LvlNumber = PlayerPrefs.GetInt("Lvl");
        this.AllOst = PlayerPrefsHelper.GetFloat("AllOst", 0f);
        base.StartCoroutine(this.DelTim(this.AllOst));
        base.StartCoroutine(this.SaveTim());
    }

    public void EndLvlTime()
    {
        DateTime now = DateTime.Now;
        PlayerPrefsHelper.SetInt("RealDay", now.Day);
        PlayerPrefsHelper.SetInt("RealHour", now.Hour);
        PlayerPrefsHelper.SetInt("RealMin", now.Minute);
        PlayerPrefsHelper.SetInt("RealSec", now.Second);
    }

    /// <summary>
    /// Counts down one second per call, then restarts itself; a starting value of 1 or less ends
    /// after one wait.
    /// </summary>
    private IEnumerator DelTim(float tim)
    {
        // Decrementing before the wait means the value 3 gives three one-second waits in total.
        tim -= 1f;
        yield return this.StartCoroutine(CoroutineUtil.WaitForRealSeconds(1f));
        if (tim > 0f)
        {
            base.StartCoroutine(this.DelTim(tim));
            yield break;
        }
        // Reached once the count is spent; the top-up is logged only below 10 iterations and
        // without unlimited energy.
        if (PlayerPrefsHelper.GetInt("Iteration", 0) < 10 && !PlayerPrefsHelper.GetBool("InfinityEnergy"))
        {
            CDebug.Log("add energy in game", null);
        }
        yield break;
    }

    private IEnumerator SaveTim()
    {
        // Stamps the time only while the menu is paused or idle; other states skip the stamp but
        // keep the loop running.
        if (NGameMenu.Instance.State == NGameMenu.NGameMenuState.Pause || NGameMenu.Instance.State == NGameMenu.NGameMenuState.None)
        {
            Instance.EndLvlTime();
        }
        yield return base.StartCoroutine(CoroutineUtil.WaitForRealSeconds(10f));
        base.StartCoroutine(this.SaveTim());
        yield break;
    }
}
