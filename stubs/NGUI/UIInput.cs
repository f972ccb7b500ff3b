// Plain stand-in for the NGUI UI kit: a text input, kept as its text (the host types into it).
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public string text = "";
}
