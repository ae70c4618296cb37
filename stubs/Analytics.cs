// Stand-in for Unity Analytics (UnityEngine.Analytics), written from the calls the game's scripts
// make; not Unity's code. Events are printed, nothing is sent.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok }

    public static class Analytics
    {
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData = null)
        {
            string data = eventData == null ? "" : " {" + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value)) + "}";
            Debug.Log("Analytics event: " + customEventName + data);
            return AnalyticsResult.Ok;
        }
    }
}
