// Stand-in for Firebase Analytics (namespaces Firebase and Firebase.Analytics): each event is recorded
// in SdkLog as "analytics: <event> <parameter>=<value>"; nothing is sent.
using UnityEngine;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name, string parameterName, int parameterValue)
        {
            LogEvent(name, parameterName, parameterValue.ToString());
        }

        public static void LogEvent(string name, string parameterName, string parameterValue)
        {
            SdkLog.Add("analytics: " + name + " " + parameterName + "=" + parameterValue);
        }
    }
}
