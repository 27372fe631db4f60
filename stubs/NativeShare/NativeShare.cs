// Stand-in for the device's native share sheet (a native share plugin): there is no share sheet
// here, so what would be shared, its text and its file, is written to the log.
using UnityEngine;

public static class NativeShare
{
    public static void Share(string text, string filePath)
    {
        Debug.Log("Share: " + text + " [" + filePath + "]");
    }
}
