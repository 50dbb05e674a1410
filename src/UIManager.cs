using UnityEngine;

/// <summary>
/// Persistent UI manager: holds the settings and progress the menus share, stores the settings, and
/// shows or hides the panels the scene gives it when GamePause asks.
/// </summary>
public class UIManager : MonoBehaviour {

	public enum GameState{run}

	public static UIManager UIMANAGER;
	public static float MusicVulome=1f;
	public static float SoundVulome=1f;
	// 0 is High and 1 is Low.
	public static int gameQuality=0;
	public static string currentLang="Chinese";
	// 1 is unlocked; only the first level and the first tank start unlocked.
	public static int[] level=Unlocked(50);
	public static int[] levelStarNum=new int[50];
	public static int[] tank=Unlocked(4);
	public static bool PlayIntroCinematic=true;
	public static GameState gameState;

	public GameObject mask;
	public GameObject backGround;
	public GameObject mainMenu;
	public GameObject help;
	public GameObject gameScene;

	static int[] Unlocked(int count){
		int[] a=new int[count];
		a[0]=1;
		return a;
	}

	void Awake(){
		UIMANAGER=this;
	}

	public static void SaveData(){
		PlayerPrefs.SetFloat("MusicVulome",MusicVulome);
		PlayerPrefs.SetFloat("SoundVulome",SoundVulome);
		PlayerPrefs.SetInt("gameQuality",gameQuality);
		PlayerPrefs.SetString("currentLang",currentLang);
	}

	void ShowMask(){
		NGUITools.SetActive(mask,true);
	}

	void ShowBackGround(){
		NGUITools.SetActive(backGround,true);
	}

	void ShowMainMenu(){
		NGUITools.SetActive(mainMenu,true);
	}

	void ShowHelp(){
		NGUITools.SetActive(help,true);
	}

	void CloseGameScene(){
		NGUITools.SetActive(gameScene,false);
	}
}
