/*
 * Sets the settings screen from UIManager's stored quality and music and sound volumes on Awake.
 * ChangeLang and SetQuality handle buttons by object name, writing the choice back to UIManager
 * and toggling the matching indicator sprites.
 */
using UnityEngine;

public class Setting : MonoBehaviour {
	public UISprite[] lang;
	public UISprite[] qualityOption;
	
	public UISlider[] musicSlider;
	public LangSwitcher[] switcher;
	
	void Awake(){
		// Quality 0 corresponds to the High button and 1 to Low, matching SetQuality.
		if(UIManager.gameQuality==0){
			qualityOption[0].enabled=true;
			qualityOption[1].enabled=false;
		}else if(UIManager.gameQuality==1){
			qualityOption[0].enabled=false;
			qualityOption[1].enabled=true;
		}
		
		musicSlider[0].sliderValue=UIManager.MusicVulome;
		musicSlider[1].sliderValue=UIManager.SoundVulome;
	}
	
	void ChangeLang(GameObject obj){
		if(obj.name=="Chinese"){
			lang[0].enabled=true;
			lang[1].enabled=false;
			UIManager.currentLang="Chinese";
		}else if(obj.name=="English"){
			lang[1].enabled=true;
			lang[0].enabled=false;
			UIManager.currentLang="English";
		}
		// Every LangSwitcher refreshes even if the object name matched neither language.
		for (int i=0;i<switcher.Length;i++){
			switcher[i].Change();
		}
	}
	
	void SetQuality(GameObject obj){
		if(obj.name=="High"){
			qualityOption[0].enabled=true;
			qualityOption[1].enabled=false;
			UIManager.gameQuality=0;
		}else if(obj.name=="Low"){
			qualityOption[0].enabled=false;
			qualityOption[1].enabled=true;
			UIManager.gameQuality=1;
		}
	}
}
