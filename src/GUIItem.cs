using UnityEngine;

/// <summary>
/// A tappable element of a screen (its object has a GUITexture). The screen's GUIItemsManager
/// receives it in OnSelectedEvent and tells items apart by name.
/// </summary>
public class GUIItem : MonoBehaviour
{
}
