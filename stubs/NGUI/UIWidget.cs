// Plain stand-in for the NGUI UI kit: the shared base of the drawn widgets, a colour and its alpha.
// Nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;

    /// <summary>The colour's alpha.</summary>
    public float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }
}
