using UnityEngine;

/// <summary>
/// The menu's main screen: its buttons and the logo.
/// </summary>
public class NewMenu : MonoBehaviour
{
    public static NewMenu Instance;

    public GameObject[] MainButtons;
    public TweenPosition Logo;

    void Awake()
    {
        if (Instance == null)
            Instance = this;
    }

    /// <summary>
    /// Back from level selection: the main buttons show and the logo plays back in.
    /// </summary>
    public void ButtonBack()
    {
        foreach (GameObject button in MainButtons)
            button.SetActive(true);
        Logo.PlayForward();
    }
}
