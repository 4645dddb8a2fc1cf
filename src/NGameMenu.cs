using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The game scene's menu: its state and the pause, resume, restart and menu buttons.
/// </summary>
public class NGameMenu : MonoBehaviour
{
    public enum NGameMenuState
    {
        None,
        Playing,
        Pause,
        Win,
        Loss
    }

    public static NGameMenu Instance;

    public NGameMenuState State = NGameMenuState.None;

    public GameObject pauseButton;
    public GameObject menuButton;
    public GameObject restartButton;
    public GameObject playBackButton;

    void Awake()
    {
        if (Instance == null)
            Instance = this;
    }

    void Start()
    {
        State = NGameMenuState.Playing;
        Time.timeScale = 1;
    }

    /// <summary>
    /// Safe to repeat: ForcePause calls it every frame while an ad shows.
    /// </summary>
    public void OnPauseButton_Click()
    {
        State = NGameMenuState.Pause;
        pauseButton.SetActive(false);
        menuButton.SetActive(true);
        restartButton.SetActive(true);
        playBackButton.SetActive(true);
        Gener.Instance.pouseOn();
    }

    /// <summary>
    /// The caller resumes the game itself (Gener.pouseOff).
    /// </summary>
    public void OnPlayBackButton_Click()
    {
        State = NGameMenuState.Playing;
        menuButton.SetActive(false);
        restartButton.SetActive(false);
        playBackButton.SetActive(false);
        pauseButton.SetActive(true);
    }

    public void OnWon()
    {
        State = NGameMenuState.Win;
    }

    public void OnLost()
    {
        State = NGameMenuState.Loss;
        menuButton.SetActive(true);
        restartButton.SetActive(true);
    }

    public void OnRestartButton_Click()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void OnMenuButton_Click()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("menu");
    }
}
