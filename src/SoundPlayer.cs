using UnityEngine;

/// <summary>
/// Plays the named clips of its list through its AudioSource at the set sound volume.
/// </summary>
public class SoundPlayer : MonoBehaviour
{
    public static SoundPlayer Instance;

    public AudioSource Source;
    public AudioClip[] Clips;

    void Awake()
    {
        if (Instance == null)
            Instance = this;
    }

    /// <summary>
    /// Plays nothing while sound is disabled or when no clip has that name.
    /// </summary>
    public void Play(string name, float volume)
    {
        if (!UserSettings.SoundEnabled)
            return;
        foreach (AudioClip clip in Clips)
        {
            if (clip.name == name)
            {
                Source.PlayOneShot(clip, volume * UserSettings.SoundVolume);
                return;
            }
        }
    }

    public void PlayClick()
    {
        Play("click", 1f);
    }
}
