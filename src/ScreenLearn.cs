using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lesson screen: LearnObjects is the parent of every tag object of the page (its origin is the
/// screen's top-left corner), TransObjects the objects of a translation overlay.
/// </summary>
public class ScreenLearn : Screen
{
    public Transform LearnObjects;

    public List<GameObject> TransObjects = new List<GameObject>();

    void Awake()
    {
        LearnObjects = new GameObject("LearnObjects").transform;
        LearnObjects.SetParent(transform, false);
        // the origin of the page frame (Util): the screen's top-left corner
        LearnObjects.localPosition = new Vector3(-AppConfig.getScreenWidth() / 2f, AppConfig.getScreenHeight() / 2f);
    }
}
