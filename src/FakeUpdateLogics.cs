/*
 * Shows a sequence of status messages with a rotating indicator on FakeUpdateInterface once the
 * menu finishes initializing. Awake hides the interface and waits for NMenu's OnInitComplete. The
 * handler loads the messages from localization and then either steps through them on a timer when
 * SkipStatuses is set, or leaves the changes to AMEvents status and end events. Both paths end in
 * HandleEndShowStatus, which starts the End coroutine.
 */
using UnityEngine;
using System.Collections;
using AMEvents;
using System.Collections.Generic;

public class FakeUpdateLogics : MonoBehaviour
{
	public FakeUpdateInterface Interface;
    public bool SkipStatuses = true;
    public float TestTime = 0f;

    private bool test;
    private int testStatus;
    private float testTimer;

    private string[] Statuses;

	void Awake () {
        Interface.Status = string.Empty;
        Interface.enabled = false;
        NMenu.Instance.OnInitComplete += HandleOnInitComplete;
    }

    void HandleOnInitComplete() {
        LoadStatuses();
        if ( this.enabled ) {
            Interface.enabled = true;
            // Needs the key fake_0 to exist; an empty Statuses array makes this index throw.
            Interface.Status = Statuses[0];
            
            // Start rotate
            Interface.SetRotateSpeed(0.5f);

            if ( SkipStatuses ) {
                Start_Test();
            } else {
                Start_Normal();
            }
        }
    }

    void LoadStatuses() {
        LoadViaExtFile();
    }

    /// <summary>
    /// Reads fake_0, fake_1 and so on in order and stops at the first missing key, so any keys
    /// after a gap are never loaded.
    /// </summary>
    void LoadViaExtFile() {
        var ss = new List<string>();

        bool end = false;
        int n    = 0;

        while ( !end ) {
            string l_name = "fake_" + n;
            if ( Localizator.HasString(l_name) ) {
                string str = Localizator.GetString(l_name);
                ss.Add(str);
                ++n;
            } else {
                end = true;
            }
        }

        Statuses = ss.ToArray();
    }
	
    void Start_Normal() {
        // When no start popup is to be shown, no handlers are attached and the first message stays
        // on screen.
        if ( !AMEvents.AMEvents.isShowStartPopup() ) {
            return;
        }

        AMEvents.AMEvents.ChangeStatus    += HandleChangeStatus;
        AMEvents.AMEvents.EndShowStatus   += HandleEndShowStatus;
    }

    void Start_Test() {
        test = true;
        Test_Next();
    }

    void Test_Next() {
        if ( testStatus < Statuses.Length ) {
            HandleChangeStatus(Statuses[testStatus], 0.5f);
            testTimer = 0f;
            ++testStatus;
        } else {
            test = false;
            HandleEndShowStatus();
        }
    }

    void HandleEndShowStatus ()
    {
        StartCoroutine("End");
    }

    void HandleChangeStatus (string status, float rotateSpeed)
    {
        Debug.Log("Change status to " + status);
        Interface.Status = status;
        Interface.SetRotateSpeed(rotateSpeed);
    }

	void Update () {
        if ( Statuses != null && test ) {
            // The comparison is strict: with TestTime 0, the frame after Test_Next only adds
            // deltaTime and the following frame advances, so each message shows for about two
            // frames.
            if ( testTimer > TestTime ) {
                Test_Next();
            } else {
                testTimer += Time.deltaTime;
            }
        }
	}

    IEnumerator End() {
        yield return new WaitForSeconds(1f);
        Debug.Log("End Fake Update.");
    }
}
