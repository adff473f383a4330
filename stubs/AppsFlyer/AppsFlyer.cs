// Stand-in for the AppsFlyer attribution SDK (global namespace): each rich event is recorded in SdkLog
// as "appsflyer: <event> <key>=<value> ..." in the order the values were added; nothing is sent.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class AppsFlyer
{
    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        SdkLog.Add("appsflyer: " + eventName + string.Concat(eventValues.Select(v => " " + v.Key + "=" + v.Value)));
    }
}

public static class AFInAppEvents
{
    public const string PURCHASE = "af_purchase";
    public const string CONTENT_ID = "af_content_id";
    public const string CONTENT_TYPE = "af_content_type";
    public const string REVENUE = "af_revenue";
    public const string CURRENCY = "af_currency";
}
