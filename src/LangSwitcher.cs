using UnityEngine;

/// <summary>
/// A label's Chinese and English text; Change shows the one for the current language.
/// </summary>
public class LangSwitcher : MonoBehaviour {
	public string nameCN;
	public string nameEN;

	public void Change(){
		GetComponent<UILabel>().text=UIManager.currentLang=="English"?nameEN:nameCN;
	}
}
