// Stand-in for the native plug-in: toasts and alerts are written to the log, and an alert's only
// button is confirmed at once.
using System;
using UnityEngine;

/// <summary>
/// Native toasts and alerts.
/// </summary>
public class NativePlugin : Scenegleton<NativePlugin>
{
    public void Toast(string message, bool isLong)
    {
        Debug.Log("Toast: " + message);
    }

    public void Accept(string message, string buttonLabel, Action onAccept)
    {
        Debug.Log("Alert: " + message + " [" + buttonLabel + "]");
        onAccept();
    }
}
