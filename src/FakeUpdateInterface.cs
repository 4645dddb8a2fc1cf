/*
 * Shows a loading screen. Each frame the label is set from Status, Start switches the background
 * colour cycling on or off, and SetRotateSpeed scales the spinner.
 */
using UnityEngine;

public class FakeUpdateInterface : MonoBehaviour {

    public LoadingBackgroundColor back;
    public UILabel LoadingLabel;
    public LoadingRotate Rotator;

    public bool colorize;

    public float MaxRotateSpeed = 256f;

    public string Status = "TEST";
    
    void Start()
    {
        back.enabled = colorize;
    }
    
	void Update () {
        LoadingLabel.text = Status;
 	}

    public void SetRotateSpeed(float value)
    {
        // The value is a fraction of MaxRotateSpeed; for example, 0.5 with the default 256 gives
        // 128.
        Rotator.speed = (value * MaxRotateSpeed);
    }
}
