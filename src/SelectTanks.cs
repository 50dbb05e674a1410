/*
 * Drives a tank-selection screen over pages 0 to 3, keeping the page in the static currentTankPage
 * so that it persists and PriceCost can read it. ChangeTank sets the page arrows, the page
 * indicators and the tank sprite, then calls ChangeUnlock. ChangeUnlock sets the price text and
 * lock labels. When the tank is owned, it also records PlayerManager.currentTank and enables the
 * enter button. SelectTank clamps page turns to the valid range before refreshing.
 */
using UnityEngine;

public class SelectTanks : MonoBehaviour {
	public BoxCollider[] tankPageCollider;
	public UISprite[] tankPageSprite;
	public UISprite[] tankPage;

	public UISprite[] PCTank;	
	public BoxCollider enterBox;	
	public UISprite[] enterSprite;

	public GameObject[] lockLabel;

	public static int currentTankPage=0;
	// Use this for initialization
	void Start () {
		ChangeTank();
	}

	void ChangeTank(){
		//翻页颜色
		if(currentTankPage==3){
			tankPageCollider[1].enabled=false;
			tankPageSprite[1].color=new Color(1,1,1,0.3f);
		}else{
			tankPageCollider[1].enabled=true;
			tankPageSprite[1].color=Color.white;
		}
		if(currentTankPage==0){
			tankPageCollider[0].enabled=false;
			tankPageSprite[0].color=new Color(1,1,1,0.3f);
		}else{
			tankPageCollider[0].enabled=true;
			tankPageSprite[0].color=Color.white;
		}


		//右侧坦克槽
		for(int i=0;i<tankPage.Length;i++){
			if(i==currentTankPage){
				tankPage[i].spriteName="UI_PageNumber02";
			}else{
				tankPage[i].spriteName="UI_PageNumber01";
			}
		}
		// Pages 0 and 1 draw on PCTank[0] and pages 2 and 3 on PCTank[1], with the unused sprite
		// hidden at alpha 0; ChangeUnlock then sets the visible sprite's alpha.
		if(currentTankPage==0){
			PCTank[0].spriteName="UI_PCTank01";
			PCTank[1].alpha=0;
		}else if(currentTankPage==1){
			PCTank[0].spriteName="UI_PCTank02";
			PCTank[1].alpha=0;
		}else if(currentTankPage==2){
			PCTank[1].spriteName="UI_PCTank03";
			PCTank[0].alpha=0;
		}else{
			PCTank[1].spriteName="UI_PCTank04";
			PCTank[0].alpha=0;
		}
		ChangeUnlock();

	}

	void SelectTank(GameObject obj){
		if(obj.name=="PageLeft"){
			if(currentTankPage>0){
				currentTankPage--;
			}
			ChangeTank();
		}else if(obj.name=="PageRight"){
			if(currentTankPage<3){
				currentTankPage++;
			}
			ChangeTank();
		}
	}

	void ChangeUnlock(){
		// Page 0 has no case, so its label keeps whatever text it had before.
		switch(currentTankPage){
		case 1:
			lockLabel[0].GetComponent<LangBel>().nameEN="$: 2000";
			break;
		case 2:
			lockLabel[0].GetComponent<LangBel>().nameEN="$: 4000";
			break;
		case 3:
			lockLabel[0].GetComponent<LangBel>().nameEN="$: 8000";
			break;
		}
		// A tank flag of 1 means owned; only then does the selection change
		// PlayerManager.currentTank, so browsing locked tanks keeps the last owned one selected.
		if(UIManager.tank[currentTankPage]==1){

			for (int i=0;i<lockLabel.Length;i++){
				NGUITools.SetActive(lockLabel[i],false);
			}
		
			if(currentTankPage<2){
				PCTank[0].alpha=1;
			}else{
				PCTank[1].alpha=1;
			}
			PlayerManager.currentTank=currentTankPage;
			enterBox.enabled=true;
			enterSprite[0].alpha=1;
			enterSprite[1].alpha=1;

		}else{
			for (int i=0;i<lockLabel.Length;i++){
				NGUITools.SetActive(lockLabel[i],true);
			}

			if(currentTankPage<2){
				PCTank[0].alpha=0.65f;
			}else{
				PCTank[1].alpha=0.65f;
			}
			enterBox.enabled=false;
			enterSprite[0].alpha=0.5f;
			enterSprite[1].alpha=0.5f;
		}
	}
}
