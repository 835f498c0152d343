using UnityEngine;

/// <summary>
/// Marks a rect that holds content; it has no behaviour of its own.
/// </summary>
public class UIRectContent : MonoBehaviour
{
}
