// Plain stand-in for the NGUI UI kit: a panel with its clipping rectangle.
// Nothing is drawn, so there is nothing to clip or constrain.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    /// <summary>Centre x, centre y, width, height.</summary>
    public Vector4 clipRange;

    public void ConstrainTargetToBounds(Transform target, bool immediate) { }
}
