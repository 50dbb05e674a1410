/*
 * Drives the pause panel: a button press records the chosen action and starts the panel's tween,
 * and CloseGamePause later carries out that action. The action can be resuming play, quitting the
 * application, loading the main menu scene, or handing over to the help screen. The recorded
 * pauseState is the only link between the two steps, so PausePanel must run before CloseGamePause.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class GamePause : MonoBehaviour {

	public TweenPosition pauseTP;
	private string pauseState;
	public UISlider[] pauseMusicSlider;
	#region IEnumeratorAsync
	private AsyncOperation async;
	#endregion
	
	// Use this for initialization
	void Awake () {
		// Index 0 is the music slider and index 1 the sound slider, so the array needs at least
		// two entries.
		pauseMusicSlider[0].sliderValue=UIManager.MusicVulome;
		pauseMusicSlider[1].sliderValue=UIManager.SoundVulome;
	}
	void OnDestroy() {
		async = null;
	}
	void PausePanel( GameObject obj){
		UIManager.SaveData();
		// An unrecognized button name keeps the previous pauseState; if no choice was ever set,
		// CloseGamePause does nothing.
		if(obj.name=="Close"){
			pauseState="Close";	
		}else if(obj.name=="Quit"){
			pauseState="Quit";	
		}else if(obj.name=="MainMenu"){
			pauseState="MainMenu";	
		}else if (obj.name=="Help"){
			pauseState="Help";	
		}
		// Toggling only when the tween is idle keeps a second click from reversing a tween that is
		// still playing.
		if(!pauseTP.enabled){
			pauseTP.Toggle();
			pauseTP.enabled=true;
		}
	}
	
	void CloseGamePause(){	
		if(pauseState=="Close"){
			UIManager.gameState=UIManager.GameState.run;
			Time.timeScale=1;
			NGUITools.Destroy(gameObject);
		}else if(pauseState=="Quit"){	
			UIManager.SaveData();
			Application.Quit();
		}else if(pauseState=="MainMenu"){
			StartCoroutine(ReturnMainMenu());	
		}else if(pauseState=="Help"){
			UIManager.UIMANAGER.SendMessage("ShowHelp", this.gameObject, SendMessageOptions.DontRequireReceiver);
			NGUITools.Destroy(gameObject);
		}
		
	}
	/// <summary>
	/// The panel is destroyed and the main menu messages are sent only after scene index 2 has
	/// finished loading.
	/// </summary>
	IEnumerator ReturnMainMenu(){		
		async =Application.LoadLevelAsync(2);	//load scene and return loading number
		yield return async;				//while loading	
		NGUITools.Destroy(gameObject);
		Time.timeScale=1;
		UIManager.UIMANAGER.SendMessage("ShowMask", this.gameObject, SendMessageOptions.DontRequireReceiver);
		UIManager.UIMANAGER.SendMessage("CloseGameScene", this.gameObject,SendMessageOptions.DontRequireReceiver);
		UIManager.UIMANAGER.SendMessage("ShowBackGround", this.gameObject, SendMessageOptions.DontRequireReceiver);
		UIManager.UIMANAGER.SendMessage("ShowMainMenu", this.gameObject, SendMessageOptions.DontRequireReceiver);
	}

}
