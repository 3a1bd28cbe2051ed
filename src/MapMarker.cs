using UnityEngine;

/// <summary>
/// Whether the marked object shows on the map.
/// </summary>
public class MapMarker : MonoBehaviour
{
    public bool isActive;
}
