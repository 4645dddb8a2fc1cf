/*
 * Holds the handlers for an exit screen. CloseApp quits the application, Return runs a one-second
 * coroutine that only logs in debug mode, and OfferValueChanged flips a private showOffer flag.
 */
using UnityEngine;
using System.Collections;

public class FakeExitLogics : MonoBehaviour {

    public bool DebugMode;

    bool showOffer = true;
    void Start()
    {
        
    }

    public void CloseApp()
    {
        Application.Quit();
    }

    public void Return()
    {
        StartCoroutine(BackToMenu());
    }

    IEnumerator BackToMenu()
    {
        if (DebugMode)
        {
            Debug.Log("FakeExit: Back To Menu");
        }

        yield return new WaitForSeconds(1f);
    }

    public void OfferValueChanged()
    {
        if (DebugMode)
        {
            // The log shows the value the flag is about to take, because it is written before the
            // toggle.
            Debug.Log("FakeExit: Change offer value to " + (!showOffer).ToString());
        }

        showOffer = !showOffer;
    }
}
