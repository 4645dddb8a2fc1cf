// Ads stand-in: the ad service's events. No ad is ever shown here: the events fire only when the
// stand-in's own Raise methods are called (a test may call them).
using System;

namespace AMEvents
{
    public static class AMEvents
    {
        public static event Action<string, float> ChangeStatus;
        public static event Action EndShowStatus;

        public static bool isShowStartPopup() { return false; }

        public static void RaiseChangeStatus(string status, float speed) { if (ChangeStatus != null) ChangeStatus(status, speed); }
        public static void RaiseEndShowStatus() { if (EndShowStatus != null) EndShowStatus(); }
    }

    public static class Ad
    {
        public static event Action CrossClicked;

        public static void RaiseCrossClicked() { if (CrossClicked != null) CrossClicked(); }

        public static class Interstitial
        {
            public static event Action Impression;
            public static event Action Closed;

            public static void RaiseImpression() { if (Impression != null) Impression(); }
            public static void RaiseClosed() { if (Closed != null) Closed(); }
        }
    }
}

public static class InetEvents
{
    public static void ClickCross() { UnityEngine.Debug.Log("InetEvents.ClickCross"); }
}
