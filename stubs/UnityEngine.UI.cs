// Stand-in for Unity's events, UI and ads: every video is ready and watched to the end.
using System;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        Action calls;
        public void AddListener(Action call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
    public class Button : Component { public Events.UnityEvent onClick = new(); }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions { public Action<ShowResult> resultCallback; }

    public static class Advertisement
    {
        /// <summary>
        /// Unlike Unity Ads, Show reports Finished at once; IsReady is always true.
        /// </summary>
        public static bool IsReady(string placementId) => true;
        public static void Show(string placementId, ShowOptions options) => options.resultCallback(ShowResult.Finished);
    }
}
