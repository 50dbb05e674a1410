/*
 * Applies the High or Low quality button: it shows that option's marker, stores the quality index
 * and sound volume, then starts the tween.
 */
using UnityEngine;

public class GameQuality : MonoBehaviour {
	
	public UISprite[] qualityOption;
	public TweenTransform qualityTT;


	
	void SetQuality(GameObject obj){
		if(obj.name=="High"){
			qualityOption[0].enabled=true;
			qualityOption[1].enabled=false;
			UIManager.gameQuality=0;
			UIManager.SoundVulome=1f;
		}else if(obj.name=="Low"){
			qualityOption[0].enabled=false;
			qualityOption[1].enabled=true;
			UIManager.gameQuality=1;
			UIManager.SoundVulome=0f;
		}
		qualityTT.enabled=true;	
	}

}
