// Plain stand-in for the NGUI UI kit: a sprite, kept as the name of its atlas picture.
public class UISprite : UIWidget
{
    public string spriteName = "";
}
