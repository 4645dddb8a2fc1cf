using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The level select: level n's button is at index n. It locks the buttons past "OpenLvl", counts
/// the stars saved under each level number and loads the game scene.
/// </summary>
public class MenuLvlController : MonoBehaviour
{
    public static MenuLvlController Instance;

    public ButtonInfo[] LvlButtons;

    void Awake()
    {
        if (Instance == null)
            Instance = this;
    }

    void Start()
    {
        int openLvl = PlayerPrefs.GetInt("OpenLvl", 0);
        for (int i = 0; i < LvlButtons.Length; i++)
            LvlButtons[i].Lock(i <= openLvl, PlayerPrefsHelper.GetInt(i.ToString(), 0));
    }

    /// <summary>
    /// The sum of the stars saved for levels 0 to 19.
    /// </summary>
    public int CountAllStars()
    {
        int stars = 0;
        for (int i = 0; i < 20; i++)
            stars += PlayerPrefsHelper.GetInt(i.ToString(), 0);
        return stars;
    }

    /// <summary>
    /// The caller has saved the level under "Lvl"; the game scene reads it.
    /// </summary>
    public void LoadLvl(int lvl)
    {
        SceneManager.LoadScene("game");
    }
}
