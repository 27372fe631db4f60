// Stand-in for the native e-mail plugin (NativeEmail): the device's mail composer is opened with a mailto link.
using System;
using UnityEngine;

public static class NativeEmail
{
    public static void Send(string[] recipients, string subject, string body)
    {
        Application.OpenURL("mailto:" + string.Join(",", recipients) + "?subject=" + Uri.EscapeDataString(subject) + "&body=" + Uri.EscapeDataString(body));
    }
}
