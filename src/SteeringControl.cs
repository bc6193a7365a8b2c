using UnityEngine;

/// <summary>
/// Sits on the joystick's GUITexture object. x is the steering value from -1 to 1.
/// </summary>
public class SteeringControl : MonoBehaviour
{
    public float x;
}
