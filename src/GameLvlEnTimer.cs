/*
 * Counts a stored AllOst value down in real-time seconds and, every 10 real seconds while the menu
 * is paused or in its None state, saves the current wall-clock day, hour, minute and second. Start
 * launches both coroutines; each one reschedules itself instead of looping. The first instance
 * becomes the shared Instance.
 */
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
        Consider = true;
        ExtraTimer = 10;
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            // Only this component is removed, not its GameObject.
            Destroy(this);
        }
    }

    private void Start()
    {
        LvlNumber = PlayerPrefs.GetInt("Lvl");
        AllOst = PlayerPrefsHelper.GetFloat("AllOst", 0f);
        StartCoroutine(DelTim(AllOst));
        StartCoroutine(SaveTim());
    }

    public void EndLvlTime()
    {
        DateTime now = DateTime.Now;
        PlayerPrefsHelper.SetInt("RealDay", now.Day);
        PlayerPrefsHelper.SetInt("RealHour", now.Hour);
        PlayerPrefsHelper.SetInt("RealMin", now.Minute);
        PlayerPrefsHelper.SetInt("RealSec", now.Second);
    }

    private IEnumerator DelTim(float tim)
    {
        // Example: AllOst 3 ticks through 2, 1, 0, so the final check runs after about 3 seconds;
        // AllOst 0 reaches it after one second.
        tim -= 1f;
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(1f));
        if (tim > 0f)
        {
            StartCoroutine(DelTim(tim));
            yield break;
        }
        if (PlayerPrefsHelper.GetInt("Iteration", 0) < 10 && !PlayerPrefsHelper.GetBool("InfinityEnergy"))
        {
            CDebug.Log("add energy in game", null);
        }
    }

    private IEnumerator SaveTim()
    {
        if (NGameMenu.Instance.State == NGameMenu.NGameMenuState.Pause || NGameMenu.Instance.State == NGameMenu.NGameMenuState.None)
        {
            // Goes through the static Instance rather than this component.
            Instance.EndLvlTime();
        }
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(10f));
        // Restarting itself repeats the save every 10 real seconds.
        StartCoroutine(SaveTim());
    }
}
