using UnityEngine;

/// <summary>
/// Marks a trigger as a checkpoint for PlayerCheckPoints.
/// </summary>
public class Checker : MonoBehaviour
{
}
