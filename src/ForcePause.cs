/*
 * Keeps the game paused while an interstitial ad shows. Ad impression and close events set and
 * clear the static forcePause flag, and Update calls the pause handler every frame while it is
 * set.
 */
using UnityEngine;

public class ForcePause : MonoBehaviour {

    void Awake()
    {
        // Keeps the subscriptions alive across scene loads.
        DontDestroyOnLoad(gameObject);
    }

	void OnEnable () {
        AMEvents.Ad.Interstitial.Impression += pause;
        AMEvents.Ad.Interstitial.Closed     += unpause;
	}

    void OnDisable()
    {
        AMEvents.Ad.Interstitial.Impression -= pause;
        AMEvents.Ad.Interstitial.Closed     -= unpause;
    }

    private void pause()
    {
        forcePause = true;
    }

    private void unpause()
    {
        forcePause = false;
    }
	
	// Update is called once per frame
	void Update () {
        if ( NGameMenu.Instance != null && forcePause ) {
            NGameMenu.Instance.OnPauseButton_Click();
        }
	}

    public static bool forcePause = false;
}
