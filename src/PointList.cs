using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A named layout: the card style and the ordered slot points of its cards.
/// </summary>
public class PointList
{
    public readonly string name;
    public readonly int cardnum;
    public readonly List<Vector2> points = new List<Vector2>();

    public PointList(string name, int cardnum)
    {
        this.name = name;
        this.cardnum = cardnum;
    }

    public void add(int x, int y)
    {
        points.Add(new Vector2(x, y));
    }
}
