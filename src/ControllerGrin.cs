using UnityEngine;

/// <summary>
/// The player's keys: Space taps, the left and right arrows swipe.
/// </summary>
public class ControllerGrin : MonoBehaviour
{
    public static ControllerGrin Instance;

    public Gener cont;

    /// <summary>
    /// Set until the countdown ends; Gener clears it.
    /// </summary>
    public bool Start1 = true;

    void Awake()
    {
        if (Instance == null)
            Instance = this;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
            cont.spaceon();
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            cont.SwipeP();
            cont.LeftP();
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            cont.SwipeP();
            cont.RightP();
        }
    }
}
