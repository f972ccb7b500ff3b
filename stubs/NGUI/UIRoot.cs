// Plain stand-in for the NGUI UI kit: the root of a UI, kept as its height settings.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public int manualHeight = 1280;
    public int minimumHeight = 1280;
    public int maximumHeight = 1280;
    public float pixelSizeAdjustment = 1f;
}
