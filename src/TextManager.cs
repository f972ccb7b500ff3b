using UnityEngine;

/// <summary>
/// The game's texts in the device's language, from the key=value lines of
/// Resources/lang/&lt;lang&gt;.txt.
/// </summary>
public static class TextManager {

	/// <summary>
	/// The language code of the system language: ja, ko, zhcn, lt, ptbr, it, cs, de, pl, ru, sr, fr,
	/// else en.
	/// </summary>
	public static string GetLang()
	{
		switch(Application.systemLanguage)
		{
		case SystemLanguage.Japanese: return "ja";
		case SystemLanguage.Korean: return "ko";
		case SystemLanguage.Chinese: return "zhcn";
		case SystemLanguage.Lithuanian: return "lt";
		case SystemLanguage.Portuguese: return "ptbr";
		case SystemLanguage.Italian: return "it";
		case SystemLanguage.Czech: return "cs";
		case SystemLanguage.German: return "de";
		case SystemLanguage.Polish: return "pl";
		case SystemLanguage.Russian: return "ru";
		case SystemLanguage.SerboCroatian: return "sr";
		case SystemLanguage.French: return "fr";
		default: return "en";
		}
	}

	/// <summary>
	/// The text for key in the language's file, or in en.txt when the language has no file; the
	/// key itself when the file lacks it.
	/// </summary>
	public static string GetText(string key)
	{
		TextAsset asset = (TextAsset)Resources.Load("lang/" + GetLang(), typeof(TextAsset));
		if(asset == null)
		{
			asset = (TextAsset)Resources.Load("lang/en", typeof(TextAsset));
		}

		string[] lines = asset.text.Split('\n');
		for(int i = 0; i < lines.Length; i++)
		{
			// The key ends at the first '='; the value may hold more.
			int separator = lines[i].IndexOf('=');
			if(separator > 0 && lines[i].Substring(0, separator) == key)
			{
				return lines[i].Substring(separator + 1).TrimEnd('\r');
			}
		}
		return key;
	}
}
