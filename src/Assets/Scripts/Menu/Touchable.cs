using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Adds nothing beyond Text; Awake only forwards to the base class.
/// </summary>
public class Touchable : Text {

    protected override void Awake()
    {
        base.Awake();
    }
}
