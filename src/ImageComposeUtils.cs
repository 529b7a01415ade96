using UnityEngine;

/// <summary>
/// Image composition support (results in ImageComposeResult). load() runs at screen load; there is
/// no composition data to read, so it only reports that loading took place.
/// </summary>
public static class ImageComposeUtils
{
    public static void load()
    {
        Debug.Log("ImageComposeUtils.load()");
    }
}
