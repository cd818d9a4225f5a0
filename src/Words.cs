using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The texts the game shows, in English and in Russian, chosen by the machine's language.
/// </summary>
public class Words {
	static Dictionary<string, string[]> words = new Dictionary<string, string[]>(){
		{"yourResult", new string[]{"Your result", "Ваш результат"}},
		{"ghost_maze_bestresult", new string[]{"Best result", "Лучший результат"}},
		{"Forest_smokechaser_newrecord", new string[]{"New record!", "Новый рекорд!"}}
	};
	public static string GetLocalization(){
		if(Application.systemLanguage == SystemLanguage.Russian) return "RU";
		return "EN";
	}
	public static string GetWords(string key){
		return words[key][GetLocalization() == "RU" ? 1 : 0];
	}
}
