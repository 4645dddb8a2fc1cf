/*
 * Keeps a progress bar, the global sound volume in UserSettings and one AudioSource's volume in
 * step. Moving the bar writes both volumes and calls a menu button handler when the bar reaches or
 * leaves zero. A change to sound made elsewhere moves the bar to zero or back to a saved level.
 */
using UnityEngine;

public class SoundVolumeBar : MonoBehaviour
{
    private UIProgressBar bar;

    public AudioSource PlaneSound;

    /// <summary>
    /// Level restored when sound is re-enabled while the bar sits at zero; it starts at 0.5 for
    /// when no earlier level was saved.
    /// </summary>
    float prevValue = 0.5f;

    void Start()
    {
        bar = GetComponent<UIProgressBar>();
        bar.foregroundWidget.enabled = true;
        bar.foregroundWidget.ResetAndUpdateAnchors();
        bar.value = UserSettings.SoundVolume;

        // The handler reads bar, so bar must be assigned first; OnDestroy removes this
        // subscription.
        UserSettings.SoundChanged += HandleSoundChanged;
    }

    void OnDestroy()
    {
        UserSettings.SoundChanged -= HandleSoundChanged;
    }

    void HandleSoundChanged()
    {
        if(UserSettings.SoundEnabled)
        {
            if(bar.value == 0)
            {
                UserSettings.SetSoundVolume(prevValue);
                bar.value = UserSettings.SoundVolume;
            }
        }
        else
        {
            if(bar.value > 0)
            {
                // Save the level before muting, e.g. 0.8, so re-enabling brings the bar back to
                // 0.8.
                prevValue = bar.value;
                UserSettings.SetSoundVolume(0.0f);
                bar.value = UserSettings.SoundVolume;
            }
        }
    }

    void Update()
    {
        bar.ForceUpdate();
    }

    public void OnValueChange()
    {
        UserSettings.SetSoundVolume(bar.value);
        PlaneSound.volume = bar.value;

        // Only reaching or leaving zero calls a menu handler, and only when it disagrees with the
        // current SoundEnabled state.
        if (UserSettings.SoundEnabled)
        {
            if(bar.value == 0)
            {
                NMenu.Instance.OnSoundEnabledButton_Click();
            }
        }
        else
        {
            if(bar.value > 0)
            {
                NMenu.Instance.OnSoundDisabledButton_Click();
            }
        }
    }
}
