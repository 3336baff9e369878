// Stand-in for the TapDB analytics SDK: each call prints one line.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class TapDB
{
    public static void onStart(string appId, string channel, string version) { Debug.Log("TapDB onStart " + appId + " " + channel); }
    public static void setUser(string userId) { Debug.Log("TapDB setUser " + userId); }

    public static void onEvent(string eventName, Dictionary<string, object> properties)
    {
        Debug.Log("TapDB onEvent " + eventName + " " + string.Join(",", properties.Select(p => p.Key + "=" + p.Value)));
    }
}
