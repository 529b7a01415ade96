using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lesson screen: LearnObjects is the parent of every tag object of the page, TransObjects the
/// objects of a translation overlay.
/// </summary>
public class ScreenLearn : Screen
{
    public Transform LearnObjects;

    public List<GameObject> TransObjects = new List<GameObject>();

    void Awake()
    {
        LearnObjects = new GameObject("LearnObjects").transform;
        LearnObjects.SetParent(transform, false);
    }
}
