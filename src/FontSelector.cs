/*
 * Awake copies the inspector fonts and flags into statics, and the static GetFont overloads read
 * them to pick between the two fonts by localization code.
 */
using UnityEngine;

public class FontSelector : MonoBehaviour {
	public Font _ArialFont;
	public Font _DefaultFont;
	static Font arialFont, defaultFont; 
	public bool useInEnglish = true, useInRussian, useInEveryLanguage;
	static bool _useEN, _useRU, _useALL;
	public static Font GetFont(string loc){
		// For example, "RU" with only useInEnglish set gets the Arial font, while
		// useInEveryLanguage returns the default font for any code.
		if((loc == "EN" && _useEN) || (loc == "RU" && _useRU) || _useALL) return defaultFont;
		return arialFont;
	}
	public static Font GetFont(){
		return GetFont(Words.GetLocalization());
	}
	void Awake(){
		arialFont = _ArialFont;
		defaultFont = _DefaultFont;
		_useEN = useInEnglish;
		_useRU = useInRussian;
		_useALL = useInEveryLanguage;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
