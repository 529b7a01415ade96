using UnityEngine;

/// <summary>
/// Base of the app's activities (the engine scripts that stand for the device's screens of the app).
/// </summary>
public class Activity : MonoBehaviour
{
}
