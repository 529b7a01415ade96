using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A set of named card layouts; a layout is looked up by its name.
/// </summary>
public class PointListGroup
{
    private List<PointList> lists = new List<PointList>();

    protected void add(PointList pointList)
    {
        lists.Add(pointList);
    }

    /// <summary>
    /// The largest slot count of any layout, i.e. the most cards the group can place.
    /// </summary>
    public int getCnt()
    {
        int cnt = 0;
        foreach (PointList list in lists)
        {
            cnt = System.Math.Max(cnt, list.points.Count);
        }
        return cnt;
    }

    /// <summary>
    /// The card style of the named layout, or null when there is none.
    /// </summary>
    public int? getCardnum(string name)
    {
        PointList list = find(name);
        return list != null ? list.cardnum : (int?)null;
    }

    public Vector2 getPoint(string name, int seq)
    {
        return find(name).points[seq];
    }

    private PointList find(string name)
    {
        return lists.Find(l => l.name == name);
    }
}
