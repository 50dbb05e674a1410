/*
 * Drives a level-select screen that shows ten levels per page across pages 0 to 4. It mirrors
 * per-level unlock flags and star counts from UIManager, and the selected wave from NPCManager.
 * Start derives the page from the current wave, highlights the selected tile and refreshes the
 * rest of the page. SelectLevel receives the pressed object and either turns the page or picks a
 * numbered level. The page-turning paths call ChangeWave, ChangeLevel and ChangeLevelBack in turn.
 * currentLevelPage is the state every method reads.
 */
using UnityEngine;

public class Levels : MonoBehaviour {
	public BoxCollider[] pageCollider;
	public UISprite[] pageSprite;
	

	public UISprite[] levelLock;
	public UILabel[] levelLabel;
	public UISprite[] levelStar;
	public UISprite[] levelPage;
	public UISprite[] levelBack;
	int currentLevelPage=0;

	public BoxCollider enterButton;
	public UISlicedSprite enderSlicedSprite;
	public UISprite enderSprite;

	// Use this for initialization
	void Start () {
		Init();
		ChangeLevelBack();
		ChangeLevel();
	}


	void ChangeLevel(){
		//翻页颜色
		if(currentLevelPage==4){
			pageCollider[1].enabled=false;
			pageSprite[1].color=new Color(1,1,1,0.3f);
		}else{
			pageCollider[1].enabled=true;
			pageSprite[1].color=Color.white;
		}

		if(currentLevelPage==0){
			pageCollider[0].enabled=false;
			pageSprite[0].color=new Color(1,1,1,0.3f);
		}else{
			pageCollider[0].enabled=true;
			pageSprite[0].color=Color.white;
		}


		//右侧关卡标识
		for(int i=0;i<levelPage.Length;i++){
			if(i==currentLevelPage){
				levelPage[i].spriteName="UI_PageNumber02";
			}else{
				levelPage[i].spriteName="UI_PageNumber01";
			}
		}


		// Walks the ten levels of the current page, mapping each to a tile index; page 2 covers
		// levels 20 to 29 on tiles 0 to 9, with that tile's stars at 3*tile to 3*tile+2; a level
		// flag of 0 shows the lock instead of the number.
		for(int i=currentLevelPage*10;i<currentLevelPage*10+10;i++){
			//关卡数字和加锁
			if(UIManager.level[i]==0){
				levelLock[i-currentLevelPage*10].enabled=true;
				levelLabel[i-currentLevelPage*10].enabled=false;
			}else{
				levelLock[i-currentLevelPage*10].enabled=false;
				levelLabel[i-currentLevelPage*10].enabled=true;
				levelLabel[i-currentLevelPage*10].text=(i+1).ToString();
			}

			//关卡星星 
			if(UIManager.levelStarNum[i]==0){
				levelStar[(i-currentLevelPage*10)*3].spriteName="UI_Star01_Small";
				levelStar[(i-currentLevelPage*10)*3+1].spriteName="UI_Star01_Small";
				levelStar[(i-currentLevelPage*10)*3+2].spriteName="UI_Star01_Small";
			}else if(UIManager.levelStarNum[i]==1){
				levelStar[(i-currentLevelPage*10)*3].spriteName="UI_Star02_Small";
				levelStar[(i-currentLevelPage*10)*3+1].spriteName="UI_Star01_Small";
				levelStar[(i-currentLevelPage*10)*3+2].spriteName="UI_Star01_Small";

			}else if(UIManager.levelStarNum[i]==2){
				levelStar[(i-currentLevelPage*10)*3].spriteName="UI_Star02_Small";
				levelStar[(i-currentLevelPage*10)*3+1].spriteName="UI_Star02_Small";
				levelStar[(i-currentLevelPage*10)*3+2].spriteName="UI_Star01_Small";
			}else if(UIManager.levelStarNum[i]==3){
				levelStar[(i-currentLevelPage*10)*3].spriteName="UI_Star02_Small";
				levelStar[(i-currentLevelPage*10)*3+1].spriteName="UI_Star02_Small";
				levelStar[(i-currentLevelPage*10)*3+2].spriteName="UI_Star02_Small";
			}
		}
	}


	void ChangeLevelBack(){
		for(int i=0;i<levelBack.Length;i++){
			// The selected wave maps to a tile only on its own page; wave 23 on page 2 gives tile
			// 23-1-20=2, while on any other page no tile matches and none is highlighted.
			if(i==NPCManager.currentWaveNum-1-currentLevelPage*10){
				levelBack[i].spriteName="UI_Button_RectangleBackground_White";
				levelLabel[i].transform.localScale=new Vector3(55,55,1);
				levelLabel[i].color=Color.white;
			}else{
				levelBack[i].spriteName="UI_Button_RectangleBackground";
				levelLabel[i].color=new Color(0.2f,0.5f,1);
				levelLabel[i].transform.localScale=new Vector3(50,50,1);
			}
		}
	}

	void Init(){
		// Integer division groups waves ten per page: waves 1 to 10 give page 0, wave 23 gives
		// page 2.
		currentLevelPage=(NPCManager.currentWaveNum-1)/10;
	}

	void ChangeWave(){
		// Checks only the first level of the new page: if it is unlocked, the enter button is
		// enabled and the wave jumps there (page 1 gives wave 11); if locked, enter is dimmed and
		// the wave is left as it was.
		if(UIManager.level[currentLevelPage*10]==1){
			enterButton.enabled=true;
			enderSlicedSprite.color=Color.white;
			enderSprite.color=Color.white;
			NPCManager.currentWaveNum=currentLevelPage*10+1;
		}else if(UIManager.level[currentLevelPage*10]==0){
			enterButton.enabled=false;
			enderSlicedSprite.color=new Color(1,1,1,0.5f);
			enderSprite.color=new Color(1,1,1,0.5f);
		}


	}

	void SelectLevel(GameObject obj){
		if(obj.name=="PageLeft"){
			if(currentLevelPage>0){
				currentLevelPage--;
			}
			// ChangeWave runs first so that ChangeLevelBack highlights the wave it may have just
			// changed.
			ChangeWave();
			ChangeLevel();
			ChangeLevelBack();
		}else if(obj.name=="PageRight"){
			if(currentLevelPage<4){
				currentLevelPage++;
			}
			ChangeWave();
			ChangeLevel();
			ChangeLevelBack();
		}else {
			// Other buttons are named by their 1-based number within the page, so "3" on page 1
			// gives level 13 and checks level[12].
			int num=int.Parse(obj.name)+currentLevelPage*10;
			if(UIManager.level[num-1]==1){
				NPCManager.currentWaveNum=num;
				ChangeLevelBack();
			}
		}
	}


}
