using System;
using UnityEngine;

/// <summary>
/// The tractor selection screen. texture_no is the paint chosen there, which Car_Controller puts on
/// the tractor's body.
/// </summary>
public class tractorselection : MonoBehaviour
{
    [NonSerialized]
    public static int texture_no;
}
