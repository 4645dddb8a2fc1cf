using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the energy ("Iteration", 10 at most) and gives one back every RestoreSeconds while it is
/// under 10 and "InfinityEnergy" is unset. The seconds left to the next one are kept in "AllOst",
/// and the time of the last count in "RealDay", "RealHour", "RealMin" and "RealSec", which
/// GameLvlEnTimer also writes while a level is paused.
/// </summary>
public class StoreTimerController : MonoBehaviour
{
    public const int MAX_ENERGY = 10;

    public static StoreTimerController Instance;

    public Text EnergyText;
    public float RestoreSeconds = 300f;

    float left;

    public int EnergyCount
    {
        get { return PlayerPrefsHelper.GetInt("Iteration", MAX_ENERGY); }
        set
        {
            PlayerPrefsHelper.SetInt("Iteration", value);
            EnergyText.text = value.ToString();
        }
    }

    void Awake()
    {
        if (Instance == null)
            Instance = this;
    }

    /// <summary>
    /// Gives back what came due while the menu was closed.
    /// </summary>
    void Start()
    {
        left = PlayerPrefsHelper.GetFloat("AllOst", RestoreSeconds);
        if (left <= 0)
            left = RestoreSeconds;
        if (PlayerPrefsHelper.HasKey("RealDay"))
            Restore((float)(DateTime.Now - StampTime()).TotalSeconds);
        EnergyCount = EnergyCount;
        Stamp();
    }

    void Update()
    {
        Restore(Time.unscaledDeltaTime);
        Stamp();
    }

    void Restore(float seconds)
    {
        if (EnergyCount >= MAX_ENERGY || PlayerPrefsHelper.GetBool("InfinityEnergy") || seconds <= 0)
            return;
        while (seconds >= left && EnergyCount < MAX_ENERGY)
        {
            seconds -= left;
            left = RestoreSeconds;
            EnergyCount = EnergyCount + 1;
        }
        left = EnergyCount < MAX_ENERGY ? left - seconds : RestoreSeconds;
    }

    /// <summary>
    /// The stamp holds no month: a day later than today is taken as last month's.
    /// </summary>
    DateTime StampTime()
    {
        DateTime now = DateTime.Now;
        DateTime month = new DateTime(now.Year, now.Month, 1);
        int day = PlayerPrefsHelper.GetInt("RealDay", now.Day);
        if (day > now.Day)
            month = month.AddMonths(-1);
        return month.AddDays(Math.Min(day, DateTime.DaysInMonth(month.Year, month.Month)) - 1)
            .AddHours(PlayerPrefsHelper.GetInt("RealHour", 0))
            .AddMinutes(PlayerPrefsHelper.GetInt("RealMin", 0))
            .AddSeconds(PlayerPrefsHelper.GetInt("RealSec", 0));
    }

    void Stamp()
    {
        DateTime now = DateTime.Now;
        PlayerPrefsHelper.SetFloat("AllOst", left);
        PlayerPrefsHelper.SetInt("RealDay", now.Day);
        PlayerPrefsHelper.SetInt("RealHour", now.Hour);
        PlayerPrefsHelper.SetInt("RealMin", now.Minute);
        PlayerPrefsHelper.SetInt("RealSec", now.Second);
    }
}
