using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Loads the art and sound of the script from the resources: a sprite is named after its file (no folder,
/// no extension). Results are handed to the callbacks on the frame loop, one frame after the request.
/// </summary>
public class ResManager : Scenegleton<ResManager>
{
    public Sprite systemWhite;

    private readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

    void Awake()
    {
        systemWhite = Resources.Load<Sprite>("sys_images/white");
    }

    /// <summary>
    /// The resource path of a script path: no leading '/', no extension ("/CONTENTS/a/b.png" gives
    /// "CONTENTS/a/b").
    /// </summary>
    public static string toResourcePath(string path)
    {
        string folder = Path.GetDirectoryName(path.TrimStart('/')).Replace('\\', '/');
        string file = Path.GetFileNameWithoutExtension(path);
        return folder.Length > 0 ? folder + "/" + file : file;
    }

    /// <summary>
    /// Loads a sprite (kept for later requests); with preloadOnly it is only loaded, without a callback.
    /// </summary>
    public void getJSpriteFromDynamic(string path, bool b1, string pageName, DateTime showTime, bool preloadOnly, Action<Sprite> onLoaded)
    {
        Sprite sprite;
        if (!sprites.TryGetValue(path, out sprite))
        {
            sprite = Resources.Load<Sprite>(toResourcePath(path));
            sprites[path] = sprite;
        }
        if (!preloadOnly && onLoaded != null)
        {
            StartCoroutine(callBack(onLoaded, sprite));
        }
    }

    /// <summary>
    /// Loads a sound clip; the callback gets null when there is no url.
    /// </summary>
    public void getMediaPlayerFromDynamic(string url, bool b1, string pageName, DateTime time, Action<AudioClip> onLoaded)
    {
        AudioClip clip = url == null ? null : Resources.Load<AudioClip>(toResourcePath(url));
        StartCoroutine(callBack(onLoaded, clip));
    }

    /// <summary>
    /// Locates a video: it is played from its url, which the callback gets.
    /// </summary>
    public void getVideo(string url, Action<string> onLoaded)
    {
        StartCoroutine(callBack(onLoaded, url));
    }

    private IEnumerator callBack<T>(Action<T> onLoaded, T result)
    {
        yield return null;
        onLoaded(result);
    }
}
