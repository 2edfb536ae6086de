using UnityEngine;

/// <summary>
/// Scene component that ButtonListener keeps a reference to in the inspector; it calls nothing
/// on it.
/// </summary>
public class EventController : MonoBehaviour
{
}
