using System;
using UnityEngine;

/// <summary>
/// One flag for each corner of the parking spot, set by its trigger in Park_Cars.cs when the
/// player's tractor enters it and cleared when anything else does.
/// </summary>
public class Car_parked : MonoBehaviour
{
    [NonSerialized]
    public static bool _leftbottom;

    [NonSerialized]
    public static bool _rightbottom;

    [NonSerialized]
    public static bool _lefttop;

    [NonSerialized]
    public static bool _righttop;
}
