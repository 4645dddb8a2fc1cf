using UnityEngine;

/// <summary>
/// Shows the chosen character's model ("Character": 0, 1, 2) and hides the others.
/// </summary>
public class SelectPlayerStartGame : MonoBehaviour
{
    public static SelectPlayerStartGame Instance;

    public ControllerGrin Grin;
    public GameObject[] Models;

    void Awake()
    {
        if (Instance == null)
            Instance = this;
    }

    void Start()
    {
        int character = PlayerPrefs.GetInt("Character", 0);
        for (int i = 0; i < Models.Length; i++)
            Models[i].SetActive(i == character);
    }
}
