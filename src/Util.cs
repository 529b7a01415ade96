using UnityEngine;

/// <summary>
/// Local position, scale and angle of a Transform (the other axes are kept), and child UI objects.
/// Positions are in the page frame: from the top-left corner, y going down; the engine's local
/// position has y going up, so y is negated on the way in and out.
/// </summary>
public static class Util
{
    public static void SetLocalPosition(Transform t, float x, float y)
    {
        t.localPosition = new Vector3(x, -y, t.localPosition.z);
    }

    public static float GetX(Transform t)
    {
        return t.localPosition.x;
    }

    public static float GetY(Transform t)
    {
        return -t.localPosition.y;
    }

    public static void SetX(Transform t, float x)
    {
        Vector3 p = t.localPosition;
        p.x = x;
        t.localPosition = p;
    }

    public static void SetY(Transform t, float y)
    {
        Vector3 p = t.localPosition;
        p.y = -y;
        t.localPosition = p;
    }

    public static void SetScaleX(Transform t, float x)
    {
        Vector3 s = t.localScale;
        s.x = x;
        t.localScale = s;
    }

    public static void SetScaleY(Transform t, float y)
    {
        Vector3 s = t.localScale;
        s.y = y;
        t.localScale = s;
    }

    public static void SetScaleXY(Transform t, float x, float y)
    {
        t.localScale = new Vector3(x, y, t.localScale.z);
    }

    /// <summary>
    /// Rotation about z, in degrees.
    /// </summary>
    public static void SetAngle(Transform t, int degrees)
    {
        Vector3 e = t.localEulerAngles;
        t.localEulerAngles = new Vector3(e.x, e.y, degrees);
    }

    /// <summary>
    /// A new child object named name under parent, holding a new T.
    /// </summary>
    public static T MakeComponent<T>(string name, Transform parent) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        return go.AddComponent<T>();
    }
}
