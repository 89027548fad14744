// Stand-in for the UMeng push service on Android: each call is printed as a device call.
using UnityEngine;

public static class UMPushAndroid
{
    public static void enable() { Debug.Log("[device] UMPush enable"); }
    public static void onAppStart() { Debug.Log("[device] UMPush onAppStart"); }
    public static string getRegistrationId() { return SystemInfo.deviceUniqueIdentifier; }
    public static void addAlias(string alias, string aliasType) { Debug.Log("[device] UMPush addAlias " + alias + " " + aliasType); }
}
