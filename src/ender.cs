using UnityEngine;

/// <summary>
/// Empty component; it likely serves only as a marker to find or tag objects.
/// </summary>
public class ender : MonoBehaviour
{
}
