using UnityEngine;

/// <summary>
/// A view that groups a part of a screen; its show hides everything under it.
/// </summary>
public class UILayer : UIView {
}
