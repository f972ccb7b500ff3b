// Plain stand-in for the NGUI UI kit: a text label, kept as text and size.
public class UILabel : UIWidget
{
    public string text = "";
    public int lineWidth;
    public int lineHeight;
}
