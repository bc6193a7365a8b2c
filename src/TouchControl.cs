using System;
using UnityEngine;

/// <summary>
/// The touch pedals that Car_Controller reads: moveCar is the throttle, negative for reverse, and
/// handbrake holds the brake.
/// </summary>
public class TouchControl : MonoBehaviour
{
    [NonSerialized]
    public static float moveCar;

    [NonSerialized]
    public static bool handbrake;
}
