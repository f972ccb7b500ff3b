/*
 * Shrinks this object's x and y scale once on Start by the percentage set for the current
 * TextManager language, leaving z alone. Only values under 100 take effect, so 100 or more keeps
 * the authored size. Languages with no field here are never scaled.
 */
using UnityEngine;

public class ResizeFontTranslation : MonoBehaviour {

	/// <summary>
	/// Percent of the authored scale kept for ja; for example, 80 turns an x and y of 1.0 into 0.8
	/// each.
	/// </summary>
	public float JapaneseResize = 100;
	public float KoreanResize = 100;
	public float ChineseResize = 100;
	public float LithuanianResize = 100;
	public float PortugueseResize = 100;
	public float ItalianResize = 100;
	public float CzechResize = 100;
	public float GermanResize = 100;
	public float PolishResize = 100;
	public float RussianResize = 100;
	public float SerboCroatianResize = 100;
	public float FrenchResize = 100;

	
	// Use this for initialization
	void Start () 
	{
		// Each branch compares against one exact code, such as zhcn or ptbr, and GetLang is called
		// again for each comparison until one matches.
		if(TextManager.GetLang() == "ja")
		{
			// A value of 100 or above, including the default, leaves the scale untouched, so these
			// fields can only shrink; 50 halves x and y, and 0 would collapse them to zero.
			if(JapaneseResize < 100)
				transform.localScale = new Vector3(transform.localScale.x * (JapaneseResize/100f),transform.localScale.y * (JapaneseResize/100f),transform.localScale.z);
		}
		else if(TextManager.GetLang() == "ko")
		{
			if(KoreanResize < 100)
				transform.localScale = new Vector3(transform.localScale.x * (KoreanResize/100f),transform.localScale.y * (KoreanResize/100f),transform.localScale.z);
		}
		else if(TextManager.GetLang() == "zhcn")
		{
			if(ChineseResize < 100)
				transform.localScale = new Vector3(transform.localScale.x * (ChineseResize/100f),transform.localScale.y * (ChineseResize/100f),transform.localScale.z);
		}
		else if(TextManager.GetLang() == "lt")
		{
			if(LithuanianResize < 100)
				transform.localScale = new Vector3(transform.localScale.x * (LithuanianResize/100f),transform.localScale.y * (LithuanianResize/100f),transform.localScale.z);
		}
		else if(TextManager.GetLang() == "ptbr")
		{
			if(PortugueseResize < 100)
				transform.localScale = new Vector3(transform.localScale.x * (PortugueseResize/100f),transform.localScale.y * (PortugueseResize/100f),transform.localScale.z);
		}
		else if(TextManager.GetLang() == "it")
		{
			if(ItalianResize < 100)
				transform.localScale = new Vector3(transform.localScale.x * (ItalianResize/100f),transform.localScale.y * (ItalianResize/100f),transform.localScale.z);
		}
		else if(TextManager.GetLang() == "cs")
		{
			if(CzechResize < 100)
				transform.localScale = new Vector3(transform.localScale.x * (CzechResize/100f),transform.localScale.y * (CzechResize/100f),transform.localScale.z);
		}
		else if(TextManager.GetLang() == "de")
		{
			if(GermanResize < 100)
				transform.localScale = new Vector3(transform.localScale.x * (GermanResize/100f),transform.localScale.y * (GermanResize/100f),transform.localScale.z);
		}
		else if(TextManager.GetLang() == "pl")
		{
			if(PolishResize < 100)
				transform.localScale = new Vector3(transform.localScale.x * (PolishResize/100f),transform.localScale.y * (PolishResize/100f),transform.localScale.z);
		}
		else if(TextManager.GetLang() == "ru")
		{
			if(RussianResize < 100)
				transform.localScale = new Vector3(transform.localScale.x * (RussianResize/100f),transform.localScale.y * (RussianResize/100f),transform.localScale.z);
		}
		else if(TextManager.GetLang() == "sr")
		{
			if(SerboCroatianResize < 100)
				transform.localScale = new Vector3(transform.localScale.x * (SerboCroatianResize/100f),transform.localScale.y * (SerboCroatianResize/100f),transform.localScale.z);
		}
		else if(TextManager.GetLang() == "fr")
		{
			// fr is the last code checked; any other language falls through with no change.
			if(FrenchResize < 100)
				transform.localScale = new Vector3(transform.localScale.x * (FrenchResize/100f),transform.localScale.y * (FrenchResize/100f),transform.localScale.z);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
