// Stand-in for the Joystick asset's on-screen stick: the host sets its tilt from touch input.
using UnityEngine;

/// <summary>
/// The stick's tilt on each axis, from -1 to 1.
/// </summary>
public class Joystick : MonoBehaviour
{
    public float Horizontal;
    public float Vertical;
}
