// Plain stand-in for the NGUI UI kit: a widget showing one texture.
using UnityEngine;

public class UITexture : UIWidget
{
    public Texture2D mainTexture;
}
