using UnityEngine;

/// <summary>
/// Marks the collider whose trigger shows the boat's danger text. No fields or methods.
/// </summary>
public class DangerZone : MonoBehaviour
{
}
