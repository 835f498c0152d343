// Stand-in for the Bugly crash-report agent (the SDK is not available here): reports are logged with Debug.LogError.
using System;
using UnityEngine;

public static class BuglyAgent
{
    public static void ReportException(Exception e, string message)
    {
        Debug.LogError("[Bugly] " + message + ": " + e);
    }
}
