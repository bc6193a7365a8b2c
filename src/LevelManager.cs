/*
 * Holds the current level as a static; LEVEL has only ONE, its default.
 */
using System;
using UnityEngine;

public enum LEVEL
{
    ONE
}

public class LevelManager : MonoBehaviour
{
    [NonSerialized]
    public static LEVEL current_level;
}
